// Stand-in for Windows Workflow (System.Activities): native and code activities with their metadata.
using System.Collections.Generic;

namespace System.Activities
{
    public abstract class NativeActivity : Activity
    {
        protected virtual void CacheMetadata(NativeActivityMetadata metadata)
        {
        }

        protected abstract void Execute(NativeActivityContext context);

        internal override void OnCacheMetadata(ActivityInstance instance)
        {
            CacheMetadata(new NativeActivityMetadata(ImplementationVariables));
        }

        internal override void InternalExecute(ActivityInstance instance)
        {
            instance.Declare(ImplementationVariables);
            Execute(new NativeActivityContext(instance));
        }
    }

    public abstract class NativeActivity<TResult> : Activity<TResult>
    {
        protected virtual void CacheMetadata(NativeActivityMetadata metadata)
        {
        }

        protected abstract void Execute(NativeActivityContext context);

        internal override void OnCacheMetadata(ActivityInstance instance)
        {
            CacheMetadata(new NativeActivityMetadata(ImplementationVariables));
        }

        internal override void InternalExecute(ActivityInstance instance)
        {
            instance.Declare(ImplementationVariables);
            Execute(new NativeActivityContext(instance));
        }
    }

    public struct NativeActivityMetadata
    {
        private readonly List<Variable> implementationVariables;

        internal NativeActivityMetadata(List<Variable> implementationVariables)
        {
            this.implementationVariables = implementationVariables;
        }

        public void AddImplementationVariable(Variable variable)
        {
            if (!implementationVariables.Contains(variable))
            {
                implementationVariables.Add(variable);
            }
        }

        /// <summary>
        /// AddVariable here makes an implementation variable; in System.Activities it declares a
        /// public variable, which child activities can see.
        /// </summary>
        public void AddVariable(Variable variable)
        {
            AddImplementationVariable(variable);
        }

        /// <summary>
        /// AddChild and AddDelegate do nothing in this stub, so nothing is registered; the library
        /// registers them as the activity's children.
        /// </summary>
        public void AddChild(Activity child)
        {
        }

        public void AddDelegate(ActivityDelegate activityDelegate)
        {
        }
    }

    public abstract class CodeActivity : Activity
    {
        protected abstract void Execute(CodeActivityContext context);

        internal override void InternalExecute(ActivityInstance instance)
        {
            Execute(new CodeActivityContext(instance));
        }
    }
}
