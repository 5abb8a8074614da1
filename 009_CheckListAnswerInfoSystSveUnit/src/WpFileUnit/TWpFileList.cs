using System.Collections.Generic;

namespace WpFileUnit
{
    /// <summary>The word-processor files of a template archive, in the archive's order; the list owns them.</summary>
    [Borland.Delphi.TUnitName("WpFileUnit")]
    public class TWpFileList
    {
        readonly List<TWpFile> FItems = new List<TWpFile>();

        public int Count
        {
            get { return FItems.Count; }
        }

        public TWpFile get_Items(int Index)
        {
            return FItems[Index];
        }

        public TWpFile this[int Index]
        {
            get { return FItems[Index]; }
        }

        public int Add(TWpFile WpFile)
        {
            FItems.Add(WpFile);
            return FItems.Count - 1;
        }

        /// <summary>The file whose template guid is Guid (case ignored); nil when none is.</summary>
        public TWpFile FindGuid(string Guid)
        {
            foreach (TWpFile F in FItems)
                if (string.Equals(F.Guid, Guid, System.StringComparison.OrdinalIgnoreCase))
                    return F;
            return null;
        }

        public void Clear()
        {
            FItems.Clear();
        }

        public void Free()
        {
            Clear();
        }
    }
}
