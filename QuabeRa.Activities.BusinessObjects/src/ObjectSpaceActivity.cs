/*
 * Provides two abstract bases, one with a result of type T and one without, for activities that
 * need the host's object space. Both look up the same execution property, "AutomationObjectSpace".
 * So the host must register an IObjectSpace under that name before these activities run.
 */
using System.Activities;
using System.Activities.Presentation;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Utils;
using QuabeRa.Core.Interfaces;

namespace QuabeRa.Activities.BusinessObjects
{
    public abstract class ObjectSpaceActivity<T> : NativeActivity<T> where T : class
    {
        protected IObjectSpace GetObjectSpace(NativeActivityContext context)
        {
            // The property is found by name. A value that is not an IObjectSpace throws
            // InvalidCastException at the cast.
            var os = (IObjectSpace) context.Properties.Find("AutomationObjectSpace");
            // When no object space was registered, this check throws and names IObjectSpace. It
            // fails here, before any use of os.
            Guard.ArgumentNotNull(os, "IObjectSpace");
            return os;
        }
    }

    /// <summary>
    /// This is the variant without a result, used by activities such as Commit All Changes that
    /// return nothing.
    /// </summary>
    public abstract class ObjectSpaceActivity : NativeActivity
    {
        protected IObjectSpace GetObjectSpace(NativeActivityContext context)
        {
            var os = (IObjectSpace)context.Properties.Find("AutomationObjectSpace");
            Guard.ArgumentNotNull(os, "IObjectSpace");
            return os;
        }
    }
}
