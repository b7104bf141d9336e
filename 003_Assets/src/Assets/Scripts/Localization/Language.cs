/*
 * Languages by number, English 0 and German 1; the name picks the text file.
 */
namespace Localization
{
    public enum Language
    {
        English,
        German
    }
}
