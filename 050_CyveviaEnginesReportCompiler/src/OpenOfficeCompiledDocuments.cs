/*
 * Holds the parsed content.xml and styles.xml of a zip package, along with the package's location,
 * which the export filter later uses to copy pictures. The string constructor loads both parts
 * right away when the file exists. The Uri constructor only records the location, leaving Content
 * and Styles null until they are set.
 */
using System;
using System.Xml;
using System.IO;

using Ionic.Zip;

namespace Cyvevia.Engines.ReportCompiler
{
    public class OpenOfficeCompiledDocuments
    {
		private XmlDocument content;
		private XmlDocument styles;
		private Uri fileUrl;
		
        public virtual Uri FileUrl
		{
			get
			{
				return fileUrl;
			}
			
		}
		public virtual XmlDocument Content
		{
            set
            {
                content = value;
            }
            get
			{
				return content;
			}
			
		}
		public virtual XmlDocument Styles
		{
            set
            {
                styles = value;
            }
            get
			{
				return styles;
			}
		}
		
		public OpenOfficeCompiledDocuments(Uri zipFileUrl)
		{
			content = null;
			styles = null;
			fileUrl = zipFileUrl;
		}
		
		public OpenOfficeCompiledDocuments(System.String zipFile)
		{
			content = null;
			styles = null;			
			// new Uri needs an absolute path; a relative one throws UriFormatException.
			fileUrl = new Uri(zipFile);
			if (File.Exists(zipFile))
			{
				openFile(zipFile);
			}
		}
		
		private void  openFile(System.String zipFile)
		{
			if (!File.Exists(zipFile))
			{
				return;
			}
				
			using (ZipFile zf = new ZipFile(zipFile))
			{
				using (var ms = new MemoryStream())
				{
					zf["content.xml"].Extract(ms);
					ms.Position = 0;
					content = new XmlDocument();
					// Whitespace-only text nodes are kept, so the spacing in the markup survives
					// loading and writing back out.
					content.PreserveWhitespace = true;
					content.Load(ms);
				}

				using (var ms = new MemoryStream())
				{
					zf["styles.xml"].Extract(ms);
					ms.Position = 0;
					styles = new XmlDocument();
					styles.PreserveWhitespace = true;
					styles.Load(ms);
				}
			}
		}
	}
}
