/*
 * On Start, sets the label's font size and text from the linked data, then creates the data's
 * action buttons through the base class.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.WindowContent
{
    public class TextContent : AbstractContent
    {
        public Text Text;
        public TextContentData TextContentData;

        private void Start()
        {
            this.Text.fontSize = this.TextContentData.DefaultFontSize;
            this.Text.text = this.TextContentData.Text;
            this.InstantiateActionButtons(this.TextContentData.ActionButtons);
        }
    }
}
