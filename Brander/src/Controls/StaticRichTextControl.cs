/*
 * Wraps a read-only, borderless RichTextBox that takes its background colour from the brand text
 * object; the RtfText setter decides whether a value is loaded as RTF or as plain text.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brander.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Shows a static text caption of the brand, as RTF or as plain text
    /// </summary>
    public class StaticRichTextControl : XtraUserControl
    {
        private readonly RichTextBox textBox = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BorderStyle = BorderStyle.None };

        public StaticRichTextControl(BrandStaticTextObject text)
        {
            textBox.BackColor = text.BackGroundColor;
            Controls.Add(textBox);
        }

        public string RtfText
        {
            get { return textBox.Rtf; }
            set
            {
                // The check looks only at the prefix. "{\rtf1\ansi hi}" is parsed as RTF, while
                // "hello" or " {\rtf" with a leading space is shown literally.
                if (value != null && value.StartsWith(@"{\rtf"))
                {
                    textBox.Rtf = value;
                }
                else
                {
                    // Null clears the box, because it is shown as an empty string.
                    textBox.Text = value ?? string.Empty;
                }
            }
        }
    }
}
