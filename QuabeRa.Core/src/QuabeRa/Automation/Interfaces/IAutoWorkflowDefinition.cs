namespace QuabeRa.Automation.Interfaces
{
    /// <summary>
    /// A workflow definition of the platform's automation
    /// </summary>
    public interface IAutoWorkflowDefinition
    {
        /// <summary>
        /// How many times one request runs the workflow
        /// </summary>
        int MultipleRuns { get; }
    }
}
