using DevExpress.ExpressApp;
using QuabeRa.Data;

namespace QuabeRa.Core.Controllers
{
    /// <summary>
    /// The base of the product's controllers: each works in an object space of its own on the
    /// default data file
    /// </summary>
    public class ControllerBase
    {
        public ControllerBase()
        {
            ObjectSpace = DefaultConnectionManager.Instance.GetObjectSpace();
        }

        public IObjectSpace ObjectSpace { get; private set; }

        /// <summary>
        /// A new controller of documents
        /// </summary>
        public static ControllerBase NewController()
        {
            return new DocumentBaseController();
        }
    }
}
