using DevExpress.Xpo;
using QuabeRa.Core.BusinessObjects;

namespace QuabeRa.Import.BusinessObjects
{
    /// <summary>
    /// A stored template for importing the rows of a CSV file (with a header row) as records of a
    /// class: ClassType names the class, FieldMap maps columns to properties, one "column=property"
    /// a line (a column it does not name goes to the property of its own name)
    /// </summary>
    public class ImportTemplateObject : TigerObjectBase
    {
        public ImportTemplateObject(Session session) : base(session)
        {
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { SetPropertyValue(nameof(Name), ref _Name, value); }
        }

        private string _ClassType;
        public string ClassType
        {
            get { return _ClassType; }
            set { SetPropertyValue(nameof(ClassType), ref _ClassType, value); }
        }

        private string _FieldMap;
        [Size(SizeAttribute.Unlimited)]
        public string FieldMap
        {
            get { return _FieldMap; }
            set { SetPropertyValue(nameof(FieldMap), ref _FieldMap, value); }
        }

        private bool _UpdateRecords;
        public bool UpdateRecords
        {
            get { return _UpdateRecords; }
            set { SetPropertyValue(nameof(UpdateRecords), ref _UpdateRecords, value); }
        }
    }
}
