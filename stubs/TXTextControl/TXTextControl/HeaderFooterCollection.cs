// Stand-in for TX Text Control's HeaderFooterCollection: a section's headers and footers (or, for the text control, those of every section).
using System;
using System.Collections;
using System.Collections.Generic;

namespace TXTextControl
{
    public class HeaderFooterCollection : IEnumerable<HeaderFooter>, IEnumerable
    {
        private readonly List<HeaderFooter> FItems = new List<HeaderFooter>();
        private readonly IEnumerable<Section> FSections;

        internal HeaderFooterCollection()
        {
        }

        /// <summary>The document-wide collection: it acts on every section's headers and footers.</summary>
        internal HeaderFooterCollection(IEnumerable<Section> Sections)
        {
            FSections = Sections;
        }

        /// <summary>The header or footer of this type, or null when the section has none.</summary>
        public HeaderFooter GetItem(HeaderFooterType Type)
        {
            foreach (HeaderFooter H in this)
                if (H.Type == Type)
                    return H;
            return null;
        }

        public bool Add(HeaderFooterType Type)
        {
            if (FSections != null || GetItem(Type) != null)
                return false;
            FItems.Add(new HeaderFooter(Type));
            return true;
        }

        /// <summary>Removes every header and footer whose type is among the given flags.</summary>
        public void Remove(HeaderFooterType Type)
        {
            if (FSections != null)
            {
                foreach (Section S in FSections)
                    S.HeadersAndFooters.Remove(Type);
                return;
            }
            FItems.RemoveAll(H => (H.Type & Type) != 0);
        }

        public IEnumerator<HeaderFooter> GetEnumerator()
        {
            if (FSections == null)
                return FItems.GetEnumerator();
            List<HeaderFooter> All = new List<HeaderFooter>();
            foreach (Section S in FSections)
                All.AddRange(S.HeadersAndFooters);
            return All.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
