/*
 * Lists nine document format names, from Doc to WordML.
 */
namespace QuabeRa.Activities.Document
{
    public enum DocumentFormatEnum
    {
        Doc,
        ePub,
        Html,
        Mht,
        OpenDocument,
        OpenXml,
        PlainText,
        Rtf,
        WordML
    }
}
