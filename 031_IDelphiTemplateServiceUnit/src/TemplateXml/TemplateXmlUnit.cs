/*
 * Defines meta classes for five XML node types of a template binding: template group, template
 * metadata, a language collection, a single language and a template collection. Each node class
 * has a nested MetaClass, whose static constructor stores a single instance in Instance and then
 * forces the outer node class's static constructor to run. Its instance constructor records which
 * node type it builds and which parent meta class it has. Its two overrides create that node type,
 * one around a DOM node, a parent node and the owning document, the other around a host node and
 * an OpCode.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace TemplateXml
{
    /// <summary>Template-Gruppe</summary>
    [TUnitName("TemplateXml")]
    public partial class TXMLGrouptemplateType : TXMLNode, IXMLGroupTemplateType
    {
        /// <summary>Template-Gruppe</summary>
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaClass : TXMLNode.__n17bedd6b75175d1b5022f6ee
        {

            /// <summary>
            /// Creates the one group meta class instance first, then runs TXMLGrouptemplateType's
            /// static constructor so that type is initialised before nodes are built through this
            /// meta class.
            /// </summary>
            static MetaClass()
                {
                    Instance=new TXMLGrouptemplateType.MetaClass();
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLGrouptemplateType).TypeHandle);
                }
            

            public MetaClass() : base()
            {
                // Records the node type this meta class creates and links it to the parent meta
                // class value that the TXMLNode-based types here share.
                FInstanceTypeHandle=typeof(TXMLGrouptemplateType).TypeHandle;
                FClassParent=TXMLNode.__n17bedd6b75175d1b5022f6ee.__nb235c1e93c71e7796b98d39c;
            }// Instances


            /// <summary>
            /// Wraps an existing DOM node as a TXMLGrouptemplateType under AParentNode in OwnerDoc.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
            {
                object result = new TXMLGrouptemplateType(ADOMNode, AParentNode, OwnerDoc);
                return result;
            }// NewInstance

            /// <summary>
            /// Builds a TXMLGrouptemplateType from HostNode; when OpCode is omitted, it takes the
            /// default value of its type.
            /// </summary>
            public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In] [DefaultParameterValue(default(TXMLNode.__n067d0dea821bcc8cf9e4e63a))] TXMLNode.__n067d0dea821bcc8cf9e4e63a OpCode)
            {
                object result = new TXMLGrouptemplateType(HostNode, OpCode);
                return result;
            }// NewInstance

        
            }
    }

    /// <summary>Metadaten zum Template</summary>
    [TUnitName("TemplateXml")]
    public partial class TXMLMetadataType : TXMLNode, IXMLMetadataType
    {
        /// <summary>Metadaten zum Template</summary>
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaClass : TXMLNode.__n17bedd6b75175d1b5022f6ee
        {

            /// <summary>
            /// Same order as for the group type: create Instance, then force TXMLMetadataType's
            /// static constructor.
            /// </summary>
            static MetaClass()
                {
                    Instance=new TXMLMetadataType.MetaClass();
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLMetadataType).TypeHandle);
                }
            

            public MetaClass() : base()
            {
                // TXMLMetadataType is a plain TXMLNode, so it takes the same parent meta class
                // value as the group type.
                FInstanceTypeHandle=typeof(TXMLMetadataType).TypeHandle;
                FClassParent=TXMLNode.__n17bedd6b75175d1b5022f6ee.__nb235c1e93c71e7796b98d39c;
            }// Instances


            /// <summary>
            /// Wraps an existing DOM node as a TXMLMetadataType below AParentNode in OwnerDoc.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
            {
                object result = new TXMLMetadataType(ADOMNode, AParentNode, OwnerDoc);
                return result;
            }// NewInstance

            /// <summary>
            /// Creates a TXMLMetadataType around HostNode with the given or default OpCode.
            /// </summary>
            public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In] [DefaultParameterValue(default(TXMLNode.__n067d0dea821bcc8cf9e4e63a))] TXMLNode.__n067d0dea821bcc8cf9e4e63a OpCode)
            {
                object result = new TXMLMetadataType(HostNode, OpCode);
                return result;
            }// NewInstance

        
            }
    }

    /// <summary>Knoten-Container zur Realisierung von Mehrfach-Elementen. 
    /// Dieser Container ist nach außen hin transparent, so daß auf das in ihm gekapselte
    /// Mehrfachelement direkt über die Eltern-Getter-Methode zugegriffen werden kann
    /// </summary>
    [TUnitName("TemplateXml")]
    public partial class TXMLLanguagesType : TXMLNodeCollection, IXMLLanguagesType
    {
        /// <summary>Knoten-Container zur Realisierung von Mehrfach-Elementen. 
        /// Dieser Container ist nach außen hin transparent, so daß auf das in ihm gekapselte
        /// Mehrfachelement direkt über die Eltern-Getter-Methode zugegriffen werden kann
        /// </summary>
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaClass : TXMLNodeCollection.__n571777957b6ffe8ddc66c3be
        {

            /// <summary>
            /// Creates Instance, then forces TXMLLanguagesType's static constructor to run.
            /// </summary>
            static MetaClass()
                {
                    Instance=new TXMLLanguagesType.MetaClass();
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLLanguagesType).TypeHandle);
                }
            

            public MetaClass() : base()
            {
                // Being a collection type, TXMLLanguagesType takes its parent from the
                // TXMLNodeCollection meta class rather than from the TXMLNode one.
                FInstanceTypeHandle=typeof(TXMLLanguagesType).TypeHandle;
                FClassParent=TXMLNodeCollection.__n571777957b6ffe8ddc66c3be.__nb235c1e93c71e7796b98d39c;
            }// Instances


            public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
            {
                // Wraps an existing DOM node as the language collection under AParentNode.
                object result = new TXMLLanguagesType(ADOMNode, AParentNode, OwnerDoc);
                return result;
            }// NewInstance

            public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In] [DefaultParameterValue(default(TXMLNode.__n067d0dea821bcc8cf9e4e63a))] TXMLNode.__n067d0dea821bcc8cf9e4e63a OpCode)
            {
                // Creates the language collection around HostNode with the given or default
                // OpCode.
                object result = new TXMLLanguagesType(HostNode, OpCode);
                return result;
            }// NewInstance

        
            }
    }

    [TUnitName("TemplateXml")]
    public partial class TXMLLanguageType : TXMLNode, IXMLLanguageType
    {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaClass : TXMLNode.__n17bedd6b75175d1b5022f6ee
        {

            static MetaClass()
                {
                    // Creates Instance, then forces TXMLLanguageType's static constructor to run.
                    Instance=new TXMLLanguageType.MetaClass();
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLLanguageType).TypeHandle);
                }
            

            public MetaClass() : base()
            {
                // A single language entry is a plain TXMLNode and shares the node parent meta
                // class value.
                FInstanceTypeHandle=typeof(TXMLLanguageType).TypeHandle;
                FClassParent=TXMLNode.__n17bedd6b75175d1b5022f6ee.__nb235c1e93c71e7796b98d39c;
            }// Instances


            public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
            {
                // Wraps an existing DOM node as one TXMLLanguageType below AParentNode in
                // OwnerDoc.
                object result = new TXMLLanguageType(ADOMNode, AParentNode, OwnerDoc);
                return result;
            }// NewInstance

            public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In] [DefaultParameterValue(default(TXMLNode.__n067d0dea821bcc8cf9e4e63a))] TXMLNode.__n067d0dea821bcc8cf9e4e63a OpCode)
            {
                // Creates a TXMLLanguageType around HostNode with the given or default OpCode.
                object result = new TXMLLanguageType(HostNode, OpCode);
                return result;
            }// NewInstance

        
            }
    }

    /// <summary>Knoten-Container zur Realisierung von Mehrfach-Elementen. 
    /// Dieser Container ist nach außen hin transparent, so daß auf das in ihm gekapselte
    /// Mehrfachelement direkt über die Eltern-Getter-Methode zugegriffen werden kann
    /// </summary>
    [TUnitName("TemplateXml")]
    public partial class TXMLTemplatesType : TXMLNodeCollection, IXMLTemplatesType
    {
        /// <summary>Knoten-Container zur Realisierung von Mehrfach-Elementen. 
        /// Dieser Container ist nach außen hin transparent, so daß auf das in ihm gekapselte
        /// Mehrfachelement direkt über die Eltern-Getter-Methode zugegriffen werden kann
        /// </summary>
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaClass : TXMLNodeCollection.__n571777957b6ffe8ddc66c3be
        {

            static MetaClass()
                {
                    // Creates Instance, then forces TXMLTemplatesType's static constructor to run.
                    Instance=new TXMLTemplatesType.MetaClass();
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLTemplatesType).TypeHandle);
                }
            

            public MetaClass() : base()
            {
                // Like the language collection, the template collection takes its parent from the
                // TXMLNodeCollection meta class.
                FInstanceTypeHandle=typeof(TXMLTemplatesType).TypeHandle;
                FClassParent=TXMLNodeCollection.__n571777957b6ffe8ddc66c3be.__nb235c1e93c71e7796b98d39c;
            }// Instances


            public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
            {
                // Wraps an existing DOM node as the template collection under AParentNode in
                // OwnerDoc.
                object result = new TXMLTemplatesType(ADOMNode, AParentNode, OwnerDoc);
                return result;
            }// NewInstance

            public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In] [DefaultParameterValue(default(TXMLNode.__n067d0dea821bcc8cf9e4e63a))] TXMLNode.__n067d0dea821bcc8cf9e4e63a OpCode)
            {
                // Creates the template collection around HostNode with the given or default
                // OpCode.
                object result = new TXMLTemplatesType(HostNode, OpCode);
                return result;
            }// NewInstance

        
            }
    }

}
