/*
 * Reads, creates and writes XML documents whose root element is "default-fields", and exposes that
 * root through the IXMLDefaultFields binding. LoadDefaultFields and NewDefaultFields each return a
 * bound root over its own document. SaveDefaultFields takes such a root and writes its whole owner
 * document to a stream.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using DelfDefaultFieldValueUnit.Units;
using DelfTemplateXmlUnit.Units;

namespace DelfDefaultFieldsXmlUnit.Units {
    public sealed class DelfDefaultFieldsXmlUnit {
        static DelfDefaultFieldsXmlUnit() {
            RuntimeHelpers.RunClassConstructor(typeof(DelfDefaultFieldsXmlUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDom).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfDefaultFieldValueUnit.Units.DelfDefaultFieldValueUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit).TypeHandle);
            Initialize();
        }
                
        public static IXMLDefaultFields LoadDefaultFields(TStream Stream) {
            // The document has no owner component and is reachable only through the binding
            // returned below.
            IXMLDocument Doc = new TXMLDocument((System.ComponentModel.Component) null);
            Doc.LoadFromStream(Stream, TXMLEncodingType.xetUnknown);
            // GetDocBinding wraps the "default-fields" root element in TXMLDefaultFields. The cast
            // relies on that class implementing IXMLDefaultFields.
            return (IXMLDefaultFields) Doc.GetDocBinding("default-fields", TXMLDefaultFields.ClassMeta.Instance, "");
        }
        
        public static IXMLDefaultFields NewDefaultFields() {
            return (IXMLDefaultFields) XmlDoc.NewXMLDocument("1.0").GetDocBinding("default-fields", TXMLDefaultFields.ClassMeta.Instance, "");
        }
        
        public static void SaveDefaultFields(IXMLDefaultFields DefaultFields, TStream Stream) {
            // Writes the whole document that owns the node, so passing any node of it saves the
            // complete file.
            DefaultFields.GetOwnerDocument().SaveToStream(Stream);
        }
        
        public static void Initialize() {
        }
    }
}
