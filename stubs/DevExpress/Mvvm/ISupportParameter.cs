// Stand-in for DevExpress MVVM: a view model that takes a parameter from whoever opens it.
namespace DevExpress.Mvvm
{
    public interface ISupportParameter
    {
        object Parameter { get; set; }
    }
}
