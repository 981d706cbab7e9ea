// Stand-in for DevExpress serializing: an object that makes (or finds) the items of its serialized collections
// when they are restored.
namespace DevExpress.Utils.Serializing
{
    public interface IXtraSupportDeserializeCollectionItem
    {
        object CreateCollectionItem(string propertyName, XtraItemEventArgs e);

        void SetIndexCollectionItem(string propertyName, XtraSetItemIndexEventArgs e);
    }
}
