/*
 * Turns a form field address given by names into the engine's binary address for one package, and
 * saves it to and loads it from XML attributes. GetDelfAddress hands page and form attributes to
 * TDelfAddressFactory by name. For a field it looks up the form in the package's engine, then
 * nested nodes matched without case. LoadFromXmlNode reads what DoSaveToXmlNode writes.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Cyvevia.Engines.Delf.Api;
using Cyvevia.Engines.Delf.Base;
using DelfForm = Cyvevia.Engines.Delf.Base.Form;
using CyveviaAddressUnit;
using DelfAddressUnit;
using DelfFormsUnit;
using DelfTypesUnit;

namespace DcCyveviaAddressUnit
{
    /// <summary>
    /// The address of a value in a Delf form, by names that hold in any package with that form:
    /// form id, instance, page ("sid" + Page), and either a field ("f" + Field) with its attribute
    /// (and a row, counted from 1, in an endless section) or an attribute of the page or form
    /// (Page below 1: the form).
    /// </summary>
    [TUnitName("DcCyveviaAddressUnit")]
    public class TDcCyveviaAddress : TCyveviaAddress
    {
        /// <summary>
        /// The id GetFactoryId returns and TDcCyveviaAddressFactory registers under; the address
        /// manager picks a factory by it.
        /// </summary>
        public const string cFactoryId = "DC";

        public string Form = "";
        public int Instance;
        public TDcInstanceStatus InstanceStatus;
        /// <summary>
        /// -1 until set. For an attribute, GetDelfAddress passes any Page below 1 as -1, which
        /// means the form.
        /// </summary>
        public int Page = -1;
        public int Field = -1;
        public string FieldAttribute = "";
        /// <summary>
        /// Counted from 1 and used only with RowStatus dcrsUseRow.
        /// </summary>
        public int Row;
        public TDcRowStatus RowStatus;
        public TDcValueStatus ValueStatus;
        public string Attribute = "";

        public override string GetFactoryId()
        {
            return cFactoryId;
        }

        public override string GetAsDebugString()
        {
            if (ValueStatus == TDcValueStatus.dcvsAttribute)
                return Borland.Vcl.Units.SysUtils.Format("%s[%d] page %d attribute %s", new object[] { Form, Instance, Page, Attribute });
            // The row shows as 0 when the address has none.
            return Borland.Vcl.Units.SysUtils.Format("%s[%d] page %d field %d %s row %d", new object[] { Form, Instance, Page, Field, FieldAttribute, RowStatus == TDcRowStatus.dcrsUseRow ? Row : 0 });
        }

        /// <summary>The engine address of the value in the package's root; null when the form instance or the node does not exist there.</summary>
        public IDelfAddress GetDelfAddress([System.Runtime.InteropServices.In] string PackageId, int RootId)
        {
            // Without an instance of its own, the address takes the form's lowest instance in that
            // root, as TDelfForms.MinInstance gives it.
            int Inst = InstanceStatus == TDcInstanceStatus.dcisUseInstance ? Instance : TDelfForms.MinInstance(PackageId, RootId, Form);
            // An attribute address goes by name, so it needs no node lookup. A Page of 0 or below
            // is passed as -1.
            if (ValueStatus == TDcValueStatus.dcvsAttribute)
                return TDelfAddressFactory.New(PackageId, RootId, Form, Inst, Page >= 1 ? Page : -1, -1, Attribute, false);
            // No engine for the package, or no form of that name in it, leaves FormNo -1 and gives
            // no address.
            DomKnow Engine = EngineApi.GetEngine(PackageId);
            int FormNo = Engine != null ? Engine.getFormIndex(TDelfForms.GetFormName(Form)) : -1;
            if (FormNo < 0)
                return null;
            DelfForm F = (DelfForm)Engine.subNode[FormNo];
            // Each lookup is limited to the node found before it. Page 3, Field 12 and
            // FieldAttribute "value" need a node named pagePrefix + "3", a node fieldPrefix + "12"
            // somewhere below it, and a node "value" below that. A miss at any step gives -1 down
            // the chain.
            int PageNode = FindNode(F, -1, BArg.pagePrefix + Page);
            int FieldNode = PageNode >= 0 ? FindNode(F, PageNode, BArg.fieldPrefix + Field) : -1;
            int AttrNode = FieldNode >= 0 ? FindNode(F, FieldNode, FieldAttribute) : -1;
            if (AttrNode < 0)
                return null;
            // Row - 1 turns the 1-based row into the engine's index, so row 1 becomes 0; -1 stands
            // for no row.
            return TDelfAddressFactory.New(new TBinPathObj(PackageId, RootId, FormNo, AttrNode, Inst, RowStatus == TDcRowStatus.dcrsUseRow ? Row - 1 : -1), false);
        }

        // The node of that name (case ignored) under Ancestor at any depth (-1: the whole form).
        static int FindNode(DelfForm F, int Ancestor, string Name)
        {
            // The first matching node in form order wins, so a name used twice under the same
            // ancestor resolves to the earlier node.
            foreach (Section Node in F.node)
                if (string.Equals(Node.name, Name, StringComparison.OrdinalIgnoreCase) && IsUnder(F, Node, Ancestor))
                    return Node.nodeNo;
            return -1;
        }

        static bool IsUnder(DelfForm F, Section Node, int Ancestor)
        {
            if (Ancestor < 0)
                return true;
            // Climbs the parent chain from the node until a negative parent ends it; the node
            // itself does not count as being under itself.
            for (int P = Node.parent; P >= 0; P = F.node[P].parent)
                if (P == Ancestor)
                    return true;
            return false;
        }

        public override void DoSaveToXmlNode(IXMLNode ParentNode)
        {
            ParentNode.SetAttribute("form", Form);
            ParentNode.SetAttribute("instance", Instance.ToString());
            ParentNode.SetAttribute("instance-status", ((int)InstanceStatus).ToString());
            ParentNode.SetAttribute("page", Page.ToString());
            ParentNode.SetAttribute("value-status", ((int)ValueStatus).ToString());
            // Only the members the status uses are written, so an attribute address carries no
            // field, field-attribute, row-status or row.
            if (ValueStatus == TDcValueStatus.dcvsAttribute)
                ParentNode.SetAttribute("attribute", Attribute);
            else
            {
                ParentNode.SetAttribute("field", Field.ToString());
                ParentNode.SetAttribute("field-attribute", FieldAttribute);
                ParentNode.SetAttribute("row-status", ((int)RowStatus).ToString());
                ParentNode.SetAttribute("row", Row.ToString());
            }
        }

        public override void LoadFromXmlNode(IXMLNode RootElement)
        {
            // Missing attributes fall back to "" and 0, and page falls back to 0, not -1, which
            // still counts as below 1. Field is the exception and falls back to -1, so an address
            // saved as an attribute loads with Field -1 and Row 0.
            Form = Text(RootElement, "form");
            Instance = Number(RootElement, "instance");
            InstanceStatus = (TDcInstanceStatus)Number(RootElement, "instance-status");
            Page = Number(RootElement, "page");
            ValueStatus = (TDcValueStatus)Number(RootElement, "value-status");
            Attribute = Text(RootElement, "attribute");
            Field = RootElement.HasAttribute("field") ? Number(RootElement, "field") : -1;
            FieldAttribute = Text(RootElement, "field-attribute");
            RowStatus = (TDcRowStatus)Number(RootElement, "row-status");
            Row = Number(RootElement, "row");
        }

        static string Text(IXMLNode Node, string Name)
        {
            return Node.HasAttribute(Name) ? Convert.ToString(Node.GetAttribute(Name)) : "";
        }

        static int Number(IXMLNode Node, string Name)
        {
            // A value that is not a whole number makes Convert.ToInt32 throw.
            return Node.HasAttribute(Name) ? Convert.ToInt32(Node.GetAttribute(Name)) : 0;
        }

        /// <summary>
        /// Runs the unit class first; its initialisation registers the factory with the address
        /// manager.
        /// </summary>
        static TDcCyveviaAddress()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.DcCyveviaAddressUnit).TypeHandle);
        }
    }
}
