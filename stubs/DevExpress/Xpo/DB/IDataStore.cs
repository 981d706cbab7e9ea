// Stand-in for DevExpress XPO: a data store a data layer works on (here the XML file store).
namespace DevExpress.Xpo.DB
{
    public interface IDataStore
    {
        AutoCreateOption AutoCreateOption { get; }
    }
}
