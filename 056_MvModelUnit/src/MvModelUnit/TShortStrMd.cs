/*
 * Extends the string model with a short form of its value, stored in an extra "short" child
 * element after the base data.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace MvModelUnit
{
    /// <summary>A string model with a short form of its value beside it (an assertion of a post type: "[R] Forekomst", "Fo").</summary>
    [TUnitName("MvModelUnit")]
    public class TShortStrMd : TStrMd
    {
        protected internal string FShortValue = "";

        public TShortStrMd(string Id, string Value, string ShortValue) : base(Id, Value)
        {
            // A null short value is stored as "", as in the base class.
            FShortValue = ShortValue ?? "";
        }

        public TShortStrMd() : base()
        {
        }

        public string ShortValue
        {
            get { return FShortValue; }
        }

        protected internal override void WriteData(IXMLNode Node, TWriteXmlParam Param)
        {
            base.WriteData(Node, Param);
            AppendTextNode(TMd.Meta.Instance, Node, "short", FShortValue);
        }

        protected internal override void ReadData(IXMLNode Node, [In] string FileVersion)
        {
            base.ReadData(Node, FileVersion);
            IXMLNode ShortNode = Node.GetChildNodes().FindNode("short");
            // A node with no "short" child resets the short value to "" rather than keeping the
            // previous one.
            FShortValue = ShortNode != null ? ShortNode.GetText() : "";
        }
    }
}
