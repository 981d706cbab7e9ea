// Stand-in for DevExpress WinForms: the settings of a check box editor: the caption beside the box.
using System;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption;

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                if (CaptionChanged != null)
                {
                    CaptionChanged(this, EventArgs.Empty);
                }
            }
        }

        internal event EventHandler CaptionChanged;
    }
}
