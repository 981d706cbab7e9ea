// Stand-in for DevExpress RichEdit: the options of a document server that the code sets (mail merge).
namespace DevExpress.XtraRichEdit
{
    public class RichEditDocumentServerOptions
    {
        public RichEditDocumentServerOptions()
        {
            MailMerge = new RichEditMailMergeOptions();
        }

        public RichEditMailMergeOptions MailMerge { get; private set; }
    }
}
