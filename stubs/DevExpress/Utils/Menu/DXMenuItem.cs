// Stand-in for DevExpress WinForms: a menu command (caption, enabled state, click) that a context menu shows.
using System;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem(string caption, EventHandler click)
        {
            Caption = caption;
            Enabled = true;
            Visible = true;
            if (click != null)
            {
                Click += click;
            }
        }

        public string Caption { get; set; }

        public bool Enabled { get; set; }

        public bool Visible { get; set; }

        public event EventHandler Click;

        /// <summary>
        /// Runs the item's command as a click on it would.
        /// </summary>
        public void GenerateClickEvent()
        {
            if (Enabled && Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }
    }
}
