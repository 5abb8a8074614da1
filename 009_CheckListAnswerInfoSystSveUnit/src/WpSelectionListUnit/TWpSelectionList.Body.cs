using System.Collections.Generic;

namespace WpSelectionListUnit
{
    /// <summary>
    /// The word-processor files the user chose to make again from a template archive: AllFiles (every file of the
    /// archive), or the files added (copies the list owns).
    /// </summary>
    public partial class TWpSelectionList
    {
        readonly List<WpFileUnit.TWpFile> FSelections = new List<WpFileUnit.TWpFile>();

        public TWpSelectionList()
        {
        }

        /// <summary>Every file of the archive is chosen (the files added then do not count).</summary>
        public bool AllFiles { get; set; }

        public int Add(WpFileUnit.TWpFile WpFile)
        {
            FSelections.Add(WpFile);
            return FSelections.Count - 1;
        }

        public int Count()
        {
            return FSelections.Count;
        }

        public WpFileUnit.TWpFile get_Selections(int Index)
        {
            return FSelections[Index];
        }

        /// <summary>Whether the file with template guid Guid is to be made: all files are, or it was added.</summary>
        public bool IsSelected(string Guid)
        {
            if (AllFiles)
                return true;
            foreach (WpFileUnit.TWpFile F in FSelections)
                if (string.Equals(F.Guid, Guid, System.StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        public void Free()
        {
            Dispose();
        }
    }
}
