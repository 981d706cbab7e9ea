// Stand-in for DevExpress WinForms: the settings of a hyperlink editor; Click is raised by every editor made
// from them, with that editor as sender.
using System;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit
    {
        public event EventHandler Click;

        internal void RaiseClick(object editor)
        {
            if (Click != null)
            {
                Click(editor, EventArgs.Empty);
            }
        }

        public override BaseEdit CreateEditor()
        {
            return Attach(new HyperLinkEdit());
        }
    }
}
