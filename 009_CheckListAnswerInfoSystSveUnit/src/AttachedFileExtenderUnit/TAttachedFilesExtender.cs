using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace AttachedFileExtenderUnit
{
    /// <summary>
    /// The files attached to one form of the navigation tree (TMvUtil.GetAttachedFilesExtender gives a tree item's);
    /// the printouts list them after the form.
    /// </summary>
    [TUnitName("AttachedFileExtenderUnit")]
    public class TAttachedFilesExtender
    {
        static readonly ConditionalWeakTable<MvModelUnit.TMd, TAttachedFilesExtender> FExtenders = new ConditionalWeakTable<MvModelUnit.TMd, TAttachedFilesExtender>();

        readonly List<TAttachedFile> FFiles = new List<TAttachedFile>();

        /// <summary>The extender of the tree item (made on first use).</summary>
        internal static TAttachedFilesExtender GetExtender(MvModelUnit.TMd ItemMd)
        {
            return FExtenders.GetValue(ItemMd, Item => new TAttachedFilesExtender());
        }

        public int Count
        {
            get { return FFiles.Count; }
        }

        public TAttachedFile get_Items(int Index)
        {
            return FFiles[Index];
        }

        /// <summary>Attaches a reference to a file outside the archive (AutoDelete: -1 the file is removed with the entry).</summary>
        public TAttachedFile AddFileReference(string FilePath, string Description, int AutoDelete)
        {
            TAttachedFile File = new TAttachedFile(FilePath, Description, true, false);
            FFiles.Add(File);
            return File;
        }

        public int IndexOf(TAttachedFile File)
        {
            return FFiles.IndexOf(File);
        }

        public void Delete(int Index)
        {
            FFiles.RemoveAt(Index);
        }
    }
}
