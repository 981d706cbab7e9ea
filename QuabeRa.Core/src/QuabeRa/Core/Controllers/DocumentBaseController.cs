using QuabeRa.Core.BusinessObjects;

namespace QuabeRa.Core.Controllers
{
    /// <summary>
    /// The controller of documents
    /// </summary>
    public class DocumentBaseController : ControllerBase
    {
        /// <summary>
        /// A new, empty document in the controller's object space
        /// </summary>
        public DocumentObject DocumentTemplate
        {
            get { return ObjectSpace.CreateObject<DocumentObject>(); }
        }
    }
}
