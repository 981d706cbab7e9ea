namespace QuabeRa.Xaf.ModuleBase.Interfaces
{
    /// <summary>
    /// A window that animates the change from one module to another
    /// </summary>
    public interface ISupportTransitions
    {
        void StartTransition();

        void EndTransition();
    }
}
