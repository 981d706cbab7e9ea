// Stand-in for DevExpress XAF: the modules of an application.
using System.Collections.Generic;

namespace DevExpress.ExpressApp
{
    public class ModuleList : List<ModuleBase>
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
