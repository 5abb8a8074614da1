using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using ZALRIZA.EBidding;

namespace ZALRIZA.AppBase.Component.EdiAdper
{
    /// <summary>
    /// The tender-file format of one third-party program: its table mappings (Config, read from
    /// EBidding/&lt;format&gt;.xml beside the program), the XML document of the file being read or
    /// written, and the check of a written file against EBidding/&lt;format&gt;.xsd.
    /// </summary>
    public class ThirdDataAdper
    {
        public ThirdItem ThirdItem { get; }
        public Dictionary<string, MapTable> Config { get; } = new Dictionary<string, MapTable>();
        public XmlDocument doc { get; } = new XmlDocument();

        static string FormatFile(ThirdItem third, string extension) =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EBidding", third + extension);

        public ThirdDataAdper(ThirdItem third)
        {
            ThirdItem = third;
            var file = FormatFile(third, ".xml");
            if (!File.Exists(file))
                return;
            var cfg = new XmlDocument();
            cfg.Load(file);
            foreach (XmlElement table in cfg.GetElementsByTagName("MapTable"))
            {
                var mt = new MapTable
                {
                    TableName = table.GetAttribute("TableName"),
                    DisplayName = table.GetAttribute("DisplayName"),
                    TabelType = table.GetAttribute("TabelType") == nameof(TableType.Dynamic) ? TableType.Dynamic : TableType.Static
                };
                foreach (XmlElement field in table.GetElementsByTagName("MapField"))
                {
                    var mf = new MapField
                    {
                        FieldName = field.GetAttribute("FieldName"),
                        DisplayName = field.GetAttribute("DisplayName"),
                        MapTo = field.GetAttribute("MapTo"),
                        Enus = field.GetAttribute("Enus")
                    };
                    if (field.HasAttribute("Type")) mf.Type = field.GetAttribute("Type");
                    mt.MapFields[mf.FieldName] = mf;
                }
                Config[mt.TableName] = mt;
            }
        }

        /// <summary>
        /// Checks the file against the format's schema (or the given one); returns the errors found,
        /// one a line, or null when there are none or no schema is at hand.
        /// </summary>
        public string Validation(string xmlpath, string xsdpath = null)
        {
            xsdpath = xsdpath ?? FormatFile(ThirdItem, ".xsd");
            if (!File.Exists(xsdpath))
                return null;
            var errors = new StringBuilder();
            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            settings.Schemas.Add(null, xsdpath);
            settings.ValidationEventHandler += (s, e) => errors.AppendLine(e.Message);
            using (var reader = XmlReader.Create(xmlpath, settings))
                while (reader.Read()) { }
            return errors.Length == 0 ? null : errors.ToString();
        }
    }
}
