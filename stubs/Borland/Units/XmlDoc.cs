// Stand-in for Borland.Vcl.Units.XmlDoc: the XmlDoc unit's routines.
using Borland.Vcl;

namespace Borland.Vcl.Units
{
    public sealed partial class XmlDoc
    {
        /// <summary>A new, empty, active document of the given XML version.</summary>
        public static IXMLDocument NewXMLDocument(string Version = "1.0")
        {
            TXMLDocument D = new TXMLDocument((System.ComponentModel.Component)null);
            D.SetVersion(Version);
            D.SetActive(true);
            return D;
        }
    }
}
