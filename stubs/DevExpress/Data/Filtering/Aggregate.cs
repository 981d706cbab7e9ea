// Stand-in for DevExpress XPO: what an AggregateOperand computes over a collection.
namespace DevExpress.Data.Filtering
{
    public enum Aggregate
    {
        Exists,
        Count,
        Sum,
        Min,
        Max,
        Avg
    }
}
