using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using Borland.Delphi;

namespace WordProcessorAttributes
{
    /// <summary>
    /// What a program keeps with a word-processor document or a document generator template beside its content (the
    /// audit program's kind of document, its template, its year ...): one attribute of each kind, found by its id.
    /// </summary>
    [TUnitName("WordProcessorAttributes")]
    public interface IWordProcessorAttribute
    {
        /// <summary>The id the attribute is kept under (one attribute of each id on a document).</summary>
        string GetAttributeId();
    }

    /// <summary>A maker of the attributes of one kind (its members come in with the parts that call them).</summary>
    [TUnitName("WordProcessorAttributes")]
    public interface IWordProcessorAttributeCreator
    {
    }

    /// <summary>The attributes of one document or template, each under its id.</summary>
    [TUnitName("WordProcessorAttributes")]
    public class TWordProcessorAttributeList
    {
        readonly List<IWordProcessorAttribute> FItems = new List<IWordProcessorAttribute>();

        public int Count
        {
            get { return FItems.Count; }
        }

        /// <summary>The attribute kept under Id; nil when there is none.</summary>
        public IWordProcessorAttribute Find(string Id)
        {
            foreach (IWordProcessorAttribute Attribute in FItems)
                if (string.Equals(Attribute.GetAttributeId(), Id, System.StringComparison.OrdinalIgnoreCase))
                    return Attribute;
            return null;
        }

        /// <summary>Keeps Attribute, in the place of one of the same id.</summary>
        public void Add(IWordProcessorAttribute Attribute)
        {
            Delete(Attribute.GetAttributeId());
            FItems.Add(Attribute);
        }

        /// <summary>Drops the attribute kept under Id (nothing when there is none).</summary>
        public void Delete(string Id)
        {
            IWordProcessorAttribute Attribute = Find(Id);
            if (Attribute != null)
                FItems.Remove(Attribute);
        }

        /// <summary>
        /// Writes the attributes under aParent (a storage file's entry): an "attribute" element for each, naming its class,
        /// with an element for each of its fields holding the field's value.
        /// </summary>
        public void WriteToXml(XmlNode aParent)
        {
            foreach (IWordProcessorAttribute Attribute in FItems)
            {
                XmlElement Element = (XmlElement)aParent.AppendChild(aParent.OwnerDocument.CreateElement("attribute"));
                Element.SetAttribute("class", Attribute.GetType().FullName);
                foreach (FieldInfo Field in Attribute.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    Element.AppendChild(aParent.OwnerDocument.CreateElement(Field.Name)).InnerText = ToText(Field.GetValue(Attribute));
            }
        }

        /// <summary>
        /// Keeps the attributes WriteToXml wrote under aParent, each of the class written (one of a class this program does
        /// not have is left out).
        /// </summary>
        public void ReadFromXml(XmlNode aParent)
        {
            foreach (XmlNode Element in aParent.SelectNodes("attribute"))
            {
                Type AttributeClass = typeof(TWordProcessorAttributeList).Assembly.GetType(((XmlElement)Element).GetAttribute("class"));
                if (AttributeClass == null)
                    continue;
                IWordProcessorAttribute Attribute = (IWordProcessorAttribute)Activator.CreateInstance(AttributeClass);
                foreach (XmlNode Value in Element.ChildNodes)
                {
                    FieldInfo Field = AttributeClass.GetField(Value.Name);
                    if (Field != null)
                        SetValue(Attribute, Field, Value.InnerText);
                }
                Add(Attribute);
            }
        }

        static string ToText(object aValue)
        {
            if (aValue is TWordProcessorAttributeDate)
                return ((TWordProcessorAttributeDate)aValue).DateTime.Value.ToString("R", CultureInfo.InvariantCulture);
            if (aValue is AnsiString)
                return ((AnsiString)aValue).Data == null ? "" : System.Text.Encoding.Default.GetString(((AnsiString)aValue).Data);
            return Convert.ToString(aValue, CultureInfo.InvariantCulture);
        }

        static void SetValue(object aAttribute, FieldInfo aField, string aText)
        {
            Type FieldType = aField.FieldType;
            if (FieldType == typeof(TWordProcessorAttributeDate))
                ((TWordProcessorAttributeDate)aField.GetValue(aAttribute)).DateTime = double.Parse(aText, CultureInfo.InvariantCulture);
            else if (FieldType == typeof(AnsiString))
                aField.SetValue(aAttribute, new AnsiString { Data = System.Text.Encoding.Default.GetBytes(aText) });
            else if (FieldType == typeof(Core.BuildVersion))
                aField.SetValue(aAttribute, new Core.BuildVersion(aText));
            else if (FieldType.IsEnum)
                aField.SetValue(aAttribute, Enum.Parse(FieldType, aText));
            else
                aField.SetValue(aAttribute, Convert.ChangeType(aText, FieldType, CultureInfo.InvariantCulture));
        }
    }

    /// <summary>When a document was last changed (the attributes keep it).</summary>
    [TUnitName("WordProcessorAttributes")]
    public class TWordProcessorAttributeDate
    {
        public TDateTime DateTime;

        public void Assign(TWordProcessorAttributeDate Source)
        {
            DateTime = Source == null ? default(TDateTime) : Source.DateTime;
        }
    }
}
