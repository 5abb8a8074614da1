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
        internal ZipFile zf;

        /// <summary>
        /// Opens the output package for update; entries added later go into this file.
        /// </summary>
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

                compiledDocs.Styles.PreserveWhitespace = true;
                compiledDocs.Styles.WriteContentTo(writer);
                writer.Flush();
                stylesStream.Position = 0;
                // The array is taken before the writer closes, after Flush has pushed all bytes.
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

            // Any document built with a package location throws here, before Save, so the zip is
            // not written.
            MakeCopyOfPictures(compiledDocs.FileUrl);

            zf.Save();
            zf.Dispose();
        }

        private void MakeCopyOfPictures(Uri zipFileUrl)
        {
            if (zipFileUrl == null) return;
            throw new Exception("OpenOfficeExportFilter.MakeCopyOfPictures not implemented.");
        }
    }
}
