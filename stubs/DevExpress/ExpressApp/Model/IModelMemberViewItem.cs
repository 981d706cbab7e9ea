// Stand-in for DevExpress XAF: the model of a view item that shows a property: the property and its caption.
namespace DevExpress.ExpressApp.Model
{
    public interface IModelMemberViewItem
    {
        string PropertyName { get; }

        string Caption { get; }
    }
}
