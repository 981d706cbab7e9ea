/*
 * Adapts pivot grid list views when the view's editor is exactly a PivotGridListEditor. Once the
 * view's controls are created, it applies the software's system font and aligns the pivot fields
 * with the properties of the matching form definition. It then restores user format rules from a
 * string kept in the view model. The format rules store created at that point is shared with the
 * ModelSaved handler, which serializes the rules back into the same model property.
 * ExtendModelInterfaces adds that property to every list view model, which the casts rely on, and
 * the popup menu handler hides two built-in menu entries.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Model;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraPivotGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Desktop.Common.Formatting;
using DevExpress.ExpressApp.PivotGrid.Win;
using QuabeRa.Desktop.Common.Helper;
using QuabeRa.Utils;

namespace QuabeRa.Desktop.Common.Controllers
{
    public class PivotGridOptionsController : ViewController<ListView>, IModelExtender
    {
        /// <summary>
        /// Created in View_ControlsCreated and read in View_ModelSaved; it stays null until
        /// controls exist.
        /// </summary>
        private PivotGridFormatRulesStore formatRulesStore;
        private PivotGridControl pivotGrid;
        private IContainer components;

        public PivotGridOptionsController()
        {
            InitializeComponent();
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            // Exact type comparison: an editor derived from PivotGridListEditor does not match,
            // and then no handlers are attached.
            if (this.View.Editor.GetType() == typeof(PivotGridListEditor))
            {
                this.View.ControlsCreated += this.View_ControlsCreated;
                this.View.ModelSaved += this.View_ModelSaved;
            }
        }

        private void View_ControlsCreated(object sender, EventArgs e)
        {
            this.pivotGrid = ((PivotGridListEditor)this.View.Editor).PivotGridControl;
            if (this.pivotGrid != null)
            {
                // When a saved layout is restored, these settings make it neither add fields
                // missing from the grid nor drop fields absent from the layout, so SyncFields
                // alone decides the field set.
                this.pivotGrid.OptionsLayout.Columns.AddNewColumns = false;
                this.pivotGrid.OptionsLayout.Columns.RemoveOldColumns = false;

                // Every appearance object of the grid gets the same font from the registered
                // ISoftware.
                Font font = TypeRepository.GetItem<ISoftware>().SystemFont;
                foreach (AppearanceObject appearance in this.pivotGrid.Appearance)
                {
                    appearance.Font = font;
                }
                this.SyncFields();
                this.pivotGrid.OptionsMenu.EnableFormatRulesMenu = true;
                this.formatRulesStore = new PivotGridFormatRulesStore();
                // The store must point at the grid's own rule collection before Restore, so
                // restored rules land on the grid and Save later reads the same collection.
                this.formatRulesStore.FormatRules = this.pivotGrid.FormatRules;
                this.formatRulesStore.Restore(((IModelListViewPivotGridFormatRuleSettings)this.View.Model).GridFormattingSettings);

                this.pivotGrid.PopupMenuShowing += pivotGrid_PopupMenuShowing;
            }
        }

        private void SyncFields()
        {
            this.pivotGrid.BeginUpdate();
            // Form names are compared with spaces removed, so a form named "Sales Order" matches
            // the type SalesOrder; with no matching form the grid keeps its fields untouched.
            FormObject form = TypeRepository.GetItem<ISoftware>().Software.Forms.FirstOrDefault(c => c.Name.Replace(" ", string.Empty) == this.View.ObjectTypeInfo.Type.Name);
            if (form == null)
            {
                // EndUpdate must pair with the BeginUpdate above on this early return, or the grid
                // would stay in update mode.
                this.pivotGrid.EndUpdate();
                return;
            }
            string prefix = "Field_";
            // Fields to drop are collected first and removed afterwards, because removing from
            // Fields while enumerating it would break the enumeration.
            List<PivotGridField> removeList = new List<PivotGridField>();
            foreach (PivotGridField field in this.pivotGrid.Fields)
            {
                // A field survives when its name with "Field_" removed equals a form property
                // name; for example "Field_Amount" stays while a property Amount exists.
                if (!form.Properties.Any(c => c.PropertyName == field.Name.Replace(prefix, "")))
                {
                    removeList.Add(field);
                    continue;
                }
            }
            removeList.ForEach(c => this.pivotGrid.Fields.Remove(c));

            bool fieldExists = false;
            // Second pass: existing fields get their caption and format refreshed, and each
            // property without a field gets a new one.
            foreach (FormPropertyObject property in form.Properties)
            {
                fieldExists = false;
                foreach (PivotGridField field in this.pivotGrid.Fields)
                {
                    if (field.Name.Replace(prefix, "") == property.PropertyName)
                    {
                        if (field.Caption != property.PropertyCaption)
                        {
                            field.Caption = property.PropertyCaption;
                        }
                        CheckFormat(property, field);
                        fieldExists = true;
                        break;
                    }
                }
                if (!fieldExists)
                {
                    // New fields start in the column area, bind to the property through FieldName
                    // and get the "Field_" name that the matching above relies on.
                    PivotGridField field = new PivotGridField(property.PropertyName, PivotArea.ColumnArea);
                    field.Caption = property.PropertyCaption;
                    field.FieldName = property.PropertyName;
                    field.Name = prefix + property.PropertyName;
                    CheckFormat(property, field);
                    this.pivotGrid.Fields.Add(field);
                }
            }
            this.pivotGrid.EndUpdate();
        }

        private void CheckFormat(FormPropertyObject property, PivotGridField field)
        {
            // With FormatType.None the field's formats are left as they are; otherwise the cell,
            // value, total cell, total value and grand total cell formats all get the same type
            // and format string.
            FormatType type = EditorFormatHelper.GetFormatType(property);
            if (type != FormatType.None)
            {
                string format = EditorFormatHelper.GetFormatString(property);
                field.CellFormat.FormatType = type;
                field.CellFormat.FormatString = format;
                field.ValueFormat.FormatType = type;
                field.ValueFormat.FormatString = format;
                field.TotalCellFormat.FormatType = type;
                field.TotalCellFormat.FormatString = format;
                field.TotalValueFormat.FormatType = type;
                field.TotalValueFormat.FormatString = format;
                field.GrandTotalCellFormat.FormatType = type;
                field.GrandTotalCellFormat.FormatString = format;
            }
        }

        /// <summary>
        /// Not subscribed to any event.
        /// </summary>
        private void pivotGrid_CellDoubleClick(object sender, PivotCellEventArgs e)
        {
            e.CreateDrillDownDataSource();
        }

        private void pivotGrid_DoubleClick(object sender, EventArgs e)
        {
            var drillSource = this.pivotGrid.Cells.GetFocusedCellInfo().CreateDrillDownDataSource();
            if ((drillSource.RowCount == 0))
            {
                return;
            }
            object oid = drillSource[0]["Oid"];
            if (oid == null || oid.ToString() == Guid.Empty.ToString())
            {
                return;
            }
            IObjectSpace objectSpace = TypeRepository.GetItem<IApplicationObjectSpace>().CreateObjectSpace(this.View.ObjectTypeInfo.Type);
            object listObject = objectSpace.FindObject(this.View.ObjectTypeInfo.Type, new DevExpress.Data.Filtering.BinaryOperator("Oid", oid.ToString()));
            if (listObject != null)
            {
                DetailView detailView = base.Application.CreateDetailView(objectSpace, listObject);
                detailView.ObjectSpace.Committed += ObjectSpace_Committed;
                ShowViewParameters showViewParameters = new ShowViewParameters();
                showViewParameters.CreatedView = detailView;
                base.Application.ShowViewStrategy.ShowView(showViewParameters, new ShowViewSource(null, null));
                return;
            }
        }

        private void ObjectSpace_Committed(object sender, EventArgs e)
        {
            base.ObjectSpace.Refresh();
        }

        private void pivotGrid_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            DXPopupMenu menu = e.Menu;
            // An empty menu has nothing to hide.
            if (menu.Items.Count == 0)
            {
                return;
            }
            for (int i = 0; i < menu.Items.Count; i++)
            {
                string caption = menu.Items[i].Caption;
                // Matching is on exact captions, so an entry shown with any other caption stays
                // visible.
                if (caption == "Invoke Wizard"
                    || caption == "Clear settings")
                {
                    menu.Items[i].Visible = false;
                }
            }
        }

        private void View_ModelSaved(object sender, EventArgs e)
        {
            // Null when controls were never created for this view; the model setting then keeps
            // its previous value.
            if (this.formatRulesStore != null)
            {
                ((IModelListViewPivotGridFormatRuleSettings)this.View.Model).GridFormattingSettings = formatRulesStore.Save();
            }
        }

        protected override void OnDeactivated()
        {
            this.View.ModelSaved -= this.View_ModelSaved;
            this.View.ControlsCreated -= this.View_ControlsCreated;
            // pivotGrid is set only after the controls are created.
            if (this.pivotGrid != null)
            {
                this.pivotGrid.PopupMenuShowing -= pivotGrid_PopupMenuShowing;
            }
            base.OnDeactivated();
        }

        public void ExtendModelInterfaces(ModelInterfaceExtenders extenders)
        {
            // Adds the settings property to every list view model, which the casts to
            // IModelListViewPivotGridFormatRuleSettings rely on.
            extenders.Add<IModelListView, IModelListViewPivotGridFormatRuleSettings>();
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
