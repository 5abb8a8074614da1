#region XmlStorage.cs
// --- XmlStorage.cs ---
// Stores and retrieves an XML representation of data.
#endregion

#region Usings
using System;
using System.IO;
using System.Xml;
using System.Globalization;
#endregion

namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>
    /// Enables XML files to be stored and retrieved from the engine.
    /// </summary>
    public class XmlStorage
    {
        /// <summary>
        /// -1 marks an unset path part: GetRootAsXml passes it for every part but the root,
        /// actualFormInstance uses it to accept any instance, and row checks treat it as "no row".
        /// </summary>
        private const int BinMetaTop = -1;

        //XML
        private const string EndlessRowCount = "RowCount";
        /// <summary>
        /// Put in front of form names read from the XML before they are looked up in the engine;
        /// CrackedBinPath strips a leading character from form names when writing, so the XML holds
        /// the names without it.
        /// </summary>
        private const string FormPrefix = "B";
        /// <summary>
        /// A page appears in string paths as this prefix followed by its number, for example
        /// "sid2"; CrackBinPath skips these three characters to get the page text.
        /// </summary>
        private const string PagePrefix = "sid";
        /// <summary>
        /// The written tree is dcxml, holding meta (with the version) and root; under root come
        /// nested form, instance and page elements. Each attribute is an a element whose text is
        /// its path without the root, with an l child (locked flag) and a v child (value).
        /// </summary>
        private const string DcXmlFile = "dcxml";
        private const string VersionElement = "presentyearversion";
        private const string VisualVersionElement = "visualversion";
        private const string ApplicationElement = "application";
        private const string MetaElement = "meta";
        private const string RootElement = "root";
        private const string FormElement = "form";
        private const string InstanceElement = "instance";
        private const string PageElement = "page";
        private const string AttributeStrPathElement = "a";
        private const string ValueElement = "v";
        private const string LockedElement = "l";
        /// <summary>
        /// Literal texts written in a v element for nothing and undefined values; when reading,
        /// both become the engine's nothing value, so the difference between them is not kept.
        /// </summary>
        private const string ValueNothing = "nothing";
        private const string ValueUndefined = "undefined";
        /// <summary>
        /// Attributes whose last path token equals this name are left out of the output unless
        /// writeRootAttribues is true, and only the constructor assigns that field.
        /// </summary>
        private const string RootNoAttributeName = "RootNo";


        /// <summary>
        /// Engine that all metadata queries, data reads, callbacks and value writes go through.
        /// </summary>
        private DomKnow engine;
        /// <summary>
        /// A single XmlDocument reused by every public call; each call either clears it or reloads
        /// it before use.
        /// </summary>
        private XmlDocument document;
        /// <summary>
        /// Set on each GetRootAsXml call; when false, WriteAttributeElement skips attributes whose
        /// locked flag is 0.
        /// </summary>
        private bool writeUnLockedAttributes;
        private bool writeRootAttribues;
        /// <summary>
        /// Set to true by HandleNodeList when a form instance is read under a version mismatch and
        /// the command 302 callback returns null; together with doConversionCallbackForThisPage it
        /// sends values through SetAttributeValueWithConversion.
        /// </summary>
        private bool doConversionCallbackForEachAttribute;
        /// <summary>
        /// Decided again at each page element; values are converted only while both this and
        /// doConversionCallbackForEachAttribute are true.
        /// </summary>
        private bool doConversionCallbackForThisPage;
        /// <summary>
        /// readOneForm, oneFormName and actualFormInstance limit reading to one form instance;
        /// actualFormInstance can be moved by CreateForm and is handed back to
        /// WriteOneFormXmlToRoot's caller.
        /// </summary>
        private bool readOneForm;
        private string oneFormName;
        private int actualFormInstance;
        /// <summary>
        /// Decimal text of the root id being read, set by InternalReadToDOM; IncludeRoot puts it in
        /// front of the root-less paths found in the XML.
        /// </summary>
        private string RootIdStr;
        /// <summary>
        /// One shared instance, overwritten on every CrackBinPath call, so its fields only describe
        /// the path cracked most recently, including during the recursive walks.
        /// </summary>
        private CrackedBinPath fcrackedBinPath;
        /// <summary>
        /// Cleared at the start of each read and filled from the meta elements; PresetYearVersion
        /// is the archived version compared with the caller's.
        /// </summary>
        private DcXmlArchiveMetadata dcXmlArchiveMetadata;
        /// <summary>
        /// Empty, so every created element has no namespace.
        /// </summary>
        private string xmlNamespaceUri;

        // This number format is required to convert between the string and double
        // representation of a value with dangerous results if differences occurs in language settings.
        private static readonly NumberFormatInfo DelfDoubleNumberFormat;

        static XmlStorage()
        {
            // Clone is needed because the NumberFormat of InvariantCulture is read-only; the clone
            // has no group separator and uses "." for decimals, so for example 1234.5 is written
            // as "1234.5" and parsed back the same way under any current culture.
            DelfDoubleNumberFormat = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            DelfDoubleNumberFormat.NumberGroupSeparator = "";
            DelfDoubleNumberFormat.NumberDecimalSeparator = ".";
            DelfDoubleNumberFormat.CurrencyDecimalSeparator = ".";
            DelfDoubleNumberFormat.CurrencyGroupSeparator = "";
        }

        /// <summary>Create the XmlStorage object with the Engine instance.</summary>
        /// <param name="engine"> Engine</param>
        public XmlStorage(DomKnow engine)
        {
            document = new XmlDocument();
            xmlNamespaceUri = string.Empty;
            writeUnLockedAttributes = false;
            writeRootAttribues = false;
            doConversionCallbackForEachAttribute = false;
            doConversionCallbackForThisPage = false;
            readOneForm = false;
            // Same value as BinMetaTop: until a one-form read sets it, every instance is accepted.
            actualFormInstance = -1;
            oneFormName = string.Empty;
            // Built from the constructor parameter, so it shares this class's engine.
            fcrackedBinPath = new CrackedBinPath(engine);
            dcXmlArchiveMetadata = new DcXmlArchiveMetadata();
            this.engine = engine;
        }

        /// <summary>
        /// Transforms an xml document with the specified domknow path.
        /// </summary>
        /// <param name="rootId"> the root id </param>
        /// <param name="version"> the version </param>
        /// <param name="xmlString"> xml string </param>
        /// <param name="writeUnLockedAttr"> whether to save unlocked attributes or not (optional, default is false)</param>
        /// <returns> whether it was transformed or not </returns>
        public bool GetRootAsXml(int rootId, string version, ref string xmlString, bool writeUnLockedAttr = false)
        {
            // Path with only the root set, so the first WalkMetadata call lists the forms of that
            // root.
            Path path = new Path(this.engine, BinMetaTop, BinMetaTop, rootId, BinMetaTop, BinMetaTop);
            this.writeUnLockedAttributes = writeUnLockedAttr;

            // dcxml
            this.document.RemoveAll();
            XmlNode dcxmlNode = this.document.CreateNode(XmlNodeType.Element, DcXmlFile, this.xmlNamespaceUri);
            this.document.AppendChild(dcxmlNode);

            // meta
            XmlNode metaNode = this.document.CreateNode(XmlNodeType.Element, MetaElement, this.xmlNamespaceUri);
            dcxmlNode.AppendChild(metaNode);

            // version
            XmlNode versionNode = this.document.CreateNode(XmlNodeType.Element, VersionElement, this.xmlNamespaceUri);
            metaNode.AppendChild(versionNode);
            versionNode.InnerText = version;

            // root
            XmlNode rootNode = this.document.CreateNode(XmlNodeType.Element, RootElement, this.xmlNamespaceUri);
            dcxmlNode.AppendChild(rootNode);
            // The root element's text is always "0", whatever rootId is; reading ignores this text
            // and uses the rootId passed to it instead.
            rootNode.InnerText = "0";
            // Fills the root element with form, instance, page and attribute elements; the bool it
            // returns is not used here.
            this.WalkMetadata(path, rootNode);
            StringWriter sw = new StringWriter();
            // Formatting.None writes the XML with no added indentation or line breaks.
            XmlTextWriter xw = new XmlTextWriter(sw) { Formatting = Formatting.None };
            this.document.Save(xw);
            xmlString = sw.ToString();
            // This method returns true on every path that finishes; failures inside WalkMetadata
            // only leave parts out.
            return true;
        }

        /// <summary>
        /// Parses the xml and writes it to the document.
        /// </summary>
        /// <param name="rootId"> the root id </param>
        /// <param name="xmlString"> xml string </param>
        /// <param name="version"> the version </param>
        /// <returns> whether it was parsed or not </returns>
        public bool WriteXmlToRoot(int rootId, string xmlString, ref string version)
        {
            // Clears the one-form settings that an earlier WriteOneFormXmlToRoot call may have
            // left, so every form and instance in the XML is read.
            this.dcXmlArchiveMetadata.Clear();
            this.readOneForm = false;
            this.oneFormName = string.Empty;
            this.actualFormInstance = BinMetaTop;
            // LoadXml replaces the shared document's content; malformed XML throws an XmlException
            // before any engine state changes.
            this.document.LoadXml(xmlString);
            // The result is false only when the archived version differs and the version callback
            // rejects it; the caller's version is replaced with the archived one.
            return this.InternalReadToDOM(rootId, ref version);
        }


        /// <summary>
        /// Parses the xml and writes one form to the document.
        /// </summary>
        /// <param name="rootId"> the root id </param>
        /// <param name="xmlString"> xml string </param>
        /// <param name="formName"> form name to write </param>
        /// <param name="instance"> form instance to write </param>
        /// <param name="version"> the version </param>
        /// <returns> whether it was parsed or not </returns>
        public bool WriteOneFormXmlToRoot(int rootId, string xmlString, string formName, ref int instance, ref string version)
        {
            // Metadata is cleared and the XML loaded before the one-form settings are stored;
            // HandleNodeList reads these settings to decide which subtrees to enter.
            this.dcXmlArchiveMetadata.Clear();
            this.document.LoadXml(xmlString);
            this.readOneForm = true;
            this.oneFormName = formName;
            // On entry this is the requested instance; CreateForm may move it to the next free
            // instance number.
            this.actualFormInstance = instance;
            bool ret = this.InternalReadToDOM(rootId, ref version);
            // Hands back the instance actually used, which differs from the request when
            // CreateForm had to try higher numbers.
            instance = this.actualFormInstance;
            return ret;
        }

        /// <summary>
        /// Read the field from the XML.
        /// </summary>
        /// <param name="rootId"> the root id </param>
        /// <param name="xmlString"> the xml where the field is </param>
        /// <param name="filePath"> file path </param>
        public BArg ReadOneField(int rootId, string xmlString, FilePath filePath)
        {
            this.dcXmlArchiveMetadata.Clear();
            this.document.LoadXml(xmlString);
            // Builds the root-less path text that WriteAttributeElement stores in each a element.
            // For example, form "F", instance 1, page 2, no group or endless, row -1, no field and
            // no attr gives "F 1 sid2 value"; parts that are unset are left out and a missing attr
            // becomes "value".
            string sidString = filePath.page > 0 ? " " + PagePrefix + filePath.page : string.Empty;
            string groupString = !string.IsNullOrEmpty(filePath.group) ? " " + filePath.group : string.Empty;
            string endlessString = !string.IsNullOrEmpty(filePath.endless) ? " " + filePath.endless : string.Empty;
            string fieldString = filePath.field >= 0 ? " " + BArg.fieldPrefix + filePath.field : string.Empty;
            string attrString = !string.IsNullOrEmpty(filePath.attr) ? " " + filePath.attr : " value";
            string stringPath = filePath.form + " " + filePath.inst + sidString + groupString + endlessString + (filePath.row != BinMetaTop ? " " + filePath.row : string.Empty) + fieldString + attrString;
            XmlNode fieldNode = null;
            // Searches the whole document depth-first for the first a element whose text equals
            // the built path.
            this.GetFieldNode(this.document.ChildNodes, stringPath, ref fieldNode);
            if (fieldNode == null)
            {
                // No attribute with this path is stored in the XML.
                return BArg.FAIL;
            }

            // Stays 0 (unlocked) when there is no l element; int.Parse throws on an l text that is
            // not an integer.
            int locked = 0;
            // Stays null when the a element has no v child.
            string value = null;
            for (int i = 0; i < fieldNode.ChildNodes.Count; i++)
            {
                XmlNode node = fieldNode.ChildNodes[i];
                if (node.NodeType == XmlNodeType.Element)
                {
                    if (node.Name == LockedElement)
                    {
                        locked = int.Parse(this.GetFirstNodeValue(node.ChildNodes));
                    }
                    // The l and v children are checked separately, so each matching child
                    // overwrites the earlier value.
                    if (node.Name == ValueElement)
                    {
                        value = this.GetFirstNodeValue(node.ChildNodes);
                    }
                }
            }
            // The value is always returned as a string, whatever type the attribute had when it
            // was written; a locked text of 1 marks it locked.
            var v = new ValueString(value);
            Type t = Type.typeString;
            // The command number 348 is passed through unchanged to the BArg that carries the
            // result.
            var ret = new BArg(this.engine, 348);
            ret.appendParam(v, locked == 1, t);
            return ret;
        }
        
        #region private read functions

        /// <summary>
        /// Depth-first search that stops at the first match; the ref parameter carries the result
        /// up through the recursion, and the check at the top of the loop stops sibling nodes being
        /// searched once a deeper call has found it.
        /// </summary>
        private void GetFieldNode(XmlNodeList nodes, string stringPath, ref XmlNode fieldNode)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                if (fieldNode != null)
                    return;

                XmlNode node = nodes[i];
                switch (node.NodeType)
                {
                    case XmlNodeType.Text:
                        break;
                    case XmlNodeType.Element:
                        if (node.Name == AttributeStrPathElement)
                        {
                            // Only the first child of the a element is compared, and only when it
                            // is a text node, which is where WriteAttributeElement puts the path.
                            string actStrPath = this.GetFirstNodeValue(node.ChildNodes);
                            
                            if (actStrPath == stringPath)
                            {
                                fieldNode = nodes[i];
                                return;
                            }
                        }
                        break;
                }
                // Non-matching elements, including a elements whose path differs, are still
                // searched below them.
                if (node.HasChildNodes)
                {
                    this.GetFieldNode(node.ChildNodes, stringPath, ref fieldNode);
                }
            }
        }
#endregion

        /// <summary>
        /// Builds the XML tree for binPath by asking the engine for its children (CmdListChildren)
        /// and turning each child into an element or a recursive walk. Form and instance children
        /// get their own elements and are walked into; page children are walked into a page
        /// element; endless groups are walked once per row; attributes are written as a elements.
        /// The result is false after an attribute was written, otherwise the value from the last
        /// recursive call.
        /// </summary>
        private bool WalkMetadata(Path binPath, XmlNode parentElement)
        {
            bool doNextNode = true;
            XmlNode lastNodeOfType = null;

            var arg = new BArg(this.engine, Section.CmdListChildren);
            arg.root = binPath.Root;
            arg.attr = binPath.Attr;
            arg.form = binPath.Form;
            arg.inst = binPath.Inst;
            arg.row = binPath.Row;
            arg.Package = this.engine.Package;
            BArg argResult;
            // Finds the section that handles the listing command for this path; without it nothing
            // below this path is written.
            SectionEnv lookup = this.engine.findSection(arg.getMeta());

            if (lookup != null && lookup.section != null)
            {
                try 
                {
                    argResult = lookup.section.execCmd(arg, lookup.env);
                } 
                catch (UndoException)
                {
                    // An UndoException from the section is handled like a failed command: this
                    // branch simply writes nothing.
                    argResult = BArg.FAIL;
                }
            }
            else
            { 
                argResult = BArg.FAIL;
            }

            if (argResult == BArg.FAIL)
            {
                return doNextNode; 
            }
            else
            {
                // Copies the listing result into arg so the loop below works on its parameters.
                CopyResultToArgument(argResult, arg);
                if (arg.params_Renamed == null)
                {
                    return doNextNode; 
                }

                // Each parameter's Meta describes one child; its tag says whether it is a form,
                // instance, page, endless group or attribute.
                for (int i = 0; i < arg.params_Renamed.Length; i++)
                {
                    int tag = arg.params_Renamed[i].Meta.tag;
                    // Parameters tagged EncodedForArguments or BinMeta are not child paths and are
                    // skipped.
                    if (tag != (int)Type.SpecialTypes.EncodedForArguments && tag != (int)Type.SpecialTypes.BinMeta)
                    {
                        Meta meta = arg.params_Renamed[i].Meta;
                        Path path = new Path(this.engine, meta.Form, meta.Attr, meta.Root, meta.Inst, meta.Row);
                        // Cracks the child path into root, form name, instance and page text in
                        // the shared fcrackedBinPath; the tag picks which final token is kept.
                        this.fcrackedBinPath.CrackBinPath(path, tag);
                        switch (tag)
                        {
                            case Form.TagForm:
                                XmlNode formElement = this.document.CreateNode(XmlNodeType.Element, FormElement, this.xmlNamespaceUri);
                                formElement.InnerText = this.fcrackedBinPath.FormName;
                                parentElement.AppendChild(formElement);
                                // lastNodeOfType stays set for later children in this loop, so
                                // later children that are not attributes, pages or endless groups
                                // are walked into the most recent form or instance element created
                                // here.
                                lastNodeOfType = formElement;
                                break;
                            case Form.TagInstance:
                                XmlNode instanceElement = this.document.CreateNode(XmlNodeType.Element, InstanceElement, this.xmlNamespaceUri);
                                instanceElement.InnerText = this.fcrackedBinPath.Instance;
                                parentElement.AppendChild(instanceElement);
                                lastNodeOfType = instanceElement;
                                break;
                            case Group.TagPage:
                                XmlNode pageElement = this.document.CreateNode(XmlNodeType.Element, PageElement, this.xmlNamespaceUri);
                                pageElement.InnerText = this.fcrackedBinPath.Page;
                                // The page's children are written into the new element before it
                                // is attached, so that it can be dropped when empty.
                                doNextNode = this.WalkMetadata(path, pageElement);
                                // Pages with no written attributes are left out of the XML.
                                if (pageElement.ChildNodes.Count > 0)
                                {
                                    parentElement.AppendChild(pageElement);
                                }
                                break;
                            case Group.TagEndless:
                                // The row count comes from the group's RowCount attribute; 0
                                // (including a failed read) writes no rows.
                                int rowCount = this.GetEndlessRowCount(this.fcrackedBinPath);
                                if (rowCount > 0)
                                {
                                    // For example a count of 3 walks rows 0, 1 and 2; rows get no
                                    // element of their own and are written into the same parent,
                                    // so each attribute's path text carries its row.
                                    for (int rowNum = 0; rowNum <= rowCount - 1; rowNum++)
                                    {
                                        path = path.row(rowNum);
                                        this.fcrackedBinPath.CrackBinPath(path, (int)Type.SpecialTypes.BinMeta);
                                        this.WalkMetadata(path, parentElement);
                                    }
                                }
                                break;
                            case Attr.TagAttr:
                                // An attribute has no children to walk; doNextNode becomes false
                                // whether or not the attribute was actually written.
                                doNextNode = false;
                                this.WriteAttributeElement(parentElement, this.fcrackedBinPath);
                                break;
                        }

                        // walk those with children nodes left
                        if (tag != Attr.TagAttr && tag != Group.TagPage && tag != Group.TagEndless) // not attributes, endless or pages
                        {
                            // Must walk to the end
                            if (lastNodeOfType != null)
                            {
                                // Children of a form or instance go inside the element just
                                // created for it.
                                doNextNode = this.WalkMetadata(path, lastNodeOfType);
                            }
                            else
                            {
                                // With no form or instance element created yet in this call,
                                // children go into the current parent.
                                doNextNode = this.WalkMetadata(path, parentElement);
                            }
                        }
                    }
                }
            }
            return doNextNode;
        }

        /// <summary>
        /// Writes one a element with its l and v children for an attribute, or nothing. It returns
        /// false when the attribute is unlocked and writeUnLockedAttributes is false, or when
        /// ExcludeAttribute matches, and true once the element is added.
        /// </summary>
        private bool WriteAttributeElement(XmlNode parentElement, CrackedBinPath crackedBinPath)
        {
            // Reads the attribute's data straight from the engine's form node at BinPath.Form and
            // attribute node at BinPath.attr; the first parameter holds the value and its locked
            // flag.
            BArg getLocked = new BArg(this.engine, Section.CmdGetData, crackedBinPath.BinPath.meta());
            ((Attr)((Form)this.engine.subNode[crackedBinPath.BinPath.Form]).node[crackedBinPath.BinPath.attr]).cmDCBGetData2(getLocked);

            if (getLocked.params_Renamed[0].locked == 0 && !this.writeUnLockedAttributes)
            {
                // Don't write attribute if it's unlocked
                return false;
            }

            if (this.ExcludeAttribute(crackedBinPath))
            {
                return false;
            }

            string attributeValue = string.Empty;
            // Undefined is checked before nothing, so a value that is both is written as
            // "undefined".
            if (getLocked.params_Renamed[0].value_Renamed.Undefined)
            {
                attributeValue = ValueUndefined;
            }
            else if (getLocked.params_Renamed[0].value_Renamed.Nothing)
            {
                attributeValue = ValueNothing;
            }
            else
            {
                // The attribute's type decides how its value is turned into text, so the same
                // formats must be handled by CreateSetDataBArg when reading back.
                BArg getType = new BArg(this.engine, Section.CmdGetType, crackedBinPath.BinPath.meta());
                SectionEnv lookup = this.engine.findSection(getType.getMeta());
                BArg attrType = null;
                if (lookup != null && lookup.section != null)
                {
                    try 
                    {
                        attrType = lookup.section.execCmd(getType, lookup.env);
                    } 
                    catch (UndoException)
                    {
                        attrType = BArg.FAIL;
                    }
                }
                
                if (attrType == null || attrType == BArg.FAIL)
                {
                    // When the type cannot be found the value is stored as "nothing" and reads
                    // back as the nothing value.
                    attributeValue = ValueNothing;
                }
                else
                {
                    switch (attrType.params_Renamed[0].Meta.type.TypeNo)
                    {
                        case Type.TYPE_INT:
                        case Type.TYPE_ONEWAY:
                        case Type.TYPE_HIDDEN:
                        case Type.TYPE_SEPARATOR:
                            // Int-like types are written with int.ToString, which uses the current
                            // culture's format.
                            attributeValue = BParam.getValueInt(getLocked.params_Renamed[0]).ToString();
                            break;
                        case Type.TYPE_BOOL:
                            // "True" and "False" are the texts that bool.Parse accepts in
                            // CreateSetDataBArg.
                            attributeValue = BParam.getValueBool(getLocked.params_Renamed[0]) ? "True": "False";
                            break;
                        case Type.TYPE_DOUBLE:
                        case Type.TYPE_PERCENT:
                        case Type.TYPE_CHECKBOX:
                            // Double-based types use the fixed number format, so 0.25 is written
                            // "0.25" in every culture and parsed back with the same format.
                            attributeValue = BParam.getValueDouble(getLocked.params_Renamed[0]).ToString(DelfDoubleNumberFormat);
                            break;
                        case Type.TYPE_CURRENCY:
                            attributeValue = BParam.getValueDouble(getLocked.params_Renamed[0]).ToString(DelfDoubleNumberFormat);
                            break;
                        case Type.TYPE_STRING:
                            attributeValue = BParam.getValueString(getLocked.params_Renamed[0]);
                            break;
                        case Type.TYPE_DATE:
                            // Dates and SSNs are written as their encoded text with
                            // RemoveDateAndSsnSyntax applied; CreateSetDataBArg re-encodes a date
                            // with EncodedParser.Date when reading.
                            attributeValue = EncodedParser.RemoveDateAndSsnSyntax(BParam.getValueEncoded(getLocked.params_Renamed[0]));
                            break;
                        case Type.TYPE_SSN:
                            attributeValue = EncodedParser.RemoveDateAndSsnSyntax(BParam.getValueEncoded(getLocked.params_Renamed[0]));
                            break;
                        case Type.TYPE_ANY:
                            // Values of any type are written as their raw encoded text; when
                            // reading they are tagged EncodedForArguments.
                            attributeValue = BParam.getValueEncoded(getLocked.params_Renamed[0]);
                            break;
                    }
                }
            }

            XmlNode attributeElement = this.document.CreateNode(XmlNodeType.Element, AttributeStrPathElement, this.xmlNamespaceUri);
            parentElement.AppendChild(attributeElement);
            // The a element's text is the attribute's string path without its root token, so an
            // archive can be read into a different root; setting InnerText before adding l and v
            // keeps the path as the first child, which is what GetFirstNodeValue reads.
            attributeElement.InnerText = this.ExcludeRoot(crackedBinPath.StringPath);

            XmlNode lockedElement = this.document.CreateNode(XmlNodeType.Element, LockedElement, this.xmlNamespaceUri);
            attributeElement.AppendChild(lockedElement);
            // The locked flag is written as an integer; readers treat 1 as locked.
            lockedElement.InnerText = BParam.getLocked(getLocked.params_Renamed[0]).ToString();

            XmlNode valueElement = this.document.CreateNode(XmlNodeType.Element, ValueElement, this.xmlNamespaceUri);
            attributeElement.AppendChild(valueElement);
            // Types not handled in the switch leave an empty value text.
            valueElement.InnerText = attributeValue;

            return true;
        }

        /// <summary>
        /// Reads an endless group's row count from the attribute addressed by its string path plus
        /// " RowCount".
        /// </summary>
        private int GetEndlessRowCount(CrackedBinPath crackedBinPath)
        {
            string strPath = crackedBinPath.StringPath + " " + EndlessRowCount;
            Path path = new Path(engine, strPath);
            BArg getRowCount = new BArg(this.engine, Section.CmdGetData, path.meta());
            int ret;
            try
            {
                ((Attr)((Form)this.engine.subNode[path.Form]).node[path.attr]).cmDCBGetData2(getRowCount);
                ret = BParam.getValueInt(getRowCount.params_Renamed[0]);
            }
            catch (IndexOutOfRangeException)
            {
                // An index that is out of range while finding the node or reading its first
                // parameter is treated as zero rows; other exceptions propagate.
                ret = 0;
            }

            return ret;
        }
        
        #region private write functions
        /// <summary>
        /// Walks the loaded XML in document order and applies it to the engine, keeping the current
        /// root, form, instance, page, path and locked flag in assemblage. The order matters: the
        /// meta version comes before root, so SameVersion is known when instances are created, and
        /// each a element's path and l come before its v, so the value is written with the right
        /// path and flag. The setters of assemblage clear the lower levels when a higher one
        /// changes.
        /// </summary>
        private void HandleNodeList(XmlNodeList nodeList, DcReadAssemblage assemblage, ref string version)
        {
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode node = nodeList[i];
                switch (node.NodeType)
                {
                    case XmlNodeType.Text:
                        break;
                    case XmlNodeType.Element:
                        if (node.Name == AttributeStrPathElement)
                        {
                            // Stores the path of the attribute whose l and v follow; the value is
                            // only applied when the v element is reached.
                            assemblage.StrPath = this.GetFirstNodeValue(node.ChildNodes);
                        }
                        else if (node.Name == LockedElement)
                        {
                            // int.Parse throws FormatException on a non-integer l text, which
                            // stops the read.
                            assemblage.Locked = int.Parse(this.GetFirstNodeValue(node.ChildNodes));
                        }
                        else if (node.Name == ValueElement)
                        {
                            // Applies the value at once, using the path and locked flag set by the
                            // a and l elements read before it.
                            this.HandleValue(assemblage, this.GetFirstNodeValue(node.ChildNodes));
                        }
                        else if (node.Name == PageElement)
                        {
                            // The page is read from the page element's own text before its
                            // children are walked.
                            string lastPage = assemblage.Page;
                            assemblage.Page = this.GetFirstNodeValue(node.ChildNodes);
                            // The page callback is only made when the page number changes and
                            // per-attribute conversion was switched on by an instance read under a
                            // version mismatch.
                            if (lastPage != assemblage.Page && this.doConversionCallbackForEachAttribute)
                            {
                                int formIndex = engine.getFormIndex(FormPrefix + assemblage.Form);
                                // Command 302 with the root, form index and instance; the page
                                // number goes in the parameter. StrPath still holds the path of
                                // the most recently read attribute.
                                BArg convCallback = new BArg(this.engine, 302, assemblage.RootId, formIndex, -1, assemblage.Instance, -1, null);
                                // int.Parse assumes the page text is numeric, as CrackBinPath
                                // writes it after dropping the prefix.
                                BParam actParam = new BParam(this.engine, ValueInt.New(int.Parse(assemblage.Page)), Type.typeInt);
                                FilePath callbackPath = new FilePath(this.IncludeRoot(assemblage.StrPath));
                                callbackPath.page = int.Parse(assemblage.Page);
                                actParam.setPath(callbackPath);
                                convCallback.appendParam(actParam);
                                if (this.engine.ConvCallback(convCallback) != null)
                                {
                                    // if page not known, do not read
                                    this.doConversionCallbackForThisPage = false;
                                }
                                else
                                {
                                    this.doConversionCallbackForThisPage = true;
                                }
                            }
                            else
                            {
                                // if no callback event or form version equals archived version,
                                // read xml according to metadata
                                this.doConversionCallbackForThisPage = false;
                            }
                        }
                        else if (node.Name == FormElement)
                        {
                            // Setting the form clears the instance and page held in assemblage.
                            assemblage.Form = this.GetFirstNodeValue(node.ChildNodes);
                        }
                        else if (node.Name == InstanceElement)
                        {
                            // Setting the instance clears the page held in assemblage.
                            assemblage.Instance = int.Parse(this.GetFirstNodeValue(node.ChildNodes));

                            // In a full read actualFormInstance is BinMetaTop, so every instance
                            // is created; in a one-form read only the requested one (or the one
                            // CreateForm moved to) is.
                            if (assemblage.Instance == this.actualFormInstance || this.actualFormInstance == BinMetaTop)
                            {
                                // create the form
                                int formIndex = this.engine.getFormIndex(FormPrefix + assemblage.Form);
                                if (!assemblage.SameVersion)
                                {
                                    // call callback procedure to check whether the element exists in current formdef
                                    // and to create the form
                                    BArg convCallback = new BArg(this.engine, 302, assemblage.RootId, formIndex, 0, assemblage.Instance, 0, null);
                                    BParam actParam = new BParam(this.engine, ValueInt.New(0), Type.typeInt);
                                    FilePath callbackPath = new FilePath(FormPrefix + assemblage.Form, assemblage.Instance);
                                    callbackPath.root = assemblage.RootId;
                                    actParam.setPath(callbackPath);
                                    convCallback.appendParam(actParam);
                                    if (this.engine.ConvCallback(convCallback) != null)
                                    {
                                        // if form not known, for example for missing documentation, show it
                                        this.CreateForm(assemblage, formIndex);
                                    }
                                    else
                                    {
                                        // tell ApCorrectionRemote that we are not able to handle this attributes
                                        // not supported => Conversion!!
                                        this.doConversionCallbackForEachAttribute = true;
                                    }
                                }
                                else
                                {
                                    // if no callback event or form version equals archived version,
                                    // create the form without asking
                                    this.CreateForm(assemblage, formIndex);
                                }
                            }
                        }
                        else if (node.Name == VersionElement)
                        {
                            // there is no "method" to get the actual version !!
                            this.dcXmlArchiveMetadata.PresetYearVersion = this.GetFirstNodeValue(node.ChildNodes);
                            // SameVersion stays false until this element is read, so XML without a
                            // version element treats every instance as a version mismatch.
                            assemblage.SameVersion = version == this.dcXmlArchiveMetadata.PresetYearVersion;
                            // The caller's version is replaced with the archived one through the
                            // ref parameter, whatever the comparison gave.
                            version = this.dcXmlArchiveMetadata.PresetYearVersion;
                            if (!assemblage.SameVersion)
                            {
                                // call callback procedure to check whether the element exists in current formdef
                                BArg convCallback = new BArg(this.engine, 405, new Meta(assemblage.RootId, BinMetaTop, BinMetaTop, BinMetaTop, BinMetaTop));
                                convCallback.appendParam(BParam.mkBParam(this.engine, this.dcXmlArchiveMetadata.PresetYearVersion));
                                if (this.engine.ConvCallback(convCallback) == null)
                                {
                                    // if no callback event or form version equals archived version, read xml according to metadata
                                    throw new NotSupportedException();
                                }
                            }
                        }
                        else if (node.Name == VisualVersionElement)
                        {
                            this.dcXmlArchiveMetadata.VisualVersion = this.GetFirstNodeValue(node.ChildNodes);
                        }
                        else if (node.Name == ApplicationElement)
                        {
                            this.dcXmlArchiveMetadata.ApplicationTitle = this.GetFirstNodeValue(node.ChildNodes);
                        }
                        break;
                }
                // Descends into child nodes after the node itself has been handled, so its text
                // has already updated assemblage.
                if (node.HasChildNodes)
                {
                    if (!this.readOneForm)
                    {
                        this.HandleNodeList(node.ChildNodes, assemblage, ref version);
                    }
                    else
                    {
                        // In one-form mode only subtrees with no form yet or the requested form,
                        // and with no instance yet or the current one, are entered. For example
                        // with form "A" instance 2, dcxml, meta and root are entered because Form
                        // is empty, a form "C" subtree is skipped, and "A" subtrees are entered
                        // only for instance 2.
                        if ((assemblage.Form == this.oneFormName || string.IsNullOrEmpty(assemblage.Form)) && (assemblage.Instance == this.actualFormInstance || assemblage.Instance == BinMetaTop))
                        {
                            this.HandleNodeList(node.ChildNodes, assemblage, ref version);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the form instance in the engine. In one-form mode a failed create is retried
        /// with higher instance numbers while the form accepts them, and the number reached is
        /// stored in both assemblage.Instance and actualFormInstance so that later instance checks
        /// still match.
        /// </summary>
        private void CreateForm(DcReadAssemblage assemblage, int formIndex)
        {
            BArg createForm = this.engine.createForm(assemblage.RootId, FormPrefix + assemblage.Form, assemblage.Instance);
            if (createForm == BArg.FAIL && this.readOneForm)
            {
                int confInstance = assemblage.Instance;
                // A negative form index means the form is unknown, so no retry is made and the
                // instance stays as requested.
                if (formIndex >= 0)
                {
                    Form confForm = (Form)this.engine.subNode[formIndex];
                    // For example, if instance 0 cannot be created, 1 is tried next, then 2, until
                    // a create succeeds or goodInstanceNo rejects the number; confInstance is left
                    // at the last number tried.
                    while (createForm == BArg.FAIL && confForm.goodInstanceNo(assemblage.RootId, ++confInstance))
                    {
                        createForm = this.engine.createForm(assemblage.RootId, FormPrefix + assemblage.Form, confInstance);
                    }
                }
                assemblage.Instance = confInstance;
                this.actualFormInstance = confInstance;
            }
        }

        /// <summary>
        /// Returns the text of the first child when it is a text node, otherwise an empty string;
        /// for &lt;form&gt;A&lt;instance&gt;…&lt;/instance&gt;&lt;/form&gt; it returns "A", which
        /// is why the writer sets each element's text before adding children.
        /// </summary>
        private string GetFirstNodeValue(XmlNodeList nodeList)
        {
            string ret = string.Empty;
            if (nodeList != null) 
            {
                if (nodeList.Count > 0)
                {
                    XmlNode node = nodeList[0];
                    if (node.NodeType == XmlNodeType.Text)
                    {
                        ret = node.InnerText;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Passes the current attribute path and locked flag with the value text.
        /// </summary>
        private void HandleValue(DcReadAssemblage assemblage, string value)
        {
            this.DoHandleValue(assemblage.StrPath, value, assemblage.Locked);
        }

        /// <summary>
        /// Turns one archived value into an engine value and sets it, directly or through the
        /// conversion callback.
        /// </summary>
        private void DoHandleValue(string strPath, string value, int locked)
        {
            // Paths in the XML have no root, so the root being read is put in front of them.
            strPath = this.IncludeRoot(strPath);
            FilePath callbackPath = new FilePath(strPath);
            // In a one-form read that moved to another instance, the value is redirected to that
            // instance; binPath below is still built from the path as written.
            if (callbackPath.inst != this.actualFormInstance && this.actualFormInstance != BinMetaTop)
            {
                callbackPath.inst = this.actualFormInstance;
            }

            Path binPath;
            try 
            {
                binPath = new Path(this.engine, strPath);
            }
            catch (System.Exception)
            {
                // A path the engine cannot parse skips this value without error.
                return;
            }

            // get the attribute from the metadata
            BArg setData;
            // Both placeholder texts become the engine's nothing value typed as any, with the
            // archived locked flag.
            if (value == ValueNothing || value == ValueUndefined)
            {
                setData = new BArg(this.engine, Section.CmdSetData, binPath.meta());
                setData.appendParam(new BParam(this.engine, global::Cyvevia.Engines.Delf.Base.ValueNothing.valueNothing, Type.typeAny));
                setData.params_Renamed[0].locked = locked;
            }
            else
            {
                // get the type from attribute
                BArg getType = new BArg(this.engine, 312, binPath.meta());
                SectionEnv lookup = this.engine.findSection(getType.getMeta());
                BArg attrType = null;
                if (lookup != null && lookup.section != null)
                {
                    try
                    {
                        attrType = lookup.section.execCmd(getType, lookup.env);
                    }
                    catch (UndoException)
                    {
                        attrType = BArg.FAIL;
                    }
                }
                
                if (attrType == null || attrType == BArg.FAIL)
                {
                    // This exception is not a NotSupportedException, so it passes through
                    // InternalReadToDOM after its finally block has run.
                    throw new Exception("Cannot get value type from engine.");
                }
                
                Meta meta = binPath.meta();
                // create the BArg
                setData = this.CreateSetDataBArg(meta, attrType.params_Renamed[0].Meta.type, value, locked);
            }

            Type attrType2 = setData.params_Renamed[0].Meta.type;
            Value valueOfAttr = setData.params_Renamed[0].value_Renamed;

            // change value if there is a conversion and event callback occures for this attribute
            if (this.doConversionCallbackForEachAttribute && this.doConversionCallbackForThisPage)
            {
                this.SetAttributeValueWithConversion(callbackPath, attrType2, valueOfAttr, binPath, locked);
            }
            else
            {
                // set value
                this.SetAttributeValueWithoutConversion(callbackPath, attrType2, valueOfAttr, locked);
            }
        }

        /// <summary>
        /// Parses the archived text into a value and type for command 317 carrying the locked flag.
        /// Int-like and bool types become ints, double-like types doubles, dates and SSNs encoded
        /// values tagged EncodedForArguments, and any other type a string typed as any. Parsing
        /// errors such as int.Parse("") throw FormatException.
        /// </summary>
        private BArg CreateSetDataBArg(Meta meta, Type attrType, string value, int locked)
        {
            BArg setData = new BArg(this.engine, 317, meta);
            BParam bParam = null;
            Value val;
            switch (attrType.TypeNo)
            {
                case Type.TYPE_ONEWAY:
                case Type.TYPE_HIDDEN:
                case Type.TYPE_INT:
                case Type.TYPE_SEPARATOR:
                    val = new ValueInt(int.Parse(value));
                    attrType = Type.typeInt;
                    bParam = new BParam(this.engine, val, attrType);
                    break;
                case Type.TYPE_BOOL:
                    // bool.Parse accepts "True" and "False" in any case, the texts
                    // WriteAttributeElement writes.
                    val = new ValueInt(bool.Parse(value));
                    attrType = Type.typeBool;
                    bParam = new BParam(this.engine, val, attrType);
                    break;
                case Type.TYPE_PERCENT:
                case Type.TYPE_CHECKBOX:
                case Type.TYPE_CURRENCY:
                case Type.TYPE_DOUBLE:
                    // Uses the same fixed format as writing, so "1234.5" parses to 1234.5 in any
                    // culture.
                    val = new ValueDouble(double.Parse(value, DelfDoubleNumberFormat));
                    attrType = Type.typeDouble;
                    bParam = new BParam(this.engine, val, attrType);
                    break;
                case Type.TYPE_STRING:
                    val = new ValueString(value);
                    attrType = Type.typeString;
                    bParam = new BParam(this.engine, val, attrType);
                    break;
                case Type.TYPE_ANY:
                    val = new ValueString(value);
                    attrType = Type.typeAny;
                    bParam = new BParam(this.engine, val, attrType);
                    bParam.Meta.tag = (int)Type.SpecialTypes.EncodedForArguments;
                    break;
                case Type.TYPE_DATE:
                    ValueAttributes attr;
                    // An empty date text is encoded as nothing rather than as a date.
                    if (!string.IsNullOrEmpty(value))
                    {
                        attr = ValueAttributes.None;
                    }
                    else
                    {
                        attr = ValueAttributes.Nothing;
                    }

                    val = new ValueString(EncodedParser.Date(value, attr));
                    attrType = Type.typeAny;
                    bParam = new BParam(this.engine, val, attrType);
                    bParam.Meta.tag = (int)Type.SpecialTypes.EncodedForArguments;
                    break;
                case Type.TYPE_SSN:
                    val = new ValueSsn(value);
                    attrType = Type.typeSsn;
                    bParam = new BParam(this.engine, val, attrType);
                    bParam.Meta.tag = (int)Type.SpecialTypes.EncodedForArguments;
                    break;
                default:
                    val = new ValueString(value);
                    attrType = Type.typeAny;
                    bParam = new BParam(this.engine, val, attrType);
                    break;
            }
            setData.appendParam(bParam);
            setData.params_Renamed[0].locked = locked;

            return setData;
        }

        /// <summary>
        /// Finds the attribute with up to four path keys, from most to least specific, and sets the
        /// value on it; if no key matches, or the section is not an Attr, the value is dropped.
        /// </summary>
        private void SetAttributeValueWithoutConversion(FilePath callbackPath, Type attrType, Value valueOfAttr, int locked)
        {
            string sidString = callbackPath.page > 0 ? " " + PagePrefix + callbackPath.page : string.Empty;
            string groupString = !string.IsNullOrEmpty(callbackPath.group) ? " " + callbackPath.group : string.Empty;
            string endlessString = !string.IsNullOrEmpty(callbackPath.endless) ? " " + callbackPath.endless : string.Empty;
            string fieldString = callbackPath.field >= 0 ? " " + BArg.fieldPrefix + callbackPath.field : string.Empty;
            string attrString = !string.IsNullOrEmpty(callbackPath.attr) ? " " + callbackPath.attr : " value";
            // Example with root 7, form F, instance 0, page 2, group G, field 3, row -1 and no
            // attr: searchKey is "7 F 0 sid2 <fieldPrefix>3 value" and searchKey2 is "7 F 0 sid2 G
            // <fieldPrefix>3 value". The first leaves out group and endless, the second keeps
            // them.
            string searchKey = callbackPath.root + " " + callbackPath.form + " " + callbackPath.inst + sidString + (callbackPath.row != BinMetaTop ? " " + callbackPath.row : string.Empty) + fieldString + attrString;
            string searchKey2 = callbackPath.root + " " + callbackPath.form + " " + callbackPath.inst + sidString + groupString + endlessString + (callbackPath.row != BinMetaTop ? " " + callbackPath.row : string.Empty) + fieldString + attrString;

            SectionEnv lookup = this.engine.findPath(searchKey);
            
            if (lookup == null)
            {
                lookup = this.engine.findPath(searchKey2);
            }

            // With no row, the third key drops the field: in the example "7 F 0 sid2 G value".
            if (lookup == null && callbackPath.row == BinMetaTop)
            {
                // if no field and no row available
                lookup = this.engine.findPath(callbackPath.root + " " + callbackPath.form + " " + callbackPath.inst + sidString + groupString + endlessString + attrString);
            }

            // With no row, the last key also drops the group: in the example "7 F 0 sid2 value".
            if (lookup == null && callbackPath.row == BinMetaTop)
            {
                // if no group, no field and no row available
                lookup = this.engine.findPath(callbackPath.root + " " + callbackPath.form + " " + callbackPath.inst + sidString + endlessString + attrString);
            }
            
            if (lookup != null)
            {
                if (lookup.section is Attr)
                {
                    // workaround for encoded attributes not possible to destinct from ValueString attributes,
                    // since in this the ValueAttributes cannot be handled
                    if (attrType is TypeAny && valueOfAttr is ValueString)
                    {
                        // Reparses the text with the attribute's own type so encoded values are
                        // set as that type.
                        valueOfAttr = ((Attr)lookup.section).type.parseValue(valueOfAttr.String);
                    }

                    ((Attr)lookup.section).setValue(lookup.env, valueOfAttr, locked == 1);
                }
            }
        }

        /// <summary>
        /// Sends the value through command 317 to the conversion callback, using the attribute's
        /// node number, and writes whatever value and path the callback returns. If the callback
        /// returns null, or the returned path is not an Attr, nothing is set.
        /// </summary>
        private void SetAttributeValueWithConversion(FilePath p, Type t, Value v, Path binPath, int locked)
        {
            string sidString = p.page > 0 ? " " + PagePrefix + p.page : string.Empty;
            string groupString = !string.IsNullOrEmpty(p.group) ? " " + p.group : string.Empty;
            string endlessString = !string.IsNullOrEmpty(p.endless) ? " " + p.endless : string.Empty;
            string fieldString = p.field >= 0 ? " " + BArg.fieldPrefix + p.field : string.Empty;
            string attrString = !string.IsNullOrEmpty(p.attr) ? " " + p.attr : " value";
            string searchKey = p.root + " " + p.form + " " + p.inst + sidString + (p.row != BinMetaTop ? " " + p.row : string.Empty) + fieldString + attrString;
            string searchKey2 = p.root + " " + p.form + " " + p.inst + sidString + groupString + endlessString + (p.row != BinMetaTop ? " " + p.row : string.Empty) + fieldString + attrString;

            // The parameter carries the value, locked flag, type and the redirected path p to the
            // callback.
            BParam actParam = new BParam(this.engine, v, locked == 1, t);
            actParam.setPath(p);

            // get attribute node number
            if (p.attrNo < 0)
            {
                SectionEnv lookup = this.engine.findPath(searchKey);
                if (lookup == null)
                {
                    lookup = this.engine.findPath(searchKey2);
                }

                if (lookup == null && p.row == BinMetaTop)
                {
                    // If no field and no row available
                    lookup = this.engine.findPath(p.root + " " + p.form + " " + p.inst + sidString + groupString + endlessString + attrString);
                }
    
                if (lookup == null && p.row == BinMetaTop)
                {
                    // If no group, no field and no row available
                    lookup = this.engine.findPath(p.root + " " + p.form + " " + p.inst + sidString + endlessString + attrString);
                }

                if (lookup != null)
                {
                    // If no key matches, attrNo stays negative and is sent as it is.
                    p.attrNo = lookup.section.nodeNo;
                }
            }

            // create the attribute event argument
            BArg convCallback2 = new BArg(this.engine, 317, binPath.Root, binPath.Form, p.attrNo, binPath.Inst, p.row, null);
            convCallback2.appendParam(actParam);

            // call callback procedure to convert to new attribute 
            BArg refresh = this.engine.ConvCallback(convCallback2);
            if (refresh != null)
            {
                SectionEnv lookup = this.engine.findSection(refresh.getMeta());
                
                if (lookup != null && lookup.section != null)
                {
                    if (lookup.section is Attr)
                    {
                        // The engine timestamp is increased before the section is looked up a
                        // second time, and the second lookup is the one used to set the value.
                        this.engine.timestamp++;
                        lookup = this.engine.findSection(refresh.getMeta());
                        if (lookup != null && lookup.section != null)
                        {
                            // check and convert value if attribute event callback returned TypeAny and
                            // value not undefined or "nothing"
                            if (refresh.params_Renamed[0].Meta.type == Type.typeAny && !refresh.params_Renamed[0].value_Renamed.Nothing && !refresh.params_Renamed[0].value_Renamed.Undefined)
                            {
                                Type attrType = ((Attr)lookup.section).type;
                                refresh.params_Renamed[0].Meta.Type = attrType;
                                refresh.params_Renamed[0].value_Renamed = attrType.parseValue(refresh.params_Renamed[0].value_Renamed.String);
                            }

                            try
                            {
                                lookup.section.execCmd(refresh, lookup.env);
                            }
                            catch (UndoException)
                            {
                                // Any failure to set the value stops the whole read with a general
                                // exception.
                                throw new Exception("Can't set value in engine while reading xml.");
                            }
                        }
                        else
                        {
                            throw new Exception("Can't set value in engine while reading xml.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the last space-separated token of a path, for example "7 F 0 sid2 RootNo" gives
        /// "RootNo", and a path with no space gives the whole string. The loop moves left only
        /// while the character before i is not a space, so a one-character final token gives an
        /// empty string.
        /// </summary>
        private string GetAttributeFromStringPath(string stringPath)
        {
            string ret = string.Empty;
            int i = stringPath.Length - 1;
            while (i > 0 && stringPath[i - 1] != ' ')
            {
                i--;
                ret = stringPath.Substring(i);
            }
            return ret;
        }

        private bool ExcludeAttribute(CrackedBinPath crackedBinPath)
        {
            bool ret = false;
            if (!this.writeRootAttribues)
            {
                // Trailing spaces are removed first, because a trailing space would make the last
                // token empty.
                string attribute = this.GetAttributeFromStringPath(crackedBinPath.StringPath.TrimEnd());
                ret = RootNoAttributeName == attribute;
            }
            return ret;
        }

        /// <summary>
        /// Drops the first token (the root) and the space after it: "7 F 0 sid2 x" becomes "F 0
        /// sid2 x"; with no space, or a space at index 0, it returns an empty string.
        /// </summary>
        private string ExcludeRoot(string strPath)
        {
            string ret = string.Empty;
            int index = strPath.IndexOf(' ');
            if (index > 0)
            {
                ret = strPath.Substring(index + 1);
            }
            return ret;
        }

        private string IncludeRoot(string strPath)
        {
            // Reverse of ExcludeRoot using the root being read: with RootIdStr "7", "F 0 x"
            // becomes "7 F 0 x".
            return this.RootIdStr + ' ' + strPath;
        }

        private bool InternalReadToDOM(int rootId, ref string version)
        {
            bool succeeded = true;
            // evalStopped stays true for the whole read and is cleared in finally, after which
            // wakeup runs if it is set, even when the read threw.
            this.engine.evalStopped = true;

            // create the assemblage and pass global variables
            DcReadAssemblage assemblage = new DcReadAssemblage();
            // Setting RootId also clears form, instance and page in the new assemblage.
            assemblage.RootId = rootId;
            this.RootIdStr = rootId.ToString();

            // handle the node list
            try
            {
                this.HandleNodeList(this.document.ChildNodes, assemblage, ref version);
            }
            catch (NotSupportedException)
            {
                succeeded = false;
            }
            finally
            {
                this.engine.evalStopped = false;
                if (this.engine.wakeup != null)
                {
                    this.engine.wakeup.run();
                }
            }
            return succeeded;
        }

        /// <summary>
        /// Copies the command and parameters of a section result into arg; a null parameter array
        /// in the result makes arg's null too, and arg's array is only created when it is null.
        /// </summary>
        private void CopyResultToArgument(BArg result, BArg arg)
        {
            arg.command = result.command;
            if (result.params_Renamed == null)
            {
                arg.params_Renamed = null;
            }
            else
            {
                if (arg.params_Renamed == null)
                {
                    arg.params_Renamed = new BParam[result.paramLength()];
                }
                Array.Copy(result.params_Renamed, arg.params_Renamed, result.paramLength());
            }
        }
        #endregion

        #region internal classes

        /// <summary>
        /// Splits the engine's string path of a binary path into root, form name, instance and page
        /// text for WalkMetadata, keeping the path and its full string for later use.
        /// </summary>
        private class CrackedBinPath
        {
            private const char TxtFormPreFix = 'B';
           
            private DomKnow engine;
            public string Root;
            public string FormName;
            public string Instance;
            public string Page;
            public string StringPath;
            public Path BinPath;
            
            public CrackedBinPath(DomKnow engine)
            {
                this.engine = engine;
            }

            /// <summary>
            /// Tokens are taken from the front one at a time. While more tokens follow, a token is
            /// always stored (the form with its first character dropped, the page with its first
            /// three characters dropped). The last token is stored only when metaTag says the path
            /// ends at that level. For example "7 BF 0 sid2 x" gives Root "7", FormName "F",
            /// Instance "0", Page "2".
            /// </summary>
            public bool CrackBinPath(Path binPath, int metaTag = (int)Type.SpecialTypes.BinMeta)
            {
                this.BinPath = binPath;
                bool success = false;
                // Every field is reset first, so parts the path does not reach are empty rather
                // than left from the previous call.
                this.Root = string.Empty;
                this.FormName = string.Empty;
                this.Instance = string.Empty;
                this.Page = string.Empty;

                Meta meta = new Meta(binPath.Root, binPath.Form, binPath.Attr, binPath.Inst, binPath.Row);
                // The engine turns the meta back into its space-separated string path, which is
                // also kept in StringPath.
                string mtpPath = engine.GetPathByMeta(meta);
                this.StringPath = mtpPath;


                int commaPos = mtpPath.IndexOf(' ');

                if (commaPos > 0)
                {
                    this.Root = mtpPath.Substring(0, commaPos).Trim();
                    mtpPath = mtpPath.Remove(0, commaPos + 1);
                    mtpPath = mtpPath.TrimStart();
                    commaPos = mtpPath.IndexOf(' ');
                    if (commaPos > 0)
                    {
                        // When more tokens follow, the first character of the form token is
                        // dropped without checking what it is.
                        this.FormName = mtpPath.Substring(1, commaPos - 1).Trim();
                        mtpPath = mtpPath.Remove(0, commaPos + 1);
                        mtpPath = mtpPath.TrimStart();
                        commaPos = mtpPath.IndexOf(' ');
                        if (commaPos > 0)
                        {
                            this.Instance = mtpPath.Substring(0, commaPos).Trim();
                            mtpPath = mtpPath.Remove(0, commaPos + 1);
                            mtpPath = mtpPath.TrimStart();
                            commaPos = mtpPath.IndexOf(' ');
                            if (commaPos > 0)
                            {
                                // The first three characters ("sid" in page tokens) are skipped to
                                // keep the page number.
                                this.Page = mtpPath.Substring(3, commaPos - 3).Trim();
                                mtpPath = mtpPath.Remove(0, commaPos + 1);
                                mtpPath = mtpPath.Trim();
                                commaPos = mtpPath.IndexOf(' ');
                                if (commaPos > 0)
                                {
                                }
                                else
                                {
                                    // When exactly one token follows the fourth and the path is a
                                    // page, that last token replaces Page, with its first three
                                    // characters dropped when it starts with 's' and is longer
                                    // than two characters.
                                    if (metaTag == Group.TagPage)
                                    {
                                        this.Page = mtpPath.Trim();
                                        if (this.Page[0] == 's' && this.Page.Length > 2)
                                        {
                                            this.Page = this.Page.Substring(3);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A page path that ends at its fourth token: for "7 BF 0 sid2"
                                // Page becomes "2".
                                if (metaTag == Group.TagPage)
                                {
                                    this.Page = mtpPath.Trim();
                                    if (this.Page[0] == 's' && this.Page.Length > 2)
                                    {
                                        this.Page = this.Page.Substring(3);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An instance path that ends at its third token: for "7 BF 0" Instance
                            // becomes "0".
                            if (metaTag == Form.TagInstance)
                            {
                                this.Instance = mtpPath.Trim();
                            }
                        }
                    }
                    else
                    {
                        // A form path that ends at its second token: for "7 BF" FormName becomes
                        // "F", with the leading 'B' removed only when present.
                        if (metaTag == Form.TagForm)
                        {
                            this.FormName = mtpPath.Trim();
                            if (this.FormName.Length > 0 && this.FormName[0] == TxtFormPreFix)
                            {
                                this.FormName = this.FormName.Remove(0, 1); //remove 'B' at the beginning of a form name, "B" not neccessary any more !!
                            }
                        }
                    }
                }

                return success;
            }
        }
        
        /// <summary>
        /// Reading context for HandleNodeList. Setting a level clears the levels below it, so an
        /// instance or page from one form is never applied to the next; StrPath, Locked and
        /// SameVersion are not cleared by the setters.
        /// </summary>
        private class DcReadAssemblage
        {
            private int rootId;
            private string form;
            private int instance;
            private string page;
            private string strPath;
            private int locked;
            ///<summary>
            /// Describes if the archived and active version are the same(true) or not(false)
            /// </summary>
            private bool sameVersion;

            public int RootId
            {
                get 
                { 
                    return this.rootId; 
                }
                
                // Clears form, instance and page; InternalReadToDOM sets this once per read.
                set 
                { 
                    this.rootId = value;
                    this.form = string.Empty;
                    this.instance = BinMetaTop;
                    this.page = string.Empty;
                }
            }

            public string Form
            {
                get 
                { 
                    return this.form; 
                }
                
                // A new form clears instance and page.
                set 
                { 
                    this.form = value;
                    this.instance = BinMetaTop;
                    this.page = string.Empty;
                }
            }

            public int Instance
            {
                get 
                { 
                    return this.instance; 
                }
                
                // A new instance clears the page.
                set 
                { 
                    this.instance = value;
                    this.page = string.Empty;
                }
            }
            
            public string Page
            {
                get 
                { 
                    return this.page; 
                }
                
                set 
                { 
                    this.page = value;
                }
            }

            public string StrPath
            {
                get
                {
                    return this.strPath;
                }
                
                set
                {
                    this.strPath = value;
                }
            }

            public int Locked
            {
                get
                {
                    return this.locked;
                }
                
                set
                {
                    this.locked = value;
                }
            }

            public bool SameVersion
            {
                get => this.sameVersion;
                set => this.sameVersion = value;
            }
        }

        /// <summary>
        /// Holds the texts read from the meta part of the XML; Clear runs at the start of each
        /// read.
        /// </summary>
        private class DcXmlArchiveMetadata
        {
            public string PresetYearVersion;
            public string VisualVersion;
            public string ApplicationTitle;

            /// <summary>
            /// Resets all three texts to empty strings.
            /// </summary>
            public void Clear()
            {
                this.PresetYearVersion = string.Empty;
                this.VisualVersion = string.Empty;
                this.ApplicationTitle = string.Empty;
            }
        }
        #endregion
    }
}
