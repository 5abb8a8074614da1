// Stand-in for TX Text Control's PageCollection: the document's pages.
using System;
using System.Collections;
using System.Collections.Generic;

namespace TXTextControl
{
    public class PageCollection : ItemList<Page>
    {
        private readonly int FCurrent;

        internal PageCollection(IEnumerable<Page> Pages, int Current)
        {
            Items.AddRange(Pages);
            FCurrent = Current;
        }

        /// <summary>The page of the input position.</summary>
        public Page GetItem() { return this[FCurrent]; }
    }
}
