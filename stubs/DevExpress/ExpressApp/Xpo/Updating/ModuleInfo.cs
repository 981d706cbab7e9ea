// Stand-in for DevExpress XAF: the stored version of one module of the application.
using DevExpress.Xpo;

namespace DevExpress.ExpressApp.Xpo.Updating
{
    /// <summary>
    /// A stored module version record whose four properties read and write XPO stored property
    /// values.
    /// </summary>
    public class ModuleInfo : XPObject
    {
        public ModuleInfo(Session session)
            : base(session)
        {
        }

        public string Name
        {
            get { return GetPropertyValue<string>(nameof(Name)); }
            set { SetPropertyValue(nameof(Name), value); }
        }

        public string Version
        {
            get { return GetPropertyValue<string>(nameof(Version)); }
            set { SetPropertyValue(nameof(Version), value); }
        }

        public string AssemblyFileName
        {
            get { return GetPropertyValue<string>(nameof(AssemblyFileName)); }
            set { SetPropertyValue(nameof(AssemblyFileName), value); }
        }

        public bool IsMain
        {
            get { return GetPropertyValue<bool>(nameof(IsMain)); }
            set { SetPropertyValue(nameof(IsMain), value); }
        }
    }
}
