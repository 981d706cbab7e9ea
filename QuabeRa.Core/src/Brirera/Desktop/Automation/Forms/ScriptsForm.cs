/*
 * Lists the BusinessObjectWorkflow records whose TargetObjectType equals the given type, loaded
 * through a session that the form owns. Double-click, OK or Enter closes the form with OK, while
 * Cancel or Escape closes it with Cancel. The caller reads SelectedScript after ShowDialog and
 * before disposing the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using QuabeRa.Automation.BusinessObjects.ObjectWorkflows;
using QuabeRa.Data;

namespace Brirera.Desktop.Automation.Forms
{
    /// <summary>
    /// A dialog that lists the workflows of a business type, the first one picked, to choose the
    /// script to run
    /// </summary>
    public class ScriptsForm : XtraForm
    {
        /// <summary>
        /// The listed workflows belong to this session, which Dispose closes.
        /// </summary>
        private readonly UnitOfWork session = DefaultConnectionManager.Instance.GetSession(true);
        private readonly ListBox scripts = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name" };

        public ScriptsForm(Type objectType)
        {
            // The filter compares TargetObjectType with the Type. Cast<object> is needed because
            // AddRange takes object[], and enumerating the collection loads it.
            scripts.Items.AddRange(new XPCollection<BusinessObjectWorkflow>(session, new BinaryOperator("TargetObjectType", objectType)).Cast<object>().ToArray());
            // When no workflow matches, nothing is selected and SelectedScript is null, even after
            // OK.
            if (scripts.Items.Count > 0)
            {
                scripts.SelectedIndex = 0;
            }
            // Setting DialogResult closes a modal form, so a double-click acts like OK.
            scripts.DoubleClick += (sender, e) => DialogResult = DialogResult.OK;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            // The panel, added after the list, is docked first, so the Fill list takes only the
            // space above it.
            Controls.AddRange(new Control[] { scripts, buttons });
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "Run Script";
            Size = new Size(360, 300);
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// The picked workflow
        /// </summary>
        public BusinessObjectWorkflow SelectedScript
        {
            get { return (BusinessObjectWorkflow)scripts.SelectedItem; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The session is closed only on an explicit dispose, not during finalization.
                session.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
