// Stand-in for DevExpress Snap: a document parameter, shown by fields "SNTEXT Parameters.Name".
namespace DevExpress.Snap.Core.API
{
    public class Parameter
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }
}
