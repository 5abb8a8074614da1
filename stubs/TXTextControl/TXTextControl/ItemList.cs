// Stand-in for TX Text Control's ItemList: (no TX type of that name) the 1-based item list the collections of this stand-in share.
using System;
using System.Collections;
using System.Collections.Generic;

namespace TXTextControl
{
    public class ItemList<T> : IEnumerable<T>, IEnumerable
    {
        internal readonly List<T> Items = new List<T>();

        /// <summary>Number of items.</summary>
        public int Count { get { return Items.Count; } }

        /// <summary>Items are counted from 1, as in the text control's collections.</summary>
        public T this[int Number] { get { return Items[Number - 1]; } }

        public IEnumerator<T> GetEnumerator() { return Items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
    }
}
