namespace QuabeRa.Core.Interfaces
{
    /// <summary>
    /// An application that shows a wait form while it works
    /// </summary>
    public interface ISplashScreen
    {
        void ShowDefaultWaitForm(string caption, string description);

        void StopDefaultWaitForm();
    }
}
