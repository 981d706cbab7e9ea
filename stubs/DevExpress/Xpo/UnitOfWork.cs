// Stand-in for DevExpress XPO: a session that is always in a transaction and writes everything on CommitChanges.
namespace DevExpress.Xpo
{
    public class UnitOfWork : Session
    {
        public UnitOfWork(IDataLayer layer)
            : base(layer)
        {
        }

        public override bool InTransaction
        {
            get { return true; }
        }

        /// <summary>Writes every new, changed and deleted object and every link change.</summary>
        public void CommitChanges()
        {
            Flush(null);
        }

        /// <summary>A unit of work is already in its transaction.</summary>
        public override void BeginTransaction()
        {
        }

        public override void CommitTransaction()
        {
            CommitChanges();
        }

        public override void RollbackTransaction()
        {
            DropChanges();
        }
    }
}
