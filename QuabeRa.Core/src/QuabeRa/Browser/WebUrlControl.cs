/*
 * Edits a web address in a text box that fills the control, with a Go button docked on the right.
 * The Url property reads and writes the text, and the showing flag keeps text set in code from
 * raising AddressChangedEvent as user edits do.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace QuabeRa.Browser
{
    /// <summary>
    /// A web address editor: the address box and a button opening the address in the browser;
    /// AddressChangedEvent is raised when the address is edited
    /// </summary>
    public class WebUrlControl : UserControl
    {
        private readonly TextBox address = new TextBox { Dock = DockStyle.Fill };
        private bool showing;

        public WebUrlControl()
        {
            Button open = new Button { Text = "Go", Dock = DockStyle.Right, Width = 40 };
            open.Click += (s, e) =>
            {
                // Only well-formed absolute addresses are opened; text with no scheme, such as a
                // bare host name, does nothing. Process.Start hands the address to the system's
                // default handler.
                if (Uri.IsWellFormedUriString(Url, UriKind.Absolute))
                {
                    Process.Start(Url);
                }
            };
            address.TextChanged += (s, e) =>
            {
                if (!showing)
                {
                    AddressChangedEvent?.Invoke(this, EventArgs.Empty);
                }
            };
            // The fill-docked box is added before the right-docked button. WinForms docks the
            // control added last first, so the button takes its width and the box fills the rest.
            Controls.Add(address);
            Controls.Add(open);
            Height = address.PreferredHeight;
        }

        public event EventHandler AddressChangedEvent;

        public Font FontStyle
        {
            get { return Font; }
            set { Font = value; }
        }

        public string Url
        {
            get { return address.Text; }
            set
            {
                // Setting Text raises TextChanged at once, so showing is set around the assignment
                // to keep it from being reported as an edit.
                showing = true;
                address.Text = value;
                showing = false;
            }
        }
    }
}
