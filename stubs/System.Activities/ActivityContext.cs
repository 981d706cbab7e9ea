// Stand-in for Windows Workflow (System.Activities): the context an activity runs in, with its arguments' and variables' values.
namespace System.Activities
{
    public class ActivityContext
    {
        internal ActivityContext(ActivityInstance instance)
        {
            Instance = instance;
        }

        internal ActivityInstance Instance { get; private set; }

        public Guid WorkflowInstanceId
        {
            get { return Instance.Executor.InstanceId; }
        }

        public T GetValue<T>(InArgument<T> argument)
        {
            return argument.Get(this);
        }

        public void SetValue<T>(OutArgument<T> argument, T value)
        {
            argument.Set(this, value);
        }
    }

    public sealed class CodeActivityContext : ActivityContext
    {
        internal CodeActivityContext(ActivityInstance instance) : base(instance)
        {
        }
    }

    public delegate void CompletionCallback(NativeActivityContext context, ActivityInstance completedInstance);

    public delegate void CompletionCallback<TResult>(NativeActivityContext context, ActivityInstance completedInstance, TResult result);

    public delegate void BookmarkCallback(NativeActivityContext context, Bookmark bookmark, object value);

    /// <summary>
    /// A point where an activity waits until it is resumed
    /// </summary>
    public class Bookmark
    {
        internal Bookmark(ActivityInstance owner, BookmarkCallback callback)
        {
            Owner = owner;
            Callback = callback;
        }

        internal ActivityInstance Owner { get; private set; }

        internal BookmarkCallback Callback { get; private set; }

        internal object State { get; set; }
    }

    public delegate void FaultCallback(NativeActivityFaultContext faultContext, Exception propagatedException, ActivityInstance propagatedFrom);

    public class NativeActivityContext : ActivityContext
    {
        internal NativeActivityContext(ActivityInstance instance) : base(instance)
        {
        }

        /// <summary>
        /// The execution properties of this activity, which its children also find
        /// </summary>
        public ExecutionProperties Properties
        {
            get { return new ExecutionProperties(Instance); }
        }

        public Bookmark CreateBookmark(BookmarkCallback callback)
        {
            return Instance.Executor.CreateBookmark(Instance, callback);
        }

        public ActivityInstance ScheduleActivity(Activity activity, CompletionCallback onCompleted = null, FaultCallback onFaulted = null)
        {
            return Instance.Executor.Schedule(activity, Instance, onCompleted, onFaulted, null);
        }

        public ActivityInstance ScheduleActivity<TResult>(Activity<TResult> activity, CompletionCallback<TResult> onCompleted = null, FaultCallback onFaulted = null)
        {
            CompletionCallback callback = null;
            if (onCompleted != null)
            {
                callback = (context, completed) => onCompleted(context, completed, (TResult)(completed.GetValue(activity.Result) ?? default(TResult)));
            }
            return Instance.Executor.Schedule(activity, Instance, callback, onFaulted, null);
        }

        public ActivityInstance ScheduleAction<T>(ActivityAction<T> activityAction, T argument, CompletionCallback onCompleted = null, FaultCallback onFaulted = null)
        {
            if (activityAction == null || activityAction.Handler == null)
            {
                return null;
            }
            return Instance.Executor.Schedule(activityAction.Handler, Instance, onCompleted, onFaulted, activityAction.Argument == null ? null : new Location(activityAction.Argument, argument));
        }
    }

    public sealed class NativeActivityFaultContext : NativeActivityContext
    {
        internal NativeActivityFaultContext(ActivityInstance instance) : base(instance)
        {
        }

        internal bool Handled { get; private set; }

        public void HandleFault()
        {
            Handled = true;
        }
    }
}
