/*
 * Greys out read-only property editors in detail views. After the frame's AppearanceController
 * applies conditional appearance to an item, a Windows Forms property editor whose AllowEdit is
 * false gets a Gainsboro background, and one that is editable again has that background reset. The
 * handler is attached on activation only when the frame has an AppearanceController. It is
 * detached on deactivation through the same stored reference.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.ConditionalAppearance;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Actions;
using DevExpress.Persistent.BaseImpl;
using System.ComponentModel;
using System.Drawing;

namespace QuabeRa.Desktop.Common.Controllers
{
    public class ReadOnlyFieldsDetailViewController : ViewController<DetailView>
    {
        private AppearanceController appearanceController;
        private IContainer components;

        public ReadOnlyFieldsDetailViewController()
        {
            InitializeComponent();
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            // Null when the frame carries no AppearanceController; then nothing is subscribed and
            // OnDeactivated skips the unsubscribe.
            this.appearanceController = base.Frame.GetController<AppearanceController>();
            if (this.appearanceController != null)
            {
                this.appearanceController.AppearanceApplied += this.appearanceController_AppearanceApplied;
            }
        }

        private void appearanceController_AppearanceApplied(object sender, ApplyAppearanceEventArgs e)
        {
            if (e.Item is WinPropertyEditor)
            {
                WinPropertyEditor editor = e.Item as WinPropertyEditor;
                // Editors whose control has not been created yet are skipped.
                if (editor != null && editor.Control != null)
                {
                    // An editor that becomes editable again loses the grey background.
                    if (editor.AllowEdit == false)
                    {
                        editor.Control.BackColor = Color.Gainsboro;
                    }
                    else if (editor.Control.BackColor == Color.Gainsboro)
                    {
                        editor.Control.ResetBackColor();
                    }
                }
            }
        }

        protected override void OnViewControlsCreated()
        {
            base.OnViewControlsCreated();
        }

        protected override void OnDeactivated()
        {
            base.OnDeactivated();
            if (this.appearanceController != null)
            {
                this.appearanceController.AppearanceApplied -= this.appearanceController_AppearanceApplied;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
