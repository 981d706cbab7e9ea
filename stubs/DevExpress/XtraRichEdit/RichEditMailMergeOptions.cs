// Stand-in for DevExpress RichEdit: the mail merge options: the records the merge fields are filled from.
namespace DevExpress.XtraRichEdit
{
    public class RichEditMailMergeOptions
    {
        /// <summary>A list of records: the merge makes one copy of the document for each.</summary>
        public object DataSource { get; set; }
    }
}
