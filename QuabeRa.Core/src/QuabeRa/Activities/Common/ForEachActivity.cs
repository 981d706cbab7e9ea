/*
 * Runs a workflow input sequence one element at a time. The Body delegate is scheduled for the
 * current element, and that run's completion callback schedules the next one, so elements never
 * run in parallel within one activity instance.
 */
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;

namespace QuabeRa.Activities.Common
{
    /// <summary>
    /// Runs its body once for each element of Values, one after another. The enumerator is kept
    /// in valueEnumerator, already moved to the element that ScheduleAction is given.
    /// </summary>
    public class ForEachActivity<T> : NativeActivity
    {
        /// <summary>
        /// An implementation variable, so each running instance keeps its own enumerator position
        /// and the body's activities cannot reach it.
        /// </summary>
        protected readonly Variable<IEnumerator<T>> valueEnumerator = new Variable<IEnumerator<T>>();

        public ForEachActivity()
        {
            // The body's activities read the current element through this delegate argument named
            // item.
            Body = new ActivityAction<T> { Argument = new DelegateInArgument<T>("item") };
        }

        [RequiredArgument]
        public InArgument<IEnumerable<T>> Values { get; set; }

        [Browsable(false)]
        public ActivityAction<T> Body { get; set; }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            metadata.AddImplementationVariable(valueEnumerator);
            metadata.AddDelegate(Body);
        }

        protected override void Execute(NativeActivityContext context)
        {
            IEnumerable<T> values = Values.Get(context);
            if (values != null)
            {
                valueEnumerator.Set(context, values.GetEnumerator());
                // Passing null as the completed instance starts the chain; ScheduleNext never
                // reads that parameter. When Values is null nothing is scheduled and the activity
                // completes at once.
                ScheduleNext(context, null);
            }
        }

        protected virtual void ScheduleAction(NativeActivityContext context, T argument)
        {
            context.ScheduleAction(Body, argument, ScheduleNext);
        }

        private void ScheduleNext(NativeActivityContext context, ActivityInstance completed)
        {
            IEnumerator<T> enumerator = valueEnumerator.Get(context);
            // When MoveNext returns false the last body run has finished, so the enumerator is
            // disposed, and with nothing scheduled the activity completes.
            if (enumerator.MoveNext())
            {
                ScheduleAction(context, enumerator.Current);
            }
            else
            {
                enumerator.Dispose();
            }
        }
    }
}
