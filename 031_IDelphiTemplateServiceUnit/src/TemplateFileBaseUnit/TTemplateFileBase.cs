/*
 * Wraps a zip archive from TZipFileFactory as a template file and keeps its metadata in a
 * TTemplateMetadata object. The constructor makes the metadata and then opens the archive. Unless
 * it is creating the file, it reads the metadata entry straight away. WriteMetadata turns the
 * metadata into XML and stores it through AddFile under that same entry. Dispose works only once:
 * it closes the archive and frees the metadata.
 */
using System;
using System.IO;
using System.Xml;
using Borland.Delphi;
using Borland.Vcl;
using CYVEVIAZipFileUnit;
using TemplateMetadataUnit;

namespace TemplateFileBaseUnit
{
    /// <summary>
    /// A template file: a zip archive whose entry "metadata.xml" holds the template's metadata
    /// and whose other entries hold the template's files (such as "data.xml"). Changes are
    /// written when the file is freed.
    /// </summary>
    [TUnitName("TemplateFileBaseUnit")]
    public class TTemplateFileBase : IDisposable
    {
        internal const string cMetadataEntry = "metadata.xml";

        internal IZipFile FZip;
        internal TTemplateMetadata FMetadata;
        protected internal bool Disposed_;

        protected TTemplateFileBase(string aFileName, TTemplateFileMode aMode, TTemplateKind aKind)
        {
            // The metadata is made before the archive opens, so ReadMetadata has an object to load
            // into.
            FMetadata = new TTemplateMetadata(aKind, aFileName);
            FZip = TZipFileFactory.GetZipFile();
            if (aMode == TTemplateFileMode.tfmCreate)
            {
                // Create mode starts from an empty archive, so any existing file of that name is
                // deleted first.
                if (File.Exists(aFileName))
                    File.Delete(aFileName);
                FZip.Open(aFileName, false);
            }
            else
            {
                FZip.Open(aFileName, true);
                // Every mode but tfmCreate loads the metadata entry here, tfmRead and tfmOpen
                // alike.
                ReadMetadata();
            }
        }

        public TTemplateMetadata Metadata { get { return FMetadata; } }

        internal void ReadMetadata()
        {
            TMemoryStream S = new TMemoryStream();
            try
            {
                ExtractStream(cMetadataEntry, S);
                XmlDocument D = new XmlDocument();
                // ExtractStream has left the stream at position 0, so the XML is read from its
                // start.
                D.Load(S.Handle);
                FMetadata.LoadFromXml(D.DocumentElement);
            }
            finally
            {
                S.Free();
            }
        }

        public void WriteMetadata()
        {
            XmlDocument D = new XmlDocument();
            D.AppendChild(FMetadata.SaveToXml(D));
            TMemoryStream S = new TMemoryStream();
            try
            {
                D.Save(S.Handle);
                AddFile(cMetadataEntry, S);
            }
            finally
            {
                S.Free();
            }
        }

        public void AddFile(string aEntryName, TStream aStream)
        {
            FZip.Zip(aStream, aEntryName);
        }

        /// <summary>Puts the entry's content into aStream and leaves the stream at its start.</summary>
        public void ExtractStream(string aEntryName, TStream aStream)
        {
            FZip.UnZip(aStream, aEntryName);
            aStream.Position = 0;
        }

        public void Free() { TObjectHelper.Free(this); }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FZip.Close();
                // The metadata belongs to the file and is freed with it, so callers of Metadata
                // must not free it.
                FMetadata.Free();
                Disposed_ = true;
            }
        }
    }
}
