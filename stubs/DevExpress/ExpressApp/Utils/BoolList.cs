// Stand-in for DevExpress XAF: named switches; the result is true while every switch is true.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.ExpressApp.Utils
{
    public class BoolList
    {
        private readonly Dictionary<string, bool> items = new Dictionary<string, bool>();

        public bool this[string key]
        {
            get { bool value; return !items.TryGetValue(key, out value) || value; }
            set { items[key] = value; }
        }

        public bool ResultValue
        {
            get { return items.Values.All(value => value); }
        }

        public static implicit operator bool(BoolList list)
        {
            return list.ResultValue;
        }
    }
}
