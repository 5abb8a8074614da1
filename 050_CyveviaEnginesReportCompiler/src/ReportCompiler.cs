using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Cyvevia.Engines.ReportCompiler.AjReport;

namespace Cyvevia.Engines.ReportCompiler
{
    /// <summary>
    /// Compiles an office text template (zip with content.xml and styles.xml) against the data
    /// of its address interfaces (CA, DC), in content.xml and in styles.xml (headers, footers).
    /// Template elements, by local name:
    /// - field: an "address" child (the field address; its "kind" picks the interface) and an
    ///   optional "format" child (the format element the interfaces read; without it the default
    ///   field format). Optional attributes: "sum-ref" (the value is added to that sum) and "xbrl"
    ///   (the XBRL tag; with AddXBRL the value is written as an xbrl-field element). It is
    ///   replaced by the formatted value.
    /// - sum: "ref" names the sum, "total" = "on" takes the running total; a "format" child. It is
    ///   replaced by the formatted sum.
    /// - section: an optional "condition" attribute in the condition language, where "[id]" is
    ///   the address element with that id; an optional "loop" child holding the address of the
    ///   list to repeat over; "hide-empty" = "on" drops an instance whose fields are all empty;
    ///   the "content" child is what is written (once, or once per list element).
    /// - sec (as the template's text writer writes sections): "condition", "loop-addr-ref" ("[id]"),
    ///   "anything-in-fields" = "on" as hide-empty; its children are the content.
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
        private void AddFieldAddress(XmlElement fldAddressElement)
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
        /// Opens the template package, registers its field addresses (elements with both "id" and
        /// "kind") and compiles content.xml and styles.xml in memory; the package is not changed.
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
            Compile(docs.Content);
            Compile(docs.Styles);
            return docs;
        }

        private CompilerEnvironmentList envList;
        private SumReferences sums;
        private CompilerExpressionEvaluator evaluator;
        private Stack<ContentData> contentStack;

        private void Compile(XmlDocument doc)
        {
            envList = new CompilerEnvironmentList();
            sums = new SumReferences();
            evaluator = new CompilerExpressionEvaluator();
            contentStack = new Stack<ContentData>();
            contentStack.Push(new ContentData());
            CompileChildren(doc.DocumentElement);
        }

        private void CompileChildren(XmlNode parent)
        {
            XmlNode child = parent.FirstChild;
            while (child != null)
            {
                XmlNode next = child.NextSibling;
                XmlElement element = child as XmlElement;
                if (element != null)
                {
                    switch (element.LocalName)
                    {
                        case "field":
                            Replace(element, CompileField(element));
                            break;
                        case "sum":
                            Replace(element, CompileSum(element));
                            break;
                        case "section":
                        case "sec":
                            CompileSection(element);
                            break;
                        default:
                            CompileChildren(element);
                            break;
                    }
                }
                else if (child is XmlText)
                {
                    contentStack.Peek().FoundText(child.Value.Trim());
                }
                child = next;
            }
        }

        private static void Replace(XmlElement element, XmlNode replacement)
        {
            element.ParentNode.ReplaceChild(replacement, element);
        }

        private static XmlElement Child(XmlElement element, string localName)
        {
            foreach (XmlNode node in element.ChildNodes)
            {
                if (node is XmlElement && node.LocalName == localName)
                    return (XmlElement)node;
            }
            return null;
        }

        /// <summary>The field's format element, else the default field format, else an empty one.</summary>
        private XmlElement FormatOf(XmlElement element)
        {
            XmlElement format = Child(element, "format");
            if (format != null)
                return format;
            XmlDocument doc = new XmlDocument();
            if (!string.IsNullOrEmpty(defaultFieldFormat) && defaultFieldFormat.TrimStart().StartsWith("<"))
                doc.LoadXml(defaultFieldFormat);
            else
                doc.AppendChild(doc.CreateElement("format"));
            return doc.DocumentElement;
        }

        private XmlNode CompileField(XmlElement field)
        {
            XmlElement address = Child(field, "address");
            if (address == null)
                throw new ReportCompilerException("Field without address", field);
            XmlElement format = FormatOf(field);
            CompilerAddressInterface addressInterface = GetInterfaceThatHandlesAddress(address);
            if (addressInterface == null)
                throw new ReportCompilerException("No interface handles the address kind \"" + address.GetAttribute("kind") + "\"", field);

            string xbrlTag = field.GetAttribute("xbrl");
            XbrlData xbrlData = AddXBRL && xbrlTag.Length > 0 ? new XbrlData() : null;
            string text;
            switch (addressInterface.getFieldType(envList, address).get_Renamed())
            {
                case CompilerFieldType.NUMBER:
                    text = addressInterface.formatNumberFieldData(envList, address, format, defaultDivider ?? new NumericDivider(1, null), xbrlData);
                    break;
                case CompilerFieldType.STRING:
                    text = addressInterface.formatStringFieldData(envList, address, format, xbrlData);
                    break;
                case CompilerFieldType.BOOLEAN:
                    text = addressInterface.formatBooleanFieldData(envList, address, format, xbrlData);
                    break;
                case CompilerFieldType.DATE:
                    text = addressInterface.formatDateFieldData(envList, address, format, xbrlData);
                    break;
                case CompilerFieldType.TIME:
                    text = addressInterface.formatTimeFieldData(envList, address, format, xbrlData);
                    break;
                case CompilerFieldType.BASEFIELD:
                    CompilerBaseFieldInterface baseField = addressInterface.getBaseFieldData(envList, address);
                    text = baseField != null ? baseField.formatFieldData(format) : "";
                    break;
                default:
                    text = "";
                    break;
            }

            ContentData content = contentStack.Peek();
            content.FoundField();
            if (text.Length > 0)
                content.FoundFieldWithData();

            XmlDocument doc = field.OwnerDocument;
            string sumRef = field.GetAttribute("sum-ref");
            if (sumRef.Length == 0 && UseSumFieldAddress)
                sumRef = address.GetAttribute("id");
            if (sumRef.Length > 0)
            {
                NumberFormatInfo dec = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
                FormatCompilerValues.initDecimalFormatSymbols(dec, format);
                sums.UpdateDecimalFormatSymbols(dec);
                XmlElement rendered = doc.CreateElement("value");
                rendered.InnerText = text;
                sums.AddRefValue(sumRef, rendered);
            }

            string attr = XbrlAttribute(xbrlTag, xbrlData, text, out bool continued);
            if (string.IsNullOrEmpty(attr))
                return doc.CreateTextNode(text);
            XmlElement xbrlField = doc.CreateElement("xbrl-field");
            xbrlField.SetAttribute("attr", attr);
            if (xbrlData.valueType == XbrlValueType.Numeric)
                xbrlField.SetAttribute("num", "");
            if (continued)
                xbrlField.SetAttribute("cont", "");
            xbrlField.InnerText = text;
            return xbrlField;
        }

        /// <summary>The inline XBRL attributes of a tagged value from the XBRL data API; null or "" (the API's answer) when nothing is tagged.</summary>
        private string XbrlAttribute(string xbrlTag, XbrlData xbrlData, string text, out bool continued)
        {
            continued = false;
            IXbrlDataApi api = AjHtmlOutputer.DataAPI;
            if (xbrlData == null || api == null)
                return null;
            switch (xbrlData.valueType)
            {
                case XbrlValueType.Numeric:
                    return api.getXBRLInfoNumeric(WpDataId, xbrlTag, xbrlData.numValue, xbrlData.decimals, xbrlData.scale, xbrlData.xbrlNumFormat);
                case XbrlValueType.String:
                    return api.getXBRLInfoStr(WpDataId, xbrlTag, text, out continued);
                case XbrlValueType.Bool:
                    return api.getXBRLInfoBool(WpDataId, xbrlTag, xbrlData.boolValue);
                case XbrlValueType.Date:
                    return api.getXBRLInfoDate(WpDataId, xbrlTag, xbrlData.dateValue, xbrlData.xbrlDateFormat);
                default:
                    return null;
            }
        }

        private XmlNode CompileSum(XmlElement sum)
        {
            SumDataItem item = sums.GetRefValue(sum.GetAttribute("ref"));
            bool total = sum.GetAttribute("total").Equals("on");
            string text = "";
            if (item != null && !(total ? item.nothingTotalValue : item.nothingValue))
                text = FormatCompilerValues.formatDouble(total ? item.totalValue : item.value_Renamed, FormatOf(sum), null);
            contentStack.Peek().ContainsSumField = true;
            return sum.OwnerDocument.CreateTextNode(text);
        }

        /// <summary>
        /// A "section", or a "sec" as the template's text writer writes it: its children are the content, its loop
        /// address is "loop-addr-ref" (the address element "[id]" names), "anything-in-fields" = "on" is hide-empty.
        /// </summary>
        private void CompileSection(XmlElement section)
        {
            bool sec = section.LocalName == "sec";
            string condition = section.GetAttribute("condition");
            XmlElement content = sec ? section : Child(section, "content");
            XmlElement loop = sec ? null : Child(section, "loop");
            XmlElement loopAddress = loop != null ? Child(loop, "address") : null;
            string loopRef = sec ? section.GetAttribute("loop-addr-ref").Trim() : "";
            if (loopRef.StartsWith("[") && loopRef.EndsWith("]"))
                loopAddress = GetFieldAddressAttributesForRef(loopRef.Substring(1, loopRef.Length - 2));
            XmlNode parent = section.ParentNode;
            if (content != null)
            {
                if (loopAddress == null)
                {
                    if (condition.Length == 0 || evaluator.parseExpression(this, envList, condition))
                        WriteSectionInstance(section, content);
                }
                else
                {
                    CompilerAddressInterface addressInterface = GetInterfaceThatHandlesAddress(loopAddress);
                    if (addressInterface == null)
                        throw new ReportCompilerException("No interface handles the loop address kind \"" + loopAddress.GetAttribute("kind") + "\"", section);
                    CompilerListInterface list = addressInterface.getListInterface(envList, loopAddress);
                    if (list != null)
                    {
                        envList.add(list);
                        try
                        {
                            for (list.first(); !list.eol(); list.next())
                            {
                                if (condition.Length == 0 || evaluator.parseExpression(this, envList, condition))
                                    WriteSectionInstance(section, content);
                            }
                        }
                        finally
                        {
                            envList.removeLastItem();
                        }
                    }
                }
            }
            parent.RemoveChild(section);
        }

        /// <summary>
        /// Writes a compiled copy of the content before the section. With hide-empty, a copy
        /// whose fields are all empty is dropped, and so are the sums it added.
        /// </summary>
        private void WriteSectionInstance(XmlElement section, XmlElement content)
        {
            XmlElement copy = (XmlElement)content.CloneNode(true);
            ContentData data = new ContentData();
            contentStack.Push(data);
            sums.Push();
            CompileChildren(copy);
            contentStack.Pop();
            bool hide = section.GetAttribute(section.LocalName == "sec" ? "anything-in-fields" : "hide-empty").Equals("on") && data.FieldExist && !data.ValueInAnyField;
            sums.Pop(hide);
            if (hide)
                return;
            contentStack.Peek().Concat(data);
            while (copy.FirstChild != null)
                section.ParentNode.InsertBefore(copy.FirstChild, section);
        }

        public void Dispose()
        {
            addressInterfaces.Clear();
            fieldAddresses.Clear();
        }
    }
}
