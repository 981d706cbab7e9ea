/*
 * Restores and saves format rules for tree list views whose editor is exactly a
 * DesktopTreeListEditor. Once the view's controls exist, it shows the footer and loads the tree
 * list's format rules from a string in the view model. On model save the rules are serialized back
 * into that string. ExtendModelInterfaces adds the string to every list view model, which the
 * casts rely on.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Model;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraPivotGrid;
using System;
using System.ComponentModel;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Desktop.Common.Formatting;
using DevExpress.ExpressApp.PivotGrid.Win;
using DevExpress.ExpressApp.DC;
using QuabeRa.Desktop.Common.TreeEditorList;

namespace QuabeRa.Desktop.Common.Controllers
{
    public class TreelistOptionsController : ViewController<ListView>, IModelExtender
    {
        /// <summary>
        /// Null until controls are created; View_ModelSaved writes nothing while it is null.
        /// </summary>
        private TreeListFormatRulesStore formatRulesStore;
        private IContainer components;

        public TreelistOptionsController()
        {
            InitializeComponent();
        }

        public void ExtendModelInterfaces(ModelInterfaceExtenders extenders)
        {
            extenders.Add<IModelListView, IModelListViewTreeFormatRuleSettings>();
        }

        /// <summary>
        /// Null when the view's editor is of another type, which View_ControlsCreated checks before
        /// use.
        /// </summary>
        private DesktopTreeListEditor TreeListEditor
        {
            get
            {
                return this.View.Editor as DesktopTreeListEditor;
            }
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            // Exact type match: a derived editor gets no handlers.
            if (this.View.Editor.GetType() == typeof(DesktopTreeListEditor))
            {
                this.View.ControlsCreated += this.View_ControlsCreated;
                this.View.ModelSaved += this.View_ModelSaved;
            }
        }

        private void View_ControlsCreated(object sender, EventArgs e)
        {
            if (this.TreeListEditor != null)
            {
                this.TreeListEditor.IsFooterVisible = true;
                this.formatRulesStore = new TreeListFormatRulesStore();
                // The store is bound to the tree list's own rule collection before Restore, so
                // restored rules appear on the tree list and Save reads them back.
                this.formatRulesStore.FormatRules = this.TreeListEditor.TreeList.FormatRules;
                this.formatRulesStore.Restore(((IModelListViewTreeFormatRuleSettings)this.View.Model).TreeListFormattingSettings);
            }
        }

        private void View_ModelSaved(object sender, EventArgs e)
        {
            if (this.formatRulesStore != null)
            {
                ((IModelListViewTreeFormatRuleSettings)this.View.Model).TreeListFormattingSettings = formatRulesStore.Save();
            }
        }

        protected override void OnDeactivated()
        {
            // Both handlers are removed here, matching the pair attached in OnActivated.
            this.View.ModelSaved -= this.View_ModelSaved;
            this.View.ControlsCreated -= this.View_ControlsCreated;
            base.OnDeactivated();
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
            this.TargetViewType = ViewType.ListView;
            this.TypeOfView = typeof(ListView);
        }
    }
}
