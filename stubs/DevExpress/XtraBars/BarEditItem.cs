// Stand-in for DevExpress WinForms: a bar item hosting an editor made from its repository item; the editor
// shows EditValue and writes back what the user enters.
using System;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarEditItem : BarItem
    {
        object editValue;
        RepositoryItem edit;

        public RepositoryItem Edit
        {
            get { return edit; }
            set { edit = value; OnChanged(); }
        }

        public int EditWidth { get; set; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                {
                    return;
                }
                editValue = value;
                OnChanged();
                if (EditValueChanged != null)
                {
                    EditValueChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler EditValueChanged;
    }
}
