// Stand-in for DevExpress RichEdit: the fields of a document.
namespace DevExpress.XtraRichEdit.API.Native
{
    public class FieldCollection
    {
        private readonly Document document;

        internal FieldCollection(Document document)
        {
            this.document = document;
        }

        /// <summary>Gives each field that shows a value (a parameter, a data source) its result now.</summary>
        public void Update()
        {
            document.Content = document.Evaluate(null, null, true);
        }
    }
}
