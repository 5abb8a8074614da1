/*
 * Writes compiled documents into a zip package at the given path. It writes styles.xml, then
 * content.xml, then each Pictures/ entry of the source package not already present, and finally
 * saves. export disposes the zip opened by the constructor, so each filter object can write only
 * once.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using Ionic.Zip;

namespace Cyvevia.Engines.ReportCompiler
{
    public class OpenOfficeExportFilter : CompilerExportFilterInterface
    {
        internal FileInfo outFile;
        /// <summary>
        /// Opened in the constructor and disposed at the end of export.
        /// </summary>
        internal ZipFile zf;

        public OpenOfficeExportFilter(FileInfo f)
        {
            outFile = f;
            zf = new ZipFile(f.FullName);
        }

        public virtual void export(OpenOfficeCompiledDocuments compiledDocs)
        {
            using (var stylesStream = new MemoryStream())
            {
                // Writes in UTF-8 (no byte order mark), the encoding the documents declare.
                var writer = new XmlTextWriter(stylesStream, new UTF8Encoding(false));
                writer.Formatting = Formatting.None;

                // Whitespace nodes from the source are kept, and Formatting.None adds no
                // indentation of its own.
                compiledDocs.Styles.PreserveWhitespace = true;
                compiledDocs.Styles.WriteContentTo(writer);
                writer.Flush();
                stylesStream.Position = 0;
                zf.AddEntry("styles.xml", stylesStream.ToArray());
                writer.Close();
            }

            using (var contentStream = new MemoryStream())
            {
                var writer = new XmlTextWriter(contentStream, new UTF8Encoding(false));
                writer.Formatting = Formatting.None;
                compiledDocs.Content.PreserveWhitespace = true;
                compiledDocs.Content.WriteContentTo(writer);
                writer.Flush();
                contentStream.Position = 0;
                zf.AddEntry("content.xml", contentStream.ToArray());
                writer.Close();
            }

            MakeCopyOfPictures(compiledDocs.FileUrl);

            // Pictures are added before Save so that they go out in the same write as the two
            // documents.
            zf.Save();
            zf.Dispose();
        }

        /// <summary>
        /// Copies the pictures the documents refer to (the Pictures/ entries) from the package they
        /// were read from into the output package.
        /// </summary>
        private void MakeCopyOfPictures(Uri zipFileUrl)
        {
            if (zipFileUrl == null) return;
            using (ZipFile source = ZipFile.Read(zipFileUrl.LocalPath))
            {
                foreach (ZipEntry entry in source)
                {
                    // Skipping names already in the output keeps a picture from being added twice.
                    if (!entry.FileName.StartsWith("Pictures/") || zf.ContainsEntry(entry.FileName)) continue;
                    var picture = new MemoryStream();
                    entry.Extract(picture);
                    zf.AddEntry(entry.FileName, picture.ToArray());
                }
            }
        }
    }
}
