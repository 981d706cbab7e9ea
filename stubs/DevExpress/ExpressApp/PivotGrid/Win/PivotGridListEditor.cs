// Stand-in for DevExpress XAF pivot grid: the list editor that shows a list view's objects in a pivot grid; the
// grid's fields (name, property, caption, area) are read from the view's model and written back when it is saved.
using System.Collections;
using System.Linq;
using System.Xml.Linq;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.XtraPivotGrid;

namespace DevExpress.ExpressApp.PivotGrid.Win
{
    public class PivotGridListEditor : ListEditor
    {
        public PivotGridListEditor(IModelListView model)
            : base(model)
        {
        }

        public PivotGridControl PivotGridControl { get; private set; }

        internal override IList SelectedObjects
        {
            get { return new object[0]; }
        }

        internal override object CurrentObject
        {
            get { return null; }
        }

        internal override object CreateControlsCore()
        {
            PivotGridControl = new PivotGridControl { Dock = System.Windows.Forms.DockStyle.Fill };
            XElement node = ModelNode.GetElement(Model);
            foreach (XElement field in node.Elements("PivotGridField"))
            {
                PivotGridControl.Fields.Add(new PivotGridField((string)field.Attribute("FieldName"), (PivotArea)System.Enum.Parse(typeof(PivotArea), (string)field.Attribute("Area")))
                {
                    Name = (string)field.Attribute("Name"),
                    Caption = (string)field.Attribute("Caption"),
                });
            }
            View.ModelSaved += (sender, e) =>
            {
                node.Elements("PivotGridField").Remove();
                node.Add(PivotGridControl.Fields.Select(field => new XElement("PivotGridField", new XAttribute("Name", field.Name ?? string.Empty),
                    new XAttribute("FieldName", field.FieldName), new XAttribute("Caption", field.Caption ?? string.Empty), new XAttribute("Area", field.Area))));
            };
            return PivotGridControl;
        }

        internal override void Refresh()
        {
            PivotGridControl.DataSource = GetObjects();
        }
    }
}
