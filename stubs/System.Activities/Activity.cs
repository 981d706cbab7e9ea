// Stand-in for Windows Workflow (System.Activities), which Mono does not have: the activity model
// the parts use, run by ActivityExecutor in this process.
namespace System.Activities
{
    public abstract class Activity
    {
        private bool metadataCached;

        internal readonly System.Collections.Generic.List<Variable> ImplementationVariables = new System.Collections.Generic.List<Variable>();

        protected Activity()
        {
            DisplayName = GetType().IsGenericType ? GetType().Name.Split('`')[0] : GetType().Name;
        }

        public string DisplayName { get; set; }

        /// <summary>
        /// Before the first run, an argument property left null gets an argument with no value, and
        /// the activity declares what it needs
        /// </summary>
        internal void EnsureMetadata(ActivityInstance instance)
        {
            if (!metadataCached)
            {
                metadataCached = true;
                foreach (System.Reflection.PropertyInfo property in GetType().GetProperties())
                {
                    if (typeof(Argument).IsAssignableFrom(property.PropertyType) && !property.PropertyType.IsAbstract && property.CanWrite && property.GetValue(this, null) == null)
                    {
                        property.SetValue(this, Activator.CreateInstance(property.PropertyType), null);
                    }
                }
                OnCacheMetadata(instance);
            }
        }

        internal virtual void OnCacheMetadata(ActivityInstance instance)
        {
        }

        internal abstract void InternalExecute(ActivityInstance instance);

        public override string ToString()
        {
            return DisplayName;
        }
    }

    public abstract class ActivityWithResult : Activity
    {
        internal abstract OutArgument ResultArgument { get; }
    }

    public abstract class Activity<TResult> : ActivityWithResult
    {
        public OutArgument<TResult> Result { get; set; } = new OutArgument<TResult>();

        internal override OutArgument ResultArgument
        {
            get { return Result; }
        }
    }
}
