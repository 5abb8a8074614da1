/*
 * Escapes and unescapes the seven XML special characters through two parallel tables. It also
 * loads, creates and saves documents whose root element is "Delf-template", through the
 * IXMLDelfTemplateType binding. EncodeStr and DecodeStr walk the same index pairs in opposite
 * directions, so each undoes the other. The tables are filled in the static constructor before any
 * dependency initializer runs.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace DelfTemplateXmlUnit.Units {
    public sealed class DelfTemplateXmlUnit {
        static DelfTemplateXmlUnit() {
            RuntimeHelpers.RunClassConstructor(typeof(DelfTemplateXmlUnit).TypeHandle);
            // Index i of each table forms a pair. Both tables must keep seven entries in this
            // order, which the hard-coded loop bounds below assume.
            Encodes = new char[]{'&', '<', '>', '"', '\r', '\n', '\''};
            Decodes = new string[]{"&amp;", "&lt;", "&gt;", "&quot;", "&#13;", "&#10;", "&apos;"};
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDom).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            Initialize();
        }
                
        public const string TargetNamespace = "";
        internal static readonly char[] Encodes;
        internal static readonly string[] Decodes;
        /// <summary>
        /// Replaces each character with its entity from index 0 upward, so '&amp;' is handled
        /// first. For example, "a&lt;b" becomes "a&amp;lt;b". If '&lt;' were replaced first, the
        /// later '&amp;' pass would turn it into "a&amp;amp;lt;b".
        /// </summary>
        public static string EncodeStr([In] string Str) {
            int I;
            string Result = Str;
            I = 0;
            do {
                Result = SysUtils.StringReplace(Result, Encodes[I].ToString(), Decodes[I], TReplaceFlags.rfReplaceAll);
                I++;
            } while (I != 7);
            return Result;
        }
        
        /// <summary>
        /// Runs from index 6 down, so "&amp;amp;" is undone last. For example, "&amp;amp;lt;"
        /// becomes "&amp;lt;" and is not reduced further to "&lt;". That matches what EncodeStr
        /// produced from the text "&amp;lt;".
        /// </summary>
        public static string DecodeStr([In] string Str) {
            int I;
            string Result = Str;
            I = 6;
            do {
                Result = SysUtils.StringReplace(Result, Decodes[I], Encodes[I].ToString(), TReplaceFlags.rfReplaceAll);
                I--;
            } while (I != -1);
            return Result;
        }
        
        public static IXMLDelfTemplateType LoadDelfTemplate(TStream AStream) {
            IXMLDocument Doc = new TXMLDocument((System.ComponentModel.Component) null);
            Doc.LoadFromStream(AStream, TXMLEncodingType.xetUnknown);
            // GetDocBinding wraps the "Delf-template" root element in TXMLDelfTemplateType. The
            // cast relies on that class implementing IXMLDelfTemplateType.
            return (IXMLDelfTemplateType) Doc.GetDocBinding("Delf-template", TXMLDelfTemplateType.ClassMeta.Instance, "");
        }
        
        public static IXMLDelfTemplateType NewDelfTemplate() {
            return (IXMLDelfTemplateType) XmlDoc.NewXMLDocument("1.0").GetDocBinding("Delf-template", TXMLDelfTemplateType.ClassMeta.Instance, "");
        }
        
        public static void SaveDelfTemplate(IXMLDelfTemplateType ADelfTemplate, TStream AStream) {
            // Saves the whole owner document, not only the node passed in.
            ADelfTemplate.GetOwnerDocument().SaveToStream(AStream);
        }
        
        public static void Initialize() {
        }
    }
}
