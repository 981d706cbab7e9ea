using DevExpress.Xpo;
using QuabeRa.Core.Attributes;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>
    /// A project of the designer's list: a name and the data file of its software
    /// </summary>
    [DesignerObject]
    public class ProjectObject : TigerObjectBase
    {
        public ProjectObject(Session session) : base(session)
        {
        }

        private string _Name;
        [Size(150)]
        public string Name
        {
            get { return _Name; }
            set { SetPropertyValue(nameof(Name), ref _Name, value); }
        }

        private string _Location;
        [Size(SizeAttribute.Unlimited)]
        public string Location
        {
            get { return _Location; }
            set { SetPropertyValue(nameof(Location), ref _Location, value); }
        }
    }
}
