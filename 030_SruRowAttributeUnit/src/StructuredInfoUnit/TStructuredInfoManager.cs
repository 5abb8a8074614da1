using System.Collections.Generic;
using System.IO;
using System.Xml;
using Borland.Delphi;
using Borland.Vcl;

namespace StructuredInfoUnit
{
    /// <summary>
    /// Opens the structured-info models (SIA files) of one storage unit. An archive is a zip file whose entries are models;
    /// a model is read from an entry listed by GetFileNamesInArchive, or else from the file of that name.
    /// </summary>
    [TUnitName("StructuredInfoUnit")]
    public class TStructuredInfoManager
    {
        static readonly List<TStructuredInfoManager> FInstances = new List<TStructuredInfoManager>();

        internal PelviZo.TMEPStorageUnit FStorageUnit;
        /// <summary>The archive each listed entry name was found in.</summary>
        internal readonly Dictionary<string, string> FArchiveOfEntry = new Dictionary<string, string>();

        internal TStructuredInfoManager(PelviZo.TMEPStorageUnit aStorageUnit)
        {
            FStorageUnit = aStorageUnit;
        }

        /// <summary>
        /// The manager of the storage unit, made on first use.
        /// </summary>
        public static TStructuredInfoManager GetInstance(PelviZo.TMEPStorageUnit aStorageUnit)
        {
            lock (FInstances)
            {
                foreach (TStructuredInfoManager Manager in FInstances)
                {
                    if (object.Equals(Manager.FStorageUnit, aStorageUnit))
                        return Manager;
                }
                TStructuredInfoManager Result = new TStructuredInfoManager(aStorageUnit);
                FInstances.Add(Result);
                return Result;
            }
        }

        /// <summary>
        /// Adds the names of the models in the archive (its zip entries) to aFileNames.
        /// </summary>
        public void GetFileNamesInArchive(string aArchiveName, TStringList aFileNames)
        {
            using (Ionic.Zip.ZipFile Zip = Ionic.Zip.ZipFile.Read(aArchiveName))
            {
                foreach (Ionic.Zip.ZipEntry Entry in Zip.Entries)
                {
                    if (Entry.IsDirectory)
                        continue;
                    lock (FArchiveOfEntry)
                        FArchiveOfEntry[Entry.FileName] = aArchiveName;
                    aFileNames.Add(Entry.FileName);
                }
            }
        }

        /// <summary>
        /// Reads the model of the given name (an archive entry listed before, or a file).
        /// </summary>
        public TStructuredInfo GetModel(string aFileName, object aOwner, bool aReadOnly)
        {
            string Archive;
            bool InArchive;
            lock (FArchiveOfEntry)
                InArchive = FArchiveOfEntry.TryGetValue(aFileName, out Archive);
            XmlDocument Doc = new XmlDocument();
            if (InArchive)
            {
                using (Ionic.Zip.ZipFile Zip = Ionic.Zip.ZipFile.Read(Archive))
                using (MemoryStream Stream = new MemoryStream())
                {
                    Zip[aFileName].Extract(Stream);
                    Stream.Position = 0;
                    Doc.Load(Stream);
                }
            }
            else
                Doc.Load(aFileName);
            return new TStructuredInfo(aFileName, Doc.DocumentElement);
        }

        /// <summary>
        /// Closes a model opened by GetModel (nothing is written back: models are read only here).
        /// </summary>
        public void CloseModel(TStructuredInfo aModel, bool aSave)
        {
        }
    }
}
