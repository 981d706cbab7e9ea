// Stand-in for DevExpress RichEdit: the formats a document is loaded and saved in.
namespace DevExpress.XtraRichEdit
{
    /// <summary>
    /// This stand-in reads and writes PlainText, Rtf and Html; Undefined with a file name takes the
    /// format from the file's extension.
    /// </summary>
    public enum DocumentFormat
    {
        Undefined,
        PlainText,
        Rtf,
        Html,
        Mht,
        OpenXml,
        WordML,
        OpenDocument,
        ePub,
        Doc
    }
}
