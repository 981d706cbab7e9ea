/*
 * Tests Desktop's list and detail view controllers through a DesktopFixture that is shared across
 * the "Desktop" collection. ShowWith writes a list editor type into the form's model node and then
 * navigates to that form. The pivot and tree tests change the control's layout and format rules,
 * move to another form, and then look for the rules in the user model file. They then show the
 * form again and check that the settings came back. Each finally block sets the editor type back
 * to null, so tests that run later see the default list again.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ListView = DevExpress.ExpressApp.ListView;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.PivotGrid.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraTreeList;
using Enterprise.Tests.Desktop;
using QuabeRa.Desktop.Common.TreeEditorList;
using Xunit;

namespace Enterprise.Tests.DesktopCommon
{
    /// <summary>
    /// The common view controllers in Desktop's views: list views whose model names the pivot grid or
    /// the tree list editor, and a detail view with an editor that cannot be edited.
    /// </summary>
    [Collection("Desktop")]
    public class ControllerTests
    {
        /// <summary>
        /// Shared by every test in the collection, so model changes made here last beyond a test
        /// unless they are undone.
        /// </summary>
        private readonly DesktopFixture desktop;

        public ControllerTests(DesktopFixture desktop)
        {
            this.desktop = desktop;
        }

        /// <summary>Shows a form's list with this list editor, then with the grid again.</summary>
        private ListView ShowWith(Type editor, string form, Type type)
        {
            // A list view is created only to reach its model node and set EditorType; navigation
            // then builds the view that is shown.
            desktop.Application.CreateListView(desktop.Application.CreateObjectSpace(), type, true).Model.EditorType = editor;
            desktop.Navigate(form);
            // Assumes the form opened by navigation shows a ListView in the main window.
            return (ListView)desktop.Application.MainWindow.View;
        }

        /// <summary>
        /// Builds a value rule on Value1 with a LightCoral back colour; the pivot test later checks
        /// for this colour after the rule is restored.
        /// </summary>
        private static FormatConditionRuleValue Rule(FormatCondition condition, object value)
        {
            FormatConditionRuleValue rule = new FormatConditionRuleValue { Condition = condition, Value1 = value };
            rule.Appearance.BackColor = Color.LightCoral;
            return rule;
        }

        private string ModelFile
        {
            // The XML is HTML-decoded so that entity-escaped text can be matched as plain
            // characters in the asserts.
            get { return System.Net.WebUtility.HtmlDecode(File.ReadAllText(Path.Combine(desktop.Application.UserModelDifferenceFilePath, "Model.User.xafml"))); }
        }

        [Fact]
        public void PivotGrid_FieldsFollowTheFormAndFormatRulesAreKeptInTheModel()
        {
            desktop.Supplier("Pivot One", "Open");
            try
            {
                PivotGridControl pivot = ((PivotGridListEditor)ShowWith(typeof(PivotGridListEditor), "Supplier", desktop.SupplierType).Editor).PivotGridControl;
                // Each field is written as Name:Caption:Area, so the default layout is expected to
                // be one Field_ field per form property, all in the column area.
                Assert.Equal(new[] { "Field_Name:Name:ColumnArea", "Field_Status:Status:ColumnArea" }, pivot.Fields.Select(f => f.Name + ":" + f.Caption + ":" + f.Area));
                pivot.Fields[0].Area = PivotArea.DataArea;
                pivot.Fields[1].Area = PivotArea.RowArea;
                // This field is not on the form; after the view is shown again only the two form
                // fields are expected, so the added field is dropped.
                pivot.Fields.Add(new PivotGridField("Gone", PivotArea.ColumnArea) { Name = "Field_Gone", Caption = "Gone" });
                pivot.FormatRules.Add(new PivotGridFormatRule { Measure = pivot.Fields[0], Rule = Rule(FormatCondition.Greater, 0) });
                desktop.Navigate("Sample");
                // Navigating away is expected to have written the rule, keyed by field name with
                // its condition and value.
                Assert.Contains("Target=\"Field_Name\" Condition=\"Greater\" Value=\"0\"", ModelFile);

                pivot = ((PivotGridListEditor)ShowWith(typeof(PivotGridListEditor), "Supplier", desktop.SupplierType).Editor).PivotGridControl;
                Assert.Equal(new[] { "Field_Name:DataArea", "Field_Status:RowArea" }, pivot.Fields.Select(f => f.Name + ":" + f.Area));
                PivotGridFormatRule rule = Assert.Single(pivot.FormatRules);
                // The restored rule must point at the restored field object itself, not at an
                // equal copy.
                Assert.Same(pivot.Fields[0], rule.Measure);
                // Compares ARGB values because Color equality also compares names, and a colour
                // read back from storage need not be the named LightCoral.
                Assert.Equal(Color.LightCoral.ToArgb(), rule.Rule.Appearance.BackColor.ToArgb());

                pivot = ((PivotGridListEditor)ShowWith(typeof(PivotGridListEditor), "Sample", desktop.SampleType).Editor).PivotGridControl;
                // On the Sample form the pivot formats come from the model: currency grand totals
                // use "c", month-year values use "MMMM yyyy", and decimals have no cell format.
                Assert.Equal("c", pivot.Fields.Single(f => f.Name == "Field_Currency").GrandTotalCellFormat.FormatString);
                Assert.Equal("MMMM yyyy", pivot.Fields.Single(f => f.Name == "Field_MonthYear").ValueFormat.FormatString);
                Assert.Null(pivot.Fields.Single(f => f.Name == "Field_Decimal").CellFormat.FormatString);
            }
            finally
            {
                // Passing null clears the editor type for both forms, so other tests get the
                // default list.
                ShowWith(null, "Sample", desktop.SampleType);
                ShowWith(null, "Supplier", desktop.SupplierType);
            }
        }

        [Fact]
        public void TreeList_ShowsItsFooterAndKeepsFormatRulesInTheModel()
        {
            try
            {
                TreeList tree = ((DesktopTreeListEditor)ShowWith(typeof(DesktopTreeListEditor), "Supplier", desktop.SupplierType).Editor).TreeList;
                // The tree list editor's footer is a single Panel child of the tree, and it must
                // be visible.
                Assert.True(tree.Controls.OfType<Panel>().Single().Visible);
                // A Less rule on the Status column compares against the string "P".
                tree.FormatRules.Add(new TreeListFormatRule { Column = tree.Columns.Single(c => c.FieldName == "Status"), Rule = Rule(FormatCondition.Less, "P") });
                desktop.Navigate("Sample");
                Assert.Contains("Target=\"Status\" Condition=\"Less\" Value=\"P\"", ModelFile);

                tree = ((DesktopTreeListEditor)ShowWith(typeof(DesktopTreeListEditor), "Supplier", desktop.SupplierType).Editor).TreeList;
                // After the view is shown again, the single restored rule must be bound to the
                // live Status column.
                Assert.Same(tree.Columns.Single(c => c.FieldName == "Status"), Assert.Single(tree.FormatRules).Column);
            }
            finally
            {
                ShowWith(null, "Supplier", desktop.SupplierType);
            }
        }

        [Fact]
        public void ReadOnlyFields_AreGreyedOutInADetailView()
        {
            IObjectSpace space = desktop.Application.CreateObjectSpace();
            // The detail view gets its own object space and a new unsaved Supplier.
            DetailView view = desktop.Application.CreateDetailView(space, space.CreateObject(desktop.SupplierType));
            PropertyEditor status = view.GetItems<PropertyEditor>().Single(editor => editor.PropertyName == "Status");
            // Setting a keyed AllowEdit entry to false makes the Status editor read-only before
            // the view is shown.
            status.AllowEdit["Test"] = false;
            desktop.Application.ShowViewStrategy.ShowView(new ShowViewParameters { CreatedView = view }, new ShowViewSource(null, null));
            try
            {
                // A read-only editor is expected in Gainsboro grey, while the editable Name field
                // beside it keeps another colour.
                Assert.Equal(Color.Gainsboro, ((Control)status.Control).BackColor);
                Assert.NotEqual(Color.Gainsboro, ((Control)view.GetItems<PropertyEditor>().Single(editor => editor.PropertyName == "Name").Control).BackColor);
            }
            finally
            {
                ((Form)desktop.DetailWindow.Template).Close();
            }
        }
    }
}
