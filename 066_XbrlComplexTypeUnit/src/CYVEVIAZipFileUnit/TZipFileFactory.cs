/*
 * Puts DotNetZip's ZipFile behind IZipFile; GetZipFile hands out either an unopened TZipFile or
 * one already opened read-only. Open must run before any other member, since it sets FZip, which
 * all the others use. Zip and Delete mark the archive as changed, and Close writes it back only
 * when it was changed and not opened read-only. Password is read at each extract and add, so it
 * applies only to calls made after it is set.
 */
using System.IO;
using Borland.Delphi;
using Borland.Vcl;
using Ionic.Zip;

namespace CYVEVIAZipFileUnit
{
    /// <summary>
    /// Makes IZipFile objects; the zip work is done by DotNetZip.
    /// </summary>
    [TUnitName("CYVEVIAZipFileUnit")]
    public static class TZipFileFactory
    {
        public static IZipFile GetZipFile()
        {
            // Open must be called on this result before any other member.
            return new TZipFile();
        }

        /// <summary>
        /// An archive already opened, read-only, on aFileName.
        /// </summary>
        public static IZipFile GetZipFile(string aFileName)
        {
            IZipFile Result = new TZipFile();
            Result.Open(aFileName, true);
            return Result;
        }

        internal class TZipFile : IZipFile
        {
            ZipFile FZip;
            string FFileName;
            bool FReadOnly;
            /// <summary>
            /// Set by Zip and Delete; Close saves the archive only when it is true.
            /// </summary>
            bool FChanged;

            public string Password { get; set; }

            /// <summary>
            /// Opens the archive; a missing file is an error when read-only, else a new archive.
            /// </summary>
            public void Open(string aFileName, bool aReadOnly)
            {
                FFileName = aFileName;
                FReadOnly = aReadOnly;
                FChanged = false;
                // A zero-length file counts as missing: when read-only this is an error, and when
                // writable it starts a new archive.
                if (File.Exists(aFileName) && new FileInfo(aFileName).Length > 0)
                    FZip = ZipFile.Read(aFileName);
                else if (aReadOnly)
                    throw new FileNotFoundException("Zip file not found", aFileName);
                else
                    FZip = new ZipFile();
            }

            public bool EntryExists(string aEntryName)
            {
                return FZip.ContainsEntry(aEntryName);
            }

            /// <summary>
            /// Writes the entry's content into aStream at its position; the stream is left at its end.
            /// </summary>
            public void UnZip(TStream aStream, string aEntryName)
            {
                ZipEntry Entry = FZip[aEntryName];
                if (Entry == null)
                    throw new FileNotFoundException("Zip entry not found", aEntryName);
                using (MemoryStream M = new MemoryStream())
                {
                    if (string.IsNullOrEmpty(Password))
                        Entry.Extract(M);
                    else
                        Entry.ExtractWithPassword(M, Password);
                    // The whole entry is held in memory before it is written into aStream.
                    byte[] B = M.ToArray();
                    aStream.WriteBuffer(B, B.Length);
                }
            }

            /// <summary>
            /// Adds the whole content of aStream as an entry.
            /// </summary>
            public void Zip(TStream aStream, string aEntryName)
            {
                byte[] B = new byte[aStream.Size];
                // Reads from position 0 whatever the stream's position was, so the entry always
                // holds all Size bytes.
                aStream.Position = 0;
                aStream.ReadBuffer(B, B.Length);
                // Removing the old entry first lets Zip replace an entry of the same name.
                if (FZip.ContainsEntry(aEntryName))
                    FZip.RemoveEntry(aEntryName);
                ZipEntry Entry = FZip.AddEntry(aEntryName, B);
                if (!string.IsNullOrEmpty(Password))
                {
                    Entry.Password = Password;
                    Entry.Encryption = EncryptionAlgorithm.PkzipWeak;
                }
                FChanged = true;
            }

            public void Delete(string aEntryName)
            {
                FZip.RemoveEntry(aEntryName);
                FChanged = true;
            }

            public void Close()
            {
                // Closing twice, or without Open, does nothing, because FZip is null in both
                // cases.
                if (FZip == null)
                    return;
                if (FChanged && !FReadOnly)
                {
                    // Saves to a separate file, disposes the archive and only then copies over the
                    // original, because the archive read from FFileName still draws its unchanged
                    // entries from that file while saving.
                    string Temp = FFileName + ".tmp";
                    FZip.Save(Temp);
                    FZip.Dispose();
                    FZip = null;
                    File.Copy(Temp, FFileName, true);
                    File.Delete(Temp);
                }
                else
                {
                    FZip.Dispose();
                    FZip = null;
                }
            }
        }
    }
}
