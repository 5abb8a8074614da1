using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Cyvevia.Engines.ReportCompiler
{
    /// <summary>
    /// Compiles an office text template (zip with content.xml and styles.xml) against the data
    /// of its address interfaces (CA, DC). Field addresses are elements with a "kind" attribute
    /// (read by the interface that handles that kind) and an "id" that conditions refer to as
    /// "[id]".
    /// </summary>
    public class ReportCompiler : IDisposable
    {
        /// <summary>Tag of the list of XBRL definitions inside an xbrl-sec element.</summary>
        public const string XBRL_DEF_LIST = "xbrl-def-list";
        /// <summary>Tag of the list of XBRL tuple definitions inside an xbrl-tuple element.</summary>
        public const string XBRL_TUPLE_LIST = "xbrl-tuple-list";

        private readonly ArrayList addressInterfaces = new ArrayList();
        private readonly Dictionary<string, XmlElement> fieldAddresses = new Dictionary<string, XmlElement>();
        private string defaultFieldFormat;
        private NumericDivider defaultDivider;

        public bool AddXBRL { get; set; }

        /// <summary>ReportCompilerManager.etRTF or etHTML.</summary>
        public int TargetOutput { get; set; }

        public long WpDataId { get; set; }

        public FileInfo XmlZipFile { get; set; }

        public bool UseSumFieldAddress { get; set; }

        public string DefaultFieldFormat
        {
            get { return defaultFieldFormat; }
        }

        public NumericDivider DefaultDivider
        {
            get { return defaultDivider; }
        }

        public void SetDefaultFieldFormat(string fieldFormat, NumericDivider divider)
        {
            defaultFieldFormat = fieldFormat;
            defaultDivider = divider;
        }

        /// <summary>Registers an address interface; they are asked in the order registered.</summary>
        public void SetAddressInterface(CompilerAddressInterface addressInterface)
        {
            addressInterfaces.Add(addressInterface);
        }

        /// <summary>The first registered interface that handles the address; null when none does.</summary>
        public CompilerAddressInterface GetInterfaceThatHandlesAddress(XmlElement fldAddressElement)
        {
            foreach (CompilerAddressInterface addressInterface in addressInterfaces)
            {
                if (fldAddressElement != null && addressInterface.isThisInterfaceAddress(fldAddressElement))
                    return addressInterface;
            }
            return null;
        }

        /// <summary>Registers the field address element that conditions name by its id.</summary>
        public void AddFieldAddress(XmlElement fldAddressElement)
        {
            fieldAddresses[fldAddressElement.GetAttribute("id")] = fldAddressElement;
        }

        public XmlElement GetFieldAddressAttributesForRef(string addrRef)
        {
            XmlElement element;
            if (!fieldAddresses.TryGetValue(addrRef, out element))
                throw new ReportCompilerException("Unknown field address \"" + addrRef + "\"", null);
            return element;
        }

        /// <summary>
        /// Opens the template package and registers its field addresses (elements with both "id"
        /// and "kind"), returning the documents for output.
        /// </summary>
        public OpenOfficeCompiledDocuments CompileWithNoExport()
        {
            if (XmlZipFile == null || !XmlZipFile.Exists)
                throw new ReportCompilerException("Template not found: " + (XmlZipFile != null ? XmlZipFile.FullName : ""), null);
            OpenOfficeCompiledDocuments docs = new OpenOfficeCompiledDocuments(XmlZipFile.FullName);
            foreach (XmlDocument doc in new[] { docs.Content, docs.Styles })
            {
                foreach (XmlNode node in doc.SelectNodes("//*[@id and @kind]"))
                    AddFieldAddress((XmlElement)node);
            }
            return docs;
        }

        public void Dispose()
        {
            addressInterfaces.Clear();
            fieldAddresses.Clear();
        }
    }
}
