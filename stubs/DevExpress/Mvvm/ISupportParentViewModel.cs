// Stand-in for DevExpress MVVM: a view model that knows the view model above it.
namespace DevExpress.Mvvm
{
    public interface ISupportParentViewModel
    {
        object ParentViewModel { get; set; }
    }
}
