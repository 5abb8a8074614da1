/*
 * Writes the template's node tree to XML and reads it back. SaveToStream builds an XML document
 * and calls WriteNode, which walks FRootTreeNodeData depth first. LoadFromStream parses the stream
 * and rebuilds FRootTreeNodeData through ReadNode, which recreates each node's class by
 * reflection. Page bounds pass through ToText and ToNumber with the invariant culture, so a value
 * written on one locale reads back the same on another. Both directions use the element-name
 * constants, so changing one stops streams already written from being read.
 */
using System;
using System.Globalization;
using Borland.Vcl;
using DocumentGeneratorTypes;
using TreeNodeDataUnit;

namespace DGDStreamUnit
{
    public partial class TDGDStream
    {
        const string cRootName = "dgd-stream";
        const string cNodeName = "node";
        const string cContentName = "content";
        const string cPageBoundsName = "page-bounds";

        /// <summary>
        /// Writes the template's tree as XML: under the root "dgd-stream" a "node" element for each node (its class, id
        /// and version; its page in "page-bounds" when it starts one, its content element in "content"; the nodes below
        /// it as its own "node" elements).
        /// </summary>
        public void SaveToStream(TStream aStream)
        {
            TXMLDocument Doc = new TXMLDocument((System.ComponentModel.Component)null);
            Doc.SetActive(true);
            // The root node becomes the only "node" child of "dgd-stream", which is the child
            // LoadFromStream looks for.
            WriteNode(FRootTreeNodeData, Doc.AddChild(cRootName));
            Doc.SaveToStream(aStream);
        }

        /// <summary>Takes the tree SaveToStream wrote (from the stream's start) in place of the template's own.</summary>
        public void LoadFromStream(TStream aStream)
        {
            TXMLDocument Doc = new TXMLDocument((System.ComponentModel.Component)null);
            Doc.LoadFromStream(aStream);
            // Only the first "node" under the document element is read; a stream with none gives a
            // new empty root node.
            IXMLNode Root = Doc.GetDocumentElement().GetChildNodes().FindNode(cNodeName);
            FRootTreeNodeData = Root == null ? new TTreeNodeData("") : ReadNode(Root);
        }

        static void WriteNode(TTreeNodeData aNode, IXMLNode aParent)
        {
            IXMLNode Element = aParent.AddChild(cNodeName);
            // The full type name lets ReadNode find the same class again in the assembly of
            // TTreeNodeData.
            Element.SetAttribute("class", aNode.GetType().FullName);
            Element.SetAttribute("id", aNode.Id);
            Element.SetAttribute("version", aNode.Version);
            if (aNode.FPageBounds.HasValue)
            {
                TXMLPageBounds Bounds = aNode.FPageBounds.Value;
                IXMLNode BoundsElement = Element.AddChild(cPageBoundsName);
                BoundsElement.SetAttribute("page-width", ToText(Bounds.PageWidthAsCM));
                BoundsElement.SetAttribute("page-height", ToText(Bounds.PageHeightAsCM));
                BoundsElement.SetAttribute("margin-left", ToText(Bounds.LeftMarginAsCM));
                BoundsElement.SetAttribute("margin-right", ToText(Bounds.RightMarginAsCM));
                BoundsElement.SetAttribute("margin-top", ToText(Bounds.TopMarginAsCM));
                BoundsElement.SetAttribute("margin-bottom", ToText(Bounds.BottomMarginAsCM));
            }
            // The content element goes under its own "content" element; ReadNode takes back only
            // the first child of that element.
            if (aNode.NodeElement != null)
                Element.AddChild(cContentName).GetChildNodes().Add(aNode.NodeElement);
            foreach (TTreeNodeData Child in aNode.FChildren)
                WriteNode(Child, Element);
        }

        /// <summary>The node of the element, of the class written (a plain node when this program has no such class).</summary>
        static TTreeNodeData ReadNode(IXMLNode aElement)
        {
            string Id = TXMLNode.VarToStr(aElement.GetAttribute("id"));
            // GetType gives null for a name that is not in that assembly, and IsAssignableFrom
            // rejects types unrelated to TTreeNodeData; both cases fall back to a plain
            // TTreeNodeData. A known class is created through its constructor that takes the id
            // string.
            Type NodeClass = typeof(TTreeNodeData).Assembly.GetType(TXMLNode.VarToStr(aElement.GetAttribute("class")));
            TTreeNodeData Result = NodeClass != null && typeof(TTreeNodeData).IsAssignableFrom(NodeClass)
                ? (TTreeNodeData)Activator.CreateInstance(NodeClass, Id) : new TTreeNodeData(Id);
            Result.SetVersion(TXMLNode.VarToStr(aElement.GetAttribute("version")));
            IXMLNodeList Children = aElement.GetChildNodes();
            for (int I = 0; I < Children.GetCount(); I++)
            {
                IXMLNode Child = Children.Get(I);
                // Children are matched by element name, and other elements are skipped; nodes are
                // added in document order, so sibling order survives the round trip.
                if (Child.GetNodeName() == cNodeName)
                    Result.AddChild(ReadNode(Child));
                else if (Child.GetNodeName() == cContentName && Child.GetHasChildNodes())
                    Result.NodeElement = Child.GetChildNodes().First();
                else if (Child.GetNodeName() == cPageBoundsName)
                    Result.SetPageBounds(new TXMLPageBounds
                    {
                        PageWidthAsCM = ToNumber(Child, "page-width"), PageHeightAsCM = ToNumber(Child, "page-height"),
                        LeftMarginAsCM = ToNumber(Child, "margin-left"), RightMarginAsCM = ToNumber(Child, "margin-right"),
                        TopMarginAsCM = ToNumber(Child, "margin-top"), BottomMarginAsCM = ToNumber(Child, "margin-bottom")
                    });
            }
            return Result;
        }

        static string ToText(double aValue)
        {
            // Round-trip format with the invariant culture always uses a dot and writes enough
            // digits to parse back to the same double: 2.5 becomes "2.5" on any locale.
            return aValue.ToString("R", CultureInfo.InvariantCulture);
        }

        static double ToNumber(IXMLNode aElement, string aName)
        {
            double Result;
            // A missing or unparsable attribute reads as 0, because TryParse sets its out value to
            // 0 on failure and its result is not checked.
            double.TryParse(TXMLNode.VarToStr(aElement.GetAttribute(aName)), NumberStyles.Float, CultureInfo.InvariantCulture, out Result);
            return Result;
        }
    }
}
