// Stand-in for Windows Workflow (System.Activities): the designer attributes and template factory the activities declare.
namespace System.Activities.Presentation
{
    /// <summary>
    /// The type argument the designer gives a generic activity dropped from the toolbox
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DefaultTypeArgumentAttribute : Attribute
    {
        public DefaultTypeArgumentAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
    }

    /// <summary>
    /// How the designer shows an activity
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityDesignerOptionsAttribute : Attribute
    {
        public bool AllowDrillIn { get; set; }
    }

    /// <summary>
    /// Makes the activity a toolbox item drops into a workflow
    /// </summary>
    public interface IActivityTemplateFactory
    {
        Activity Create(System.Windows.DependencyObject target);
    }
}
