// Stand-in for Windows Workflow (System.Activities): in and out arguments, constants or expressions bound where the activity runs.
namespace System.Activities
{
    /// <summary>
    /// The value an activity reads or writes: a constant or a "[...]" expression of the workflow
    /// (ExpressionEvaluator's subset), bound where the activity runs
    /// </summary>
    public abstract class Argument
    {
        internal string ExpressionText { get; set; }

        internal object Constant { get; set; }

        public abstract Type ArgumentType { get; }

        /// <summary>
        /// Keeps the value with the activity's run and writes it to the variable or argument the
        /// expression names
        /// </summary>
        public void Set(ActivityContext context, object value)
        {
            context.Instance.ArgumentValues[this] = value;
            if (ExpressionText != null)
            {
                context.Instance.Find(ExpressionText.Trim()).Value = value;
            }
        }
    }

    public abstract class InArgument : Argument
    {
        internal abstract object Evaluate(ActivityInstance scope);
    }

    public sealed class InArgument<T> : InArgument
    {
        public InArgument()
        {
        }

        public InArgument(T constValue)
        {
            Constant = constValue;
        }

        public InArgument(Variable variable)
        {
            ExpressionText = variable.Name;
        }

        public override Type ArgumentType
        {
            get { return typeof(T); }
        }

        public static implicit operator InArgument<T>(T constValue)
        {
            return new InArgument<T>(constValue);
        }

        public static implicit operator InArgument<T>(Variable variable)
        {
            return new InArgument<T>(variable);
        }

        internal override object Evaluate(ActivityInstance scope)
        {
            return ExpressionText == null ? Constant : ExpressionEvaluator.Evaluate<T>(ExpressionText, scope);
        }

        /// <summary>
        /// The value for the activity that runs in this context, evaluated in its scope
        /// </summary>
        public T Get(ActivityContext context)
        {
            return (T)(Evaluate(context.Instance) ?? default(T));
        }
    }

    public abstract class OutArgument : Argument
    {
    }

    public sealed class OutArgument<T> : OutArgument
    {
        public OutArgument()
        {
        }

        public OutArgument(Variable variable)
        {
            ExpressionText = variable.Name;
        }

        public override Type ArgumentType
        {
            get { return typeof(T); }
        }

        public static implicit operator OutArgument<T>(Variable variable)
        {
            return new OutArgument<T>(variable);
        }

        public void Set(ActivityContext context, T value)
        {
            base.Set(context, value);
        }

        public T Get(ActivityContext context)
        {
            return (T)(context.Instance.GetValue(this) ?? default(T));
        }
    }
}
