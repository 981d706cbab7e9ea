// Stand-in for DevExpress MVVM: an object that owns a service container.
namespace DevExpress.Mvvm
{
    public interface ISupportServices
    {
        IServiceContainer ServiceContainer { get; }
    }
}
