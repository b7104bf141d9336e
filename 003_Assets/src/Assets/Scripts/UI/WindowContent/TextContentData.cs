/*
 * Window content data that adds only the body text to show.
 */
namespace UI.WindowContent
{
    public class TextContentData : AbstractContentData
    {
        public string Text;
    }
}
