// Stand-in for Windows Workflow (System.Activities): runs one workflow instance's activities in this process.
using System.Activities.Tracking;
using System.Collections.Generic;
using System.Threading;

namespace System.Activities
{
    /// <summary>
    /// Runs one workflow instance: a queue of work items, each an activity to execute or a
    /// callback of a parent whose child has ended or whose bookmark is resumed; with no work and
    /// open bookmarks the instance is idle. A fault goes up to the nearest fault callback
    /// that handles it, else it ends the instance.
    /// </summary>
    internal sealed class ActivityExecutor
    {
        private readonly Queue<KeyValuePair<ActivityInstance, Action>> work = new Queue<KeyValuePair<ActivityInstance, Action>>();
        private readonly object sync = new object();
        private int instanceCount;
        private long recordNumber;
        private bool suspended;
        private readonly HashSet<Bookmark> openBookmarks = new HashSet<Bookmark>();
        private string stopState;
        private Exception stopException;

        internal ActivityExecutor(Guid instanceId, IDictionary<string, object> inputs, WorkflowInstanceExtensionManager extensions)
        {
            InstanceId = instanceId;
            Inputs = inputs ?? new Dictionary<string, object>();
            Extensions = extensions;
        }

        internal Guid InstanceId { get; private set; }

        internal IDictionary<string, object> Inputs { get; private set; }

        internal WorkflowInstanceExtensionManager Extensions { get; private set; }

        internal ActivityInstance Root { get; private set; }

        internal Exception FaultException { get; private set; }

        internal ActivityInstance Schedule(Activity activity, ActivityInstance parent, CompletionCallback onCompleted, FaultCallback onFaulted, Location argument)
        {
            ActivityInstance instance = new ActivityInstance(this, activity, parent, (++instanceCount).ToString());
            instance.OnCompleted = onCompleted;
            instance.OnFaulted = onFaulted;
            if (argument != null)
            {
                instance.Declare(argument);
            }
            if (parent != null)
            {
                parent.PendingChildren++;
            }
            Enqueue(instance, () => Execute(instance));
            return instance;
        }

        internal Bookmark CreateBookmark(ActivityInstance owner, BookmarkCallback callback)
        {
            Bookmark bookmark = new Bookmark(owner, callback);
            owner.PendingChildren++;
            lock (sync)
            {
                openBookmarks.Add(bookmark);
            }
            return bookmark;
        }

        /// <summary>
        /// Runs the callback of a bookmark its owner waits on, from any thread
        /// </summary>
        internal void ResumeBookmark(Bookmark bookmark, object value)
        {
            Enqueue(bookmark.Owner, () =>
            {
                lock (sync)
                {
                    openBookmarks.Remove(bookmark);
                }
                bookmark.Owner.PendingChildren--;
                bookmark.Callback(new NativeActivityContext(bookmark.Owner), bookmark, value);
                TryComplete(bookmark.Owner);
            });
        }

        private void Enqueue(ActivityInstance owner, Action action)
        {
            lock (sync)
            {
                work.Enqueue(new KeyValuePair<ActivityInstance, Action>(owner, action));
                Monitor.PulseAll(sync);
            }
        }

        /// <summary>
        /// Runs the instance to its end and says how it ended: Completed, Terminated, Canceled or
        /// UnhandledException
        /// </summary>
        internal string Run(Activity root)
        {
            TrackInstance("Started");
            Root = Schedule(root, null, null, null, null);
            foreach (KeyValuePair<string, object> input in Inputs)
            {
                Root.Declare(input.Key, input.Value);
            }
            while (true)
            {
                KeyValuePair<ActivityInstance, Action> item;
                lock (sync)
                {
                    bool idle = false;
                    while (stopState == null && (suspended || (work.Count == 0 && openBookmarks.Count > 0)))
                    {
                        if (!suspended && !idle)
                        {
                            idle = true;
                            TrackInstance("Idle");
                        }
                        Monitor.Wait(sync);
                    }
                    if (stopState != null || work.Count == 0)
                    {
                        break;
                    }
                    item = work.Dequeue();
                }
                try
                {
                    item.Value();
                }
                catch (Exception e)
                {
                    Fault(item.Key, e);
                }
            }
            if (stopState != null)
            {
                FaultException = stopException;
                TrackInstance(stopState);
                return stopState;
            }
            if (FaultException != null)
            {
                TrackInstance("UnhandledException");
                TrackInstance("Terminated");
                return "UnhandledException";
            }
            TrackInstance("Completed");
            return "Completed";
        }

        internal void Stop(string state, Exception reason)
        {
            lock (sync)
            {
                stopState = stopState ?? state;
                stopException = reason;
                Monitor.PulseAll(sync);
            }
        }

        internal void Suspend(bool suspend)
        {
            lock (sync)
            {
                suspended = suspend;
                Monitor.PulseAll(sync);
            }
            TrackInstance(suspend ? "Suspended" : "Unsuspended");
        }

        private void Execute(ActivityInstance instance)
        {
            for (ActivityInstance scope = instance.Parent; scope != null; scope = scope.Parent)
            {
                if (scope.IsCompleted)
                {
                    instance.State = ActivityInstanceState.Canceled;
                    return;
                }
            }
            TrackActivity(instance, "Executing");
            instance.Activity.EnsureMetadata(instance);
            instance.Activity.InternalExecute(instance);
            instance.Executed = true;
            TryComplete(instance);
        }

        private void TryComplete(ActivityInstance instance)
        {
            if (!instance.Executed || instance.PendingChildren > 0 || instance.IsCompleted)
            {
                return;
            }
            instance.State = ActivityInstanceState.Closed;
            TrackActivity(instance, "Closed");
            ActivityInstance parent = instance.Parent;
            if (parent == null)
            {
                return;
            }
            parent.PendingChildren--;
            if (instance.OnCompleted == null)
            {
                TryComplete(parent);
                return;
            }
            Enqueue(parent, () =>
            {
                instance.OnCompleted(new NativeActivityContext(parent), instance);
                TryComplete(parent);
            });
        }

        private void Fault(ActivityInstance instance, Exception exception)
        {
            ActivityInstance source = instance;
            while (true)
            {
                instance.State = ActivityInstanceState.Faulted;
                TrackActivity(instance, "Faulted");
                ActivityInstance parent = instance.Parent;
                if (parent == null)
                {
                    FaultException = exception;
                    return;
                }
                if (instance.OnFaulted != null)
                {
                    NativeActivityFaultContext context = new NativeActivityFaultContext(parent);
                    try
                    {
                        instance.OnFaulted(context, exception, source);
                    }
                    catch (Exception e)
                    {
                        exception = e;
                    }
                    if (context.Handled)
                    {
                        parent.PendingChildren--;
                        TryComplete(parent);
                        return;
                    }
                }
                instance = parent;
            }
        }

        private void TrackInstance(string state)
        {
            Track(new WorkflowInstanceRecord(InstanceId, ++recordNumber, Root == null ? null : Root.Activity.DisplayName, state));
        }

        private void TrackActivity(ActivityInstance instance, string state)
        {
            Track(new ActivityStateRecord(InstanceId, ++recordNumber, new ActivityInfo(instance), state));
        }

        private void Track(TrackingRecord record)
        {
            foreach (TrackingParticipant participant in Extensions.GetExtensions<TrackingParticipant>())
            {
                participant.Track(record, TimeSpan.FromSeconds(30));
            }
        }
    }
}
