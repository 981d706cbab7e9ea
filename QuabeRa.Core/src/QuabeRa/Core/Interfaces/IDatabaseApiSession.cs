using System;
using System.Collections;

namespace QuabeRa.Core.Interfaces
{
    /// <summary>
    /// The records of one form in one database of its API
    /// </summary>
    public interface IDatabaseApiSession
    {
        IList GetObjects(Type objectType);

        /// <summary>
        /// The record with this id, or null
        /// </summary>
        object GetObjectByKey(Type objectType, string id);

        void CreateObject(IApiObject record);

        void UpdateObject(IApiObject record);

        void DeleteObject(IApiObject record);
    }
}
