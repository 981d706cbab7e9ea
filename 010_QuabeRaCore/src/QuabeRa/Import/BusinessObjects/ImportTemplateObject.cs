using DevExpress.Xpo;
using QuabeRa.Core.BusinessObjects;

namespace QuabeRa.Import.BusinessObjects
{
    /// <summary>
    /// A stored template for importing records into a class
    /// </summary>
    public class ImportTemplateObject : TigerObjectBase
    {
        public ImportTemplateObject(Session session) : base(session)
        {
        }
    }
}
