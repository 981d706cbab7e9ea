// Stand-in for Chilkat: an ordered list of strings handed between the other replacement types.
using System.Collections.Generic;

namespace Chilkat
{
    public class StringArray : ComponentBase
    {
        internal readonly List<string> Items = new List<string>();

        public int Count
        {
            get { return Items.Count; }
        }

        public bool Append(string value)
        {
            Items.Add(value);
            return true;
        }

        public string GetString(int index)
        {
            return index >= 0 && index < Items.Count ? Items[index] : null;
        }
    }
}
