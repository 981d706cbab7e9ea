// Stand-in for DevExpress XAF: the named places actions are shown in.
namespace DevExpress.Persistent.Base
{
    public enum PredefinedCategory
    {
        Edit,
        Save,
        View,
        ObjectsCreation,
        RecordsNavigation,
        ViewsNavigation
    }
}
