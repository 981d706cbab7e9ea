using System.Collections.Generic;
using System.Collections;

namespace QuabeRa.Proxies
{
    /// <summary>
    /// The class is both a list and its own enumerator; the enumerator members share one list
    /// enumerator, made at the first call and again after Reset.
    /// </summary>
    public abstract class CollectionBase<T> : List<T>, IEnumerator<T>
    {
        private IEnumerator<T> enumerator;

        public T Current
        {
            // Reads the item that the last MoveNext reached.
            get { return Cursor.Current; }
        }

        private IEnumerator<T> Cursor
        {
            get { return enumerator ?? (enumerator = this.GetEnumerator()); }
        }

        #region IEnumerator<T>
       
        public void Dispose()
        {
            Cursor.Dispose();
        }

        public bool MoveNext()
        {
            return Cursor.MoveNext();
        }

        public void Reset()
        {
            enumerator = null;
        }

        object IEnumerator.Current
        {
            get { return Cursor.Current; }
        }
        #endregion
    }
}
