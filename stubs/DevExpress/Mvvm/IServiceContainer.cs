// Stand-in for DevExpress MVVM: registers services and finds them by the type asked for.
namespace DevExpress.Mvvm
{
    public interface IServiceContainer
    {
        void RegisterService(object service, bool yieldToParent = false);

        void RegisterService(string key, object service, bool yieldToParent = false);

        T GetService<T>() where T : class;

        T GetService<T>(string key) where T : class;
    }
}
