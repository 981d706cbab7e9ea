using System.Collections.Generic;
using System.Collections;

namespace QuabeRa.Proxies
{
    /// <summary>
    /// The class is both a list and its own enumerator; every enumerator member asks the list for a
    /// fresh enumerator, so state never carries from one call to the next.
    /// </summary>
    public abstract class CollectionBase<T> : List<T>, IEnumerator<T>
    {
        public T Current
        {
            // GetEnumerator returns a new enumerator positioned before the first item, so Current
            // reads from that new position rather than any earlier MoveNext.
            get { return this.GetEnumerator().Current; }
        }

        #region IEnumerator<T>
       
        public void Dispose()
        {
            this.GetEnumerator().Dispose();
        }

        public bool MoveNext()
        {
            // A fresh enumerator each call means MoveNext on a non-empty list returns true every
            // time and never advances through the items.
            return this.GetEnumerator().MoveNext();
        }

        public void Reset()
        {
            ((IEnumerator)this.GetEnumerator()).Reset();
        }

        object IEnumerator.Current
        {
            get { return this.GetEnumerator().Current; }
        }
        #endregion
    }
}
