// Stand-in for DevExpress XAF: makes object spaces on one data store.
namespace DevExpress.ExpressApp
{
    public interface IObjectSpaceProvider
    {
        string ConnectionString { get; }

        IObjectSpace CreateObjectSpace();
    }
}
