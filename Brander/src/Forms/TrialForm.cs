/*
 * Shows the brand's trial HTML by turning it into RTF, and offers a serial box with three buttons
 * whose DialogResults tell the caller what was chosen. Setting TrialHtml parses the HTML with
 * HtmlAgilityPack, and AppendHtml walks the nodes recursively to write RTF groups, escapes and
 * paragraph breaks.
 */
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HtmlAgilityPack;

namespace Brander.Forms
{
    /// <summary>
    /// Asks for a serial or a trial use: OK registers the serial typed in, Yes runs a trial use,
    /// Cancel ends the program
    /// </summary>
    public class TrialForm : XtraForm
    {
        private readonly RichTextBox trialText = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BorderStyle = BorderStyle.None, BackColor = SystemColors.Window };
        private string trialHtml;
        private readonly TextEdit serialEdit = new TextEdit { Dock = DockStyle.Fill };
        /// <summary>
        /// Kept as a field so that TrialButtonVisible can show or hide it.
        /// </summary>
        private readonly SimpleButton trialButton = new SimpleButton { Text = "Start Trial", DialogResult = DialogResult.Yes, Dock = DockStyle.Right, Width = 100 };

        public TrialForm()
        {
            Text = "Registration";
            Size = new Size(520, 400);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;

            SimpleButton registerButton = new SimpleButton { Text = "Register", DialogResult = DialogResult.OK, Dock = DockStyle.Right, Width = 100 };
            SimpleButton cancelButton = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Width = 100 };
            LabelControl serialLabel = new LabelControl { Text = "Serial:", Dock = DockStyle.Left, Width = 50 };
            Panel serialPanel = new Panel { Dock = DockStyle.Bottom, Height = 28, Padding = new Padding(4) };
            serialPanel.Controls.AddRange(new Control[] { serialEdit, serialLabel });
            Panel buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(4) };
            // All three buttons dock right and the last one added docks first, so Cancel sits at
            // the far right with Register and then Start Trial to its left.
            buttonPanel.Controls.AddRange(new Control[] { trialButton, registerButton, cancelButton });
            // The button panel takes the bottom edge first, the serial row sits above it, and the
            // trial text fills the rest.
            Controls.AddRange(new Control[] { trialText, serialPanel, buttonPanel });
            AcceptButton = registerButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The brand's trial text, shown as HTML: headings, paragraphs, line breaks, list items,
        /// bold and italic text
        /// </summary>
        public string TrialHtml
        {
            get { return trialHtml; }
            set
            {
                // The raw HTML is kept as given, so the getter returns it unchanged rather than
                // the RTF.
                trialHtml = value;
                HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
                document.LoadHtml(value ?? string.Empty);
                // \fs counts half-points, so a font of 8.25 pt gives (int)16.5 = 16, which is 8 pt
                // in the RTF.
                StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi{\fonttbl{\f0 " + trialText.Font.Name + @";}}\f0\fs" + (int)(trialText.Font.Size * 2) + " ");
                AppendHtml(document.DocumentNode, rtf);
                // The final brace closes the \rtf1 group that the header opened.
                trialText.Rtf = rtf.Append("}").ToString();
            }
        }

        /// <summary>
        /// Writes the HTML below a node as RTF
        /// </summary>
        private void AppendHtml(HtmlNode node, StringBuilder rtf)
        {
            foreach (HtmlNode child in node.ChildNodes)
            {
                if (child.NodeType == HtmlNodeType.Text)
                {
                    // Entities are decoded and line breaks turned into spaces, so "a&amp;\r\nb"
                    // becomes "a& b"; only the tags listed below start a new line.
                    foreach (char c in WebUtility.HtmlDecode(child.InnerText).Replace("\r", string.Empty).Replace('\n', ' '))
                    {
                        rtf.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? @"\u" + (int)c + "?" : c.ToString());
                    }
                    continue;
                }
                string name = child.Name.ToLowerInvariant();
                // h1 to h9 count as headings because the name must be exactly "h" plus one digit.
                bool heading = name.Length == 2 && name[0] == 'h' && char.IsDigit(name[1]);
                // The heading size is (base + 7 - level) half-point-doubled. With 8.25 pt, h1
                // gives (int)28.5 = 28 (14 pt) and h2 gives 26 (13 pt); any other tag adds no
                // format.
                string format = heading ? @"\b\fs" + (int)((trialText.Font.Size + 7 - (name[1] - '0')) * 2) + " "
                    : name == "b" || name == "strong" ? @"\b " : name == "i" || name == "em" ? @"\i " : string.Empty;
                // Each element's content is wrapped in its own group, so \b or \i ends at the
                // closing brace. A list item gets a bullet in front of its group.
                rtf.Append(name == "li" ? @"\bullet  " : string.Empty).Append("{").Append(format);
                AppendHtml(child, rtf);
                rtf.Append("}");
                // Block tags end with a paragraph break. <br> has no children, so it writes an
                // empty group followed by \par.
                if (heading || name == "p" || name == "div" || name == "li" || name == "br" || name == "tr")
                {
                    rtf.Append(@"\par ");
                }
            }
        }

        public bool TrialButtonVisible
        {
            get { return trialButton.Visible; }
            set { trialButton.Visible = value; }
        }

        /// <summary>
        /// The serial typed in
        /// </summary>
        public string Serial
        {
            // Leading and trailing spaces are dropped, so " ABC " reads as "ABC".
            get { return serialEdit.Text.Trim(); }
        }
    }
}
