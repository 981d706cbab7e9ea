using System;

namespace QuabeRa.Core.Interfaces
{
    /// <summary>
    /// A data source of a Snap report: the name its fields use and the class of its records
    /// </summary>
    public interface ISnapReportDatasource
    {
        string Name { get; }

        Type DataType { get; }
    }
}
