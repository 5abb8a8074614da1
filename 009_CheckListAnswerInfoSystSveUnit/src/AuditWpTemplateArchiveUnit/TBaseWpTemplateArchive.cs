using System.Xml;
using Borland.Vcl;
using CYVEVIAZipFileUnit;
using WpFileUnit;
using WpMetadataUnit;

namespace AuditWpTemplateArchiveUnit
{
    /// <summary>
    /// A word-processor template archive: a zip file (named &lt;owner&gt;.&lt;number&gt;: WWSYSTEM the program's, RWMASTER
    /// the office's, the user's own file) holding its metadata (the entry metadata.xml: its name, template type, version
    /// and files) and each template's data under its file's name.
    /// </summary>
    [Borland.Delphi.TUnitName("AuditWpTemplateArchiveUnit")]
    public class TBaseWpTemplateArchive
    {
        public const string cMetadataEntry = "metadata.xml";

        protected readonly TWpMetadata FMetadata = new TWpMetadata();
        protected string FFileName = "";

        public TWpMetadata Metadata
        {
            get { return FMetadata; }
        }

        /// <summary>The archive's file (once its metadata is read or it is saved).</summary>
        public string FileName
        {
            get { return FFileName; }
        }

        /// <summary>
        /// The name (without its number) of the user's own archive files: RW and the user's name on a network, else the
        /// office's, RWMASTER (the user is the office).
        /// </summary>
        public static string GetTemlpateUserFile()
        {
            CyveviaSystemTypes.TCustomerInfo CustomerInfo = CyveviaSystemTypes.TMEPGlobal.GetInstance(null).CustomerInfo;
            return "RW" + (CustomerInfo != null && CustomerInfo.NetWorkActive ? CyveviaSystemTypes.TMEPGlobal.UserName : "MASTER");
        }

        /// <summary>Reads the metadata of the archive file (an error when it is no archive).</summary>
        public void LoadMetadata(string aFileName)
        {
            IZipFile Zip = TZipFileFactory.GetZipFile(aFileName);
            TMemoryStream Stream = new TMemoryStream();
            try
            {
                Zip.UnZip(Stream, cMetadataEntry);
            }
            finally
            {
                Zip.Close();
            }
            ReadMetadata(Stream);
            FFileName = aFileName;
        }

        void ReadMetadata(TMemoryStream aStream)
        {
            XmlDocument Doc = new XmlDocument();
            Doc.LoadXml(System.Text.Encoding.UTF8.GetString(aStream.Memory));
            XmlElement Root = Doc.DocumentElement;
            FMetadata.Name = Root.GetAttribute("name");
            FMetadata.TemplateType = Root.GetAttribute("template-type");
            FMetadata.Version.ParseVersion(Root.GetAttribute("version"));
            FMetadata.FileList.Clear();
            foreach (XmlElement File in Root.GetElementsByTagName("file"))
                FMetadata.FileList.Add(new TWpFile(File.GetAttribute("file-name"), File.GetAttribute("template-name"), File.GetAttribute("caption"),
                    File.GetAttribute("language"), File.GetAttribute("language-text"), File.GetAttribute("guid"), File.GetAttribute("category"),
                    File.GetAttribute("tree-tag"), File.GetAttribute("make-pure-wp") == "true", File.GetAttribute("changed-by-app"),
                    File.GetAttribute("changes-on-date"), File.GetAttribute("changes-on-time")));
        }

        /// <summary>Writes the metadata into the archive.</summary>
        protected void WriteMetadata(IZipFile aZip)
        {
            XmlDocument Doc = new XmlDocument();
            XmlElement Root = (XmlElement)Doc.AppendChild(Doc.CreateElement("wp-template-archive"));
            Root.SetAttribute("name", FMetadata.Name);
            Root.SetAttribute("template-type", FMetadata.TemplateType);
            Root.SetAttribute("version", FMetadata.Version.ToString());
            for (int i = 0; i < FMetadata.FileList.Count; i++)
            {
                TWpFile File = FMetadata.FileList[i];
                XmlElement E = (XmlElement)Root.AppendChild(Doc.CreateElement("file"));
                E.SetAttribute("file-name", File.FileName);
                E.SetAttribute("template-name", File.TemplateName);
                E.SetAttribute("caption", File.Caption);
                E.SetAttribute("language", File.Language);
                E.SetAttribute("language-text", File.LanguageText);
                E.SetAttribute("guid", File.Guid);
                E.SetAttribute("category", File.Category);
                E.SetAttribute("tree-tag", File.TreeTag);
                E.SetAttribute("make-pure-wp", File.MakePureWp ? "true" : "false");
                E.SetAttribute("changed-by-app", File.ChangedByApp);
                E.SetAttribute("changes-on-date", File.ChangesOnDate);
                E.SetAttribute("changes-on-time", File.ChangesOnTime);
            }
            TMemoryStream Stream = new TMemoryStream();
            byte[] Bytes = System.Text.Encoding.UTF8.GetBytes(Doc.OuterXml);
            Stream.WriteBuffer(Bytes, Bytes.Length);
            aZip.Zip(Stream, cMetadataEntry);
        }
    }
}
