/*
 * An XML node class: Kind reads and writes the element's "kind" attribute, and DefaultFieldList
 * returns its "def-list" child. AfterConstruction registers TXMLDefaultFieldsListType for
 * "def-list", so that child is built as that class.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace DelfDefaultFieldsXmlUnit
{
    /// <summary>One optional group of default fields ("opt-defflds"): its kind (attribute "kind") and its field list ("def-list").</summary>
    [TUnitName("DelfDefaultFieldsXmlUnit")]
    public class TXMLOptionalDefaultFieldsType : TXMLNode, IXMLOptionalDefaultFieldsType
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaClass : TXMLNode.__n17bedd6b75175d1b5022f6ee
        {
            /// <summary>
            /// One shared class reference for TXMLOptionalDefaultFieldsType, created on MetaClass's
            /// first use.
            /// </summary>
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() : base(typeof(TXMLOptionalDefaultFieldsType).TypeHandle) { }
        }

        public string Kind
        {
            get { return Convert.ToString(GetAttribute("kind")) ?? ""; }
            set { SetAttribute("kind", value); }
        }

        public IXMLDefaultFieldsListType DefaultFieldList
        {
            // The explicit cast throws if the child does not implement IXMLDefaultFieldsListType;
            // the registration in AfterConstruction covers this.
            get { return (IXMLDefaultFieldsListType)ChildNodes.GetNode("def-list"); }
        }

        public override void AfterConstruction()
        {
            RegisterChildNode("def-list", typeof(TXMLDefaultFieldsListType), "");
            base.AfterConstruction();
        }

        public TXMLOptionalDefaultFieldsType(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }

        [TIdentifier("CreateHosted")]
        public TXMLOptionalDefaultFieldsType(TXMLNode HostNode, [DefaultParameterValue(default(TXMLNode.__n067d0dea821bcc8cf9e4e63a))] TXMLNode.__n067d0dea821bcc8cf9e4e63a Dummy) : base(HostNode, Dummy) { }

        static TXMLOptionalDefaultFieldsType()
        {
            // Makes the class constructor of Units.DelfDefaultFieldsXmlUnit run before this type
            // is used; the runtime runs it at most once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.DelfDefaultFieldsXmlUnit).TypeHandle);
        }
    }
}
