// Stand-in for DevExpress XPO: the session's locking choice; stored, the file store saves last-write-wins.
namespace DevExpress.Xpo
{
    public enum LockingOption
    {
        None,
        Optimistic
    }
}
