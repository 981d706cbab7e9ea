// Stand-in for DevExpress XPO: one object's row in the file store (member texts by stored name).
using System.Collections.Generic;

namespace DevExpress.Xpo.DB
{
    internal class StoredRow
    {
        public StoredRow(string className, string key)
        {
            ClassName = className;
            Key = key;
            Values = new Dictionary<string, string>();
        }

        public string ClassName { get; private set; }

        public string Key { get; private set; }

        /// <summary>Set by deferred deletion: the row stays in the file and queries skip it.</summary>
        public bool Deleted { get; set; }

        public Dictionary<string, string> Values { get; private set; }
    }
}
