// Stand-in for Windows Workflow (System.Activities): a workflow's variables.
namespace System.Activities
{
    public abstract class Variable
    {
        public string Name { get; set; }

        public abstract Type Type { get; }

        internal string DefaultExpression { get; set; }

        internal abstract object GetDefault(ActivityInstance scope);
    }

    public sealed class Variable<T> : Variable
    {
        public Variable()
        {
        }

        public Variable(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Default is a plain value of T in this stub, whereas in System.Activities it is an
        /// Activity&lt;T&gt;; a bracketed default read from XAML goes to DefaultExpression instead.
        /// </summary>
        public T Default { get; set; }

        public override Type Type
        {
            get { return typeof(T); }
        }

        internal override object GetDefault(ActivityInstance scope)
        {
            return DefaultExpression == null ? Default : ExpressionEvaluator.Evaluate<T>(DefaultExpression, scope);
        }

        public T Get(ActivityContext context)
        {
            return (T)(context.Instance.Find(this).Value ?? default(T));
        }

        public void Set(ActivityContext context, T value)
        {
            context.Instance.Find(this).Value = value;
        }
    }

    public abstract class DelegateArgument
    {
        public string Name { get; set; }
    }

    public sealed class DelegateInArgument<T> : DelegateArgument
    {
        public DelegateInArgument()
        {
        }

        public DelegateInArgument(string name)
        {
            Name = name;
        }

        public T Get(ActivityContext context)
        {
            return (T)(context.Instance.Find(this).Value ?? default(T));
        }
    }

    [System.Windows.Markup.ContentProperty("Handler")]
    public abstract class ActivityDelegate
    {
        public Activity Handler { get; set; }
    }

    public sealed class ActivityAction<T> : ActivityDelegate
    {
        public DelegateInArgument<T> Argument { get; set; }
    }
}
