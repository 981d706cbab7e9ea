// Stand-in for DevExpress XAF: the business types of the process, which the application registers its types in.
using DevExpress.ExpressApp.DC;

namespace DevExpress.ExpressApp
{
    public static class XafTypesInfo
    {
        private static readonly ITypesInfo instance = new TypesInfo();

        public static ITypesInfo Instance
        {
            get { return instance; }
        }
    }
}
