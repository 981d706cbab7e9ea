// Stand-in for Windows Workflow (System.Activities): one run of an activity, its values and execution properties.
using System.Collections.Generic;

namespace System.Activities
{
    public enum ActivityInstanceState
    {
        Executing,
        Closed,
        Canceled,
        Faulted
    }

    /// <summary>
    /// One run of an activity: its place in the tree, the values it declares and its execution
    /// properties
    /// </summary>
    public sealed class ActivityInstance
    {
        private readonly Dictionary<object, Location> locations = new Dictionary<object, Location>();
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>();
        internal readonly Dictionary<Argument, object> ArgumentValues = new Dictionary<Argument, object>();

        internal ActivityInstance(ActivityExecutor executor, Activity activity, ActivityInstance parent, string id)
        {
            Executor = executor;
            Activity = activity;
            Parent = parent;
            Id = id;
        }

        public Activity Activity { get; private set; }

        public string Id { get; private set; }

        public ActivityInstanceState State { get; internal set; }

        public bool IsCompleted
        {
            get { return State != ActivityInstanceState.Executing; }
        }

        internal ActivityExecutor Executor { get; private set; }

        internal ActivityInstance Parent { get; private set; }

        internal CompletionCallback OnCompleted;

        internal FaultCallback OnFaulted;

        internal int PendingChildren;

        internal bool Executed;

        internal void Declare(object key, object value)
        {
            Location location = new Location(key, value);
            locations[key] = location;
            if (key is Variable && ((Variable)key).Name != null)
            {
                locations[((Variable)key).Name] = location;
            }
            if (key is DelegateArgument && ((DelegateArgument)key).Name != null)
            {
                locations[((DelegateArgument)key).Name] = location;
            }
        }

        /// <summary>
        /// Declares the variables with their default values
        /// </summary>
        internal void Declare(IEnumerable<Variable> variables)
        {
            foreach (Variable variable in variables)
            {
                Declare(variable, variable.GetDefault(this));
            }
        }

        internal void Declare(Location location)
        {
            Declare(location.Key, location.Value);
        }

        /// <summary>
        /// The nearest declaration of a variable, delegate argument or name, from this instance up
        /// to the root
        /// </summary>
        internal Location Find(object key)
        {
            for (ActivityInstance scope = this; scope != null; scope = scope.Parent)
            {
                Location location;
                if (scope.locations.TryGetValue(key, out location))
                {
                    return location;
                }
            }
            throw new InvalidOperationException(string.Format("'{0}' is not declared in the scope of {1}.", key is Variable ? ((Variable)key).Name : key, Activity.DisplayName));
        }

        internal object GetValue(Argument argument)
        {
            object value;
            return ArgumentValues.TryGetValue(argument, out value) ? value : null;
        }
    }

    /// <summary>
    /// Location here is a concrete holder of a key and an untyped Value; in System.Activities it is
    /// abstract, with a LocationType and typed Location&lt;T&gt; subclasses.
    /// </summary>
    public class Location
    {
        internal Location(object key, object value)
        {
            Key = key;
            Value = value;
        }

        internal object Key { get; private set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// The execution properties seen from one activity: its own and those of its parents
    /// </summary>
    public sealed class ExecutionProperties
    {
        private readonly ActivityInstance instance;

        internal ExecutionProperties(ActivityInstance instance)
        {
            this.instance = instance;
        }

        /// <summary>
        /// Add here only stores the property, throwing on a duplicate name. The library also calls
        /// Register on a property that implements IPropertyRegistrationCallback, and Remove calls
        /// Unregister.
        /// </summary>
        public void Add(string name, object property)
        {
            instance.Properties.Add(name, property);
        }

        public object Find(string name)
        {
            for (ActivityInstance scope = instance; scope != null; scope = scope.Parent)
            {
                object property;
                if (scope.Properties.TryGetValue(name, out property))
                {
                    return property;
                }
            }
            return null;
        }

        public bool Remove(string name)
        {
            return instance.Properties.Remove(name);
        }
    }
}
