/*
 * Wraps an XmlElement so its attributes can be handled as a list of grid property items, shaped by
 * the mapping table that the adapter config holds for the element's name. Values flow from the
 * attributes into the cached list, may be edited there or filled from an ExpandItem, and go back
 * to the attributes only through UseProperySource, which sends each field through
 * SetDefaultAttValue for its type default. EXNodeFactor holds the extension methods that build,
 * find, copy and map nodes, compute a node's path and record error messages.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using System.Data;
using AlriVik.Infrastucture.Common;
using AlriVik.Frame.Common;
using ZALRIZA.EBidding;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.Component.EdiAdper;
using ZALRIZA.AppBase.Component.EdiAdper.DataExpand;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;

using Module.JalleRix.Common.EdiAdper.Pages;

namespace Module.JalleRix.Common.EdiAdper
{
    public class ExpandXNode
    {
        /// <summary>
        /// Looked up again on every access, keyed by the wrapped node's name.
        /// </summary>
        public MapTable Cfg
        {
            get
            {
                return ThirdItemBase.Adper.Config[XmlNode.Name];
            }
        }
        public XmlNode XmlNode { get; private set; }
        private List<AdperDataView.GridSouceItem> _ProperySource = null;
        /// <summary>
        /// Built once, on first read, from the attributes present at that time, so later attribute
        /// changes do not show here. With no config the list is empty.
        /// </summary>
        public List<AdperDataView.GridSouceItem> ProperySource
        {
            get
            {
                if (_ProperySource != null)
                    return _ProperySource;

                _ProperySource = Cfg == null ? new List<AdperDataView.GridSouceItem>() : _MapToProperySource(XmlNode);

                return _ProperySource;
            }
        }
        /// <summary>
        /// A fresh dictionary is built on every call, but its values are the cached items, so
        /// writing through it changes ProperySource. Duplicate field names make ToDictionary throw.
        /// </summary>
        public Dictionary<string, AdperDataView.GridSouceItem> DicPropery
        {
            get
            {
                return ProperySource.ToDictionary(m => m.FieldName);
            }
        }

        public ExpandXNode(XmlNode node)
        {
            XmlNode = node;
        }

        /// <summary>
        /// One item per configured field, in the map's order; a field with no matching attribute
        /// gets a null Value.
        /// </summary>
        private List<AdperDataView.GridSouceItem> _MapToProperySource(XmlNode ei)
        {
            var tb_cfg = Cfg;
            return tb_cfg.MapFields.Values.Select(m => new AdperDataView.GridSouceItem()
            {
                Table = tb_cfg.DisplayName,
                TableName = tb_cfg.TableName,
                Name = m.DisplayName,
                FieldName = m.FieldName,
                Enus = m.Enus,
                Value = ei.Attributes[m.FieldName]?.Value,
                DataType = m.Type,
                Tag = m
            }).ToList();
        }


        /// <summary>
        /// Writes straight to the XML, bypassing the property list and type defaults; a null value
        /// throws on ToString.
        /// </summary>
        public ExpandXNode SetAttribute(string field,object value)
        {
            (XmlNode as XmlElement).SetAttribute(field, value.ToString());
            return this;
        }

        /// <summary>
        /// Changes only the cached property item, so the attribute keeps its old text until
        /// UseProperySource() writes it back. An unknown field throws KeyNotFoundException.
        /// </summary>
        public ExpandXNode SetProperyValue(string field, object value)
        {
           DicPropery[field].Value = value;
            return this;
        }

        /// <summary>
        /// Every configured field is written, not only those in source, so each attribute ends with
        /// a value or its type default.
        /// </summary>
        public ExpandXNode UseProperySource(List<AdperDataView.GridSouceItem> source)
        {
            var dicSource = source.ToDictionary(m => m.FieldName);
            var tb_cfg = Cfg;
            foreach (var item in tb_cfg.MapFields)
            {
                object value = null;
                // A field missing from source leaves value null, which SetDefaultAttValue turns
                // into the default, e.g. "0" for an integer field.
                try
                {
                    value = dicSource[item.Value.FieldName].Value;
                }
                catch { }
               
                EXNodeFactor.SetDefaultAttValue(item.Value, XmlNode, value);
            }

            return this;
        }
        public ExpandXNode UseProperySource()
        {
            return UseProperySource(ProperySource);
        }

        /// <summary>
        /// Copies values into the cached items only; call UseProperySource() afterwards to put them
        /// into the XML.
        /// </summary>
        public ExpandXNode SupplementValue(ExpandItem ei)
        {
            var tb_cfg = Cfg;
            var dicSource = ProperySource.ToDictionary(m => m.FieldName);
         
            foreach (MapField field in tb_cfg.MapFields.Values)
            {
                // Fields without a MapTo keep the value read from the attribute.
                if (field.HasMapTo)
                {
                    dicSource[field.FieldName].Value = ei[field.MapTo];
                }

            }
            return this;
        }

    }

    public static class EXNodeFactor
    {
        /// <summary>
        /// Always appends a new element, even when one with that name exists; GetOrCreate reuses an
        /// existing child instead.
        /// </summary>
        public static XmlNode Create(this XmlNode parent, string nodeName)
        {
            XmlElement newNode = parent.OwnerDocument.CreateElement(nodeName);
            parent.AppendChild(newNode);
            return newNode;
        }


        /// <summary>
        /// beforeNode is passed on as refNode, so a created child goes right after it.
        /// </summary>
        public static XmlNode GetOrCreate(this XmlNode parent, string nodeName, XmlNode beforeNode = null)
        {
            XmlDocument doc = parent.OwnerDocument;
            return parent.GetOrIfNullCreate(doc, nodeName, beforeNode);
        }

        /// <summary>
        /// The child is looked up under this parent only; when missing, its absolute path from the
        /// document root is looked up in the other document, and the copied node is shallow unless
        /// deep is true.
        /// </summary>
        public static XmlNode GetOrCpoyCreate(this XmlNode parent, XmlDocument other, string otherNode, bool deep = false)
        {
            // Built before the local check so the lookup in the other document uses the same
            // position, e.g. a parent at Root/Body with otherNode Item gives Root/Body/Item.
            string path = $"{GetNodeXPath(parent)}/{otherNode}";
            if (parent.SelectSingleNode(otherNode) != null)
            {
                return parent.SelectSingleNode(otherNode);
            }
            else
            {
                var node = other.SelectSingleNode(path);
                XmlNode outnode = null;
                if (node != null)
                {

                    // ImportNode gives a copy owned by this document, which AppendChild requires;
                    // the other document is left unchanged.
                    var xNode = parent.OwnerDocument.ImportNode(node, deep);
                    outnode = parent.AppendChild(xNode);
                }
                else
                {
                    // With no match in either document, an empty element with that name is added.
                    outnode = parent.OwnerDocument.CreateElement(otherNode);
                    outnode = parent.AppendChild(outnode);
                }



                return outnode;
            }
        }

        /// <summary>
        /// Every configured field becomes an attribute of the new element, and the element is
        /// appended only after all attributes are set.
        /// </summary>
        public static XmlNode MapNode(this XmlNode parent, string childName, MapTable cfg, object obj)
        {
            XmlElement xelem = parent.OwnerDocument.CreateElement(childName);
            foreach (var item in cfg.MapFields)
            {
                object obj_v = obj;
                object zy_filed=null;
                // A field with a MapTo reads the source property of that name, otherwise the
                // property with the field's own name.
                string mapto = string.IsNullOrEmpty(item.Value.MapTo) ? item.Value.FieldName : item.Value.MapTo;

                // Anything other than an ExpandItem, or an item lacking the property, gives null,
                // so the attribute takes its type default.
                if (obj is ExpandItem && (obj as ExpandItem).HasProperty(mapto))
                {                 
                    zy_filed = ((dynamic)obj_v)[mapto];

                }
                SetDefaultAttValue(item.Value, xelem, zy_filed);
            }
            parent.AppendChild(xelem);
            return xelem;
        }

        public static void SetDefaultAttValue(this MapField mf, XmlNode node, object zy_filed)
        {
            // An enumerated value is stored as "code=label" and only the part before the first '='
            // is kept, e.g. "2=Closed" becomes "2". A null value is left to the type default.
            if (mf.HasEnus && zy_filed != null)
            {
                zy_filed = zy_filed.ToString().Split('=').First();
            }
            // The type name is lowercased, so Date and date match; unknown types fall to the text
            // branch.
            switch (mf.Type.ToLower())
            {
                case "decimal":
                case "integer":
                    // Null becomes "0"; a supplied value is kept as given.
                    zy_filed = zy_filed ?? "0";
                    break;            
                case "date":
                    // Dates use the passed value, falling back to the node's existing attribute and
                    // then to today; the result is always reformatted as yyyy-MM-dd.
                    var datet = zy_filed?.ToString();
                    if (string.IsNullOrEmpty(datet))
                    {
                        datet = node.Attributes[mf.FieldName]?.Value;
                    }
                    if (datet == null)
                    {
                        datet = DateTime.Now.ToString();
                    }
                    // Throws FormatException if the chosen text is not a date.
                    var dt = DateTime.Parse(datet);
                    zy_filed = dt.ToString("yyyy-MM-dd");
                    break;
                case "boolean":
                    // Null becomes false and any value is lowercased, so True is stored as true.
                    zy_filed = zy_filed != null ? zy_filed.ToString() : "false";
                    zy_filed = zy_filed.ToString().ToLower();
                    break;
                case "text":
                default:
                    zy_filed = zy_filed ?? "";
                    break;
            }
            // A missing attribute is first added empty, then filled by AttributeValue.
            if (node.Attributes[mf.FieldName] == null)
            {
                var attr = node.OwnerDocument.CreateAttribute(mf.FieldName);
                node.Attributes.Append(attr);
            }
            node.AttributeValue(mf.FieldName, zy_filed);
        }

        public static ExpandXNode ToENode(this XmlNode @this)
        {
            return new ExpandXNode(@this);
        }

        public static void RemoveChilds(this XmlNode @this)
        {
            // The child list is copied first because ChildNodes is live, and removing while
            // iterating it would skip nodes.
            @this.ChildNodes.Cast<XmlNode>().ToList().ForEach(m => @this.RemoveChild(m));
        }

        /// <summary>
        /// Walks up until the parent is the document node, joining names with '/': element C under
        /// B under root A gives A/B/C. The node must be attached to a document, because a null
        /// ParentNode throws.
        /// </summary>
        public static string GetNodeXPath(XmlNode xmlNode)
        {
            string nodeName = xmlNode.Name;
            XmlNode parentNode = xmlNode;

            do
            {
                if (parentNode.ParentNode.Name != "#document")
                {
                    nodeName = parentNode.ParentNode.Name + "/" + nodeName;
                    parentNode = parentNode.ParentNode;
                }
                else
                {
                    return nodeName;
                }

            } while (true);
        }

        /// <summary>
        /// A null or empty message leaves the node untouched.
        /// </summary>
        public static void AddErrorNode(this XmlNode @this, string error)
        {
            if (string.IsNullOrEmpty(error))
            {
                return;
            }
            XmlDocument doc = @this.OwnerDocument;
            // A single HasError child is reused and emptied, so each call replaces earlier errors.
            XmlNode nodeError = @this.GetOrCreate("HasError");
            nodeError.RemoveChilds();
            // Each non-empty CRLF-separated line becomes one ErrorInfo: "a\r\n\r\nb" yields two,
            // while lines split only by \n stay one message.
            foreach (var item in error.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                XmlElement elem = doc.CreateElement("ErrorInfo");
                elem.SetAttribute("Message", item);
                nodeError.AppendChild(elem);
            }
        }
    }
}
