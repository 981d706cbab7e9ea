// Stand-in for DevExpress XPO: the criteria functions the evaluator knows.
namespace DevExpress.Data.Filtering
{
    public enum FunctionOperatorType
    {
        Iif,
        IsNull,
        IsNullOrEmpty,
        Contains,
        StartsWith,
        EndsWith,
        Len,
        Upper,
        Lower,
        Trim,
        Concat,
        Substring,
        ToStr,
        Abs,
        Now,
        Today,
        LocalDateTimeNow,
        LocalDateTimeToday,
        UtcNow
    }
}
