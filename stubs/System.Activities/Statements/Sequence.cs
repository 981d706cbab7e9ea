// Stand-in for Windows Workflow (System.Activities): the Sequence statement.
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Markup;

namespace System.Activities.Statements
{
    /// <summary>
    /// Runs its activities one after another, with its variables in scope
    /// </summary>
    [ContentProperty("Activities")]
    public sealed class Sequence : NativeActivity
    {
        public Collection<Activity> Activities { get; } = new Collection<Activity>();

        public Collection<Variable> Variables { get; } = new Collection<Variable>();

        protected override void Execute(NativeActivityContext context)
        {
            context.Instance.Declare(Variables);
            ScheduleNext(context, 0);
        }

        private void ScheduleNext(NativeActivityContext context, int index)
        {
            if (index < Activities.Count)
            {
                context.ScheduleActivity(Activities[index], (next, completed) => ScheduleNext(next, index + 1));
            }
        }
    }

    /// <summary>
    /// Writes its text as a line to its writer, or to the console
    /// </summary>
    public sealed class WriteLine : CodeActivity
    {
        public InArgument<string> Text { get; set; }

        public InArgument<System.IO.TextWriter> TextWriter { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            System.IO.TextWriter writer = TextWriter == null ? null : TextWriter.Get(context);
            (writer ?? Console.Out).WriteLine(Text == null ? null : Text.Get(context));
        }
    }

    /// <summary>
    /// Waits for its duration; the instance is idle meanwhile
    /// </summary>
    public sealed class Delay : NativeActivity
    {
        public InArgument<TimeSpan> Duration { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            Bookmark bookmark = context.CreateBookmark((resumed, completed, value) => ((Timer)completed.State).Dispose());
            ActivityExecutor executor = context.Instance.Executor;
            bookmark.State = new Timer(state => executor.ResumeBookmark(bookmark, null), null, Duration.Get(context), Timeout.InfiniteTimeSpan);
        }
    }
}
