// Stand-in for Windows Workflow (System.Activities): a workflow read from XAML, with its arguments and body.
using System.Collections.ObjectModel;

namespace System.Activities
{
    /// <summary>
    /// A workflow read from XAML: its arguments (Properties) and its body (Implementation). An
    /// argument that is not among the instance's inputs (which the root declares by name) is
    /// declared here, with its value, for the body's expressions.
    /// </summary>
    public sealed class DynamicActivity : Activity
    {
        private Activity body;

        public DynamicActivity()
        {
            Properties = new KeyedCollection();
        }

        public string Name { get; set; }

        public KeyedCollection Properties { get; private set; }

        public Func<Activity> Implementation { get; set; }

        internal override void InternalExecute(ActivityInstance instance)
        {
            foreach (DynamicActivityProperty property in Properties)
            {
                if (!instance.Executor.Inputs.ContainsKey(property.Name))
                {
                    InArgument argument = property.Value as InArgument;
                    instance.Declare(property.Name, argument == null ? null : argument.Evaluate(instance.Parent ?? instance));
                }
            }
            if (body == null && Implementation != null)
            {
                body = Implementation();
            }
            if (body != null)
            {
                instance.Executor.Schedule(body, instance, null, null, null);
            }
        }

        public sealed class KeyedCollection : KeyedCollection<string, DynamicActivityProperty>
        {
            protected override string GetKeyForItem(DynamicActivityProperty item)
            {
                return item.Name;
            }
        }
    }

    public class DynamicActivityProperty
    {
        public string Name { get; set; }

        public Type Type { get; set; }

        public object Value { get; set; }
    }
}
