// Stand-in for DevExpress XPO: what sessions work through: the data store and its connection.
using System;
using System.Data;
using DevExpress.Xpo.DB;

namespace DevExpress.Xpo
{
    public interface IDataLayer : IDisposable
    {
        IDataStore ConnectionProvider { get; }

        IDbConnection Connection { get; }

        AutoCreateOption AutoCreateOption { get; }
    }
}
