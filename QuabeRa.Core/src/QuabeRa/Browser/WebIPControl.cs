/*
 * Edits an address as four NumericUpDown boxes, each limited to 0 to 255 and placed 56 pixels
 * apart. The IP property joins and splits the octets on dots, and the showing flag keeps values
 * set in code from raising AddressChangedEvent.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuabeRa.Browser
{
    /// <summary>
    /// An IP address editor: four number boxes; AddressChangedEvent is raised when one changes
    /// </summary>
    public class WebIPControl : UserControl
    {
        private readonly NumericUpDown[] parts = new NumericUpDown[4];
        /// <summary>
        /// True only while the IP setter writes the boxes, so the four ValueChanged events it
        /// causes are not reported as edits.
        /// </summary>
        private bool showing;

        public WebIPControl()
        {
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = new NumericUpDown { Maximum = 255, Width = 50, Left = i * 56 };
                parts[i].ValueChanged += (s, e) =>
                {
                    if (!showing)
                    {
                        AddressChangedEvent?.Invoke(this, EventArgs.Empty);
                    }
                };
                Controls.Add(parts[i]);
            }
            Height = parts[0].PreferredHeight;
        }

        public event EventHandler AddressChangedEvent;

        public Font FontStyle
        {
            get { return Font; }
            set { Font = value; }
        }

        public string IP
        {
            // Reads each box's Text rather than its Value, so text typed but not yet committed is
            // included. Text that does not parse falls back to Value, and numbers are clamped; for
            // example, a typed 300 gives 255.
            get { return string.Join(".", parts.Select(p => { int octet; return int.TryParse(p.Text, out octet) ? Math.Min(Math.Max(octet, 0), 255) : (int)p.Value; })); }
            set
            {
                string[] octets = (value ?? string.Empty).Split('.');
                showing = true;
                for (int i = 0; i < parts.Length; i++)
                {
                    int octet;
                    // Missing or non-numeric octets become 0 and out-of-range ones are clamped:
                    // "10.300.x" sets 10, 255, 0, 0, and null sets all four to 0.
                    parts[i].Value = i < octets.Length && int.TryParse(octets[i], out octet) ? Math.Min(Math.Max(octet, 0), 255) : 0;
                }
                showing = false;
            }
        }
    }
}
