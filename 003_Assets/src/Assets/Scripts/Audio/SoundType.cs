/*
 * Tells sound effects (0) from music (1).
 */
namespace Audio
{
    public enum SoundType
    {
        Sfx,
        Music
    }
}
