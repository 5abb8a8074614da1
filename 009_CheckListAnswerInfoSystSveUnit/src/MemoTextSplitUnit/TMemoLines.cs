/*
 * Holds a memo text that has already been split into lines, each wrapped in a TMemoLine. Only the
 * constructor fills the list. Lines are read by index through get_Items, the indexer or the
 * read-only Items view. Free calls Dispose, which has nothing to release.
 */
using System.Collections.Generic;
using Borland.Delphi;

namespace MemoTextSplitUnit
{
    /// <summary>A memo text split into lines that each fit a width (TAuditPrintout.LongTextSplit makes it).</summary>
    [TUnitName("MemoTextSplitUnit")]
    public class TMemoLines : System.IDisposable
    {
        readonly List<TMemoLine> FLines = new List<TMemoLine>();

        public TMemoLines(IEnumerable<string> Lines)
        {
            foreach (string Line in Lines)
                FLines.Add(new TMemoLine(Line));
        }

        /// <summary>No lines.</summary>
        public TMemoLines()
        {
        }

        /// <summary>Whether no line holds text.</summary>
        public bool IsEmpty()
        {
            // An empty list also counts as empty, because TrueForAll is true when there are no
            // elements; null and "" texts both count as no text.
            return FLines.TrueForAll(Line => string.IsNullOrEmpty(Line.JustGetText()));
        }

        public int Count
        {
            get { return FLines.Count; }
        }

        public TMemoLine get_Items(int Index)
        {
            return FLines[Index];
        }

        public TMemoLine this[int Index]
        {
            get { return FLines[Index]; }
        }

        /// <summary>The lines, indexed (Items[I]).</summary>
        public System.Collections.Generic.IList<TMemoLine> Items
        {
            // AsReadOnly wraps the list, so callers can read lines through Items but cannot add or
            // remove them.
            get { return FLines.AsReadOnly(); }
        }

        public void Free()
        {
            Dispose();
        }

        public void Dispose()
        {
        }
    }
}
