/*
 * Static helpers that write typed values as child elements of an XML node and read them back.
 * Writers create each element in the parent's owner document and append it. Readers take the first
 * child matching the name and parse its text with XmlConvert or a fixed format, falling back to a
 * default when the text is missing or empty.
 */
using System;
using System.Globalization;
using System.Xml;

namespace WeltaTix.Classes
{
  public class XmlHelper
  {
    public static XmlElement AddElement(XmlNode ParentElement, string ElementName)
    {
      // When ParentElement is an XmlDocument itself, its OwnerDocument is null, and this line
      // throws NullReferenceException.
      XmlElement Element = ParentElement.OwnerDocument.CreateElement(ElementName);
      ParentElement.AppendChild(Element);
      return Element;
    }

    public static void AddTextElement(XmlNode ParentElement, string ElementName, string Text)
    {
      XmlElement Element = ParentElement.OwnerDocument.CreateElement(ElementName);
      Element.InnerText = Text;
      ParentElement.AppendChild(Element);
    }

    public static void AddDecimalElement(XmlNode ParentElement, string ElementName, decimal Value)
    {
      AddTextElement(ParentElement, ElementName, XmlConvert.ToString(Value));
    }

    public static void AddDoubleElement(XmlNode ParentElement, string ElementName, double Value)
    {
      AddTextElement(ParentElement, ElementName, XmlConvert.ToString(Value));
    }

    public static void AddIntegerElement(XmlNode ParentElement, string ElementName, int Value)
    {
      AddTextElement(ParentElement, ElementName, XmlConvert.ToString(Value));
    }

    /// <summary>
    /// Booleans are stored as "t" or "f".
    /// </summary>
    public static void AddBoolElement(XmlNode ParentElement, string ElementName, bool Value)
    {
      AddTextElement(ParentElement, ElementName, (Value) ? "t" : "f");
    }

    public static void AddDateTimeElement(XmlNode ParentElement, string ElementName, DateTime Value)
    {
      // Unspecified mode writes the time without any time-zone offset.
      AddTextElement(ParentElement, ElementName,
        XmlConvert.ToString(Value, XmlDateTimeSerializationMode.Unspecified));
    }

    public static void AddDateElement(XmlNode ParentElement, string ElementName, DateTime Value)
    {
      // Dates are written as eight digits with no separators, and no time of day.
      AddTextElement(ParentElement, ElementName, Value.ToString("yyyyMMdd"));
    }

    public static string GetTextElement(XmlNode ParentElement, string ElementName)
    {
      if (ParentElement != null)
      {
        // ElementName is used as an XPath expression, and only the first match is read. A null
        // parent or no match gives "".
        XmlNode child = ParentElement.SelectSingleNode(ElementName);
        if (child != null) return child.InnerText;
      }
      return "";
    }

    public static decimal GetDecimalElement(XmlNode ParentElement, string ElementName)
    {
      string Value = GetTextElement(ParentElement, ElementName);
      // A missing or empty element gives 0; text XmlConvert cannot parse, such as "1,5", throws
      // FormatException.
      if (String.IsNullOrEmpty(Value))
        return 0;
      else
        return XmlConvert.ToDecimal(Value);
    }

    public static double GetDoubleElement(XmlNode ParentElement, string ElementName)
    {
      string Value = GetTextElement(ParentElement, ElementName);
      if (String.IsNullOrEmpty(Value))
        return 0;
      else
        return XmlConvert.ToDouble(Value);
    }

    public static int GetIntegerElement(XmlNode ParentElement, string ElementName)
    {
      string Value = GetTextElement(ParentElement, ElementName);
      if (String.IsNullOrEmpty(Value))
        return 0;
      else
        return XmlConvert.ToInt32(Value);
    }

    public static bool GetBoolElement(XmlNode ParentElement, string ElementName)
    {
      string Value = GetTextElement(ParentElement, ElementName);
      // Only "t" or "T" counts as true; anything else, including a missing element, reads as
      // false.
      return (Value == "t" || Value == "T");
    }

    public static DateTime GetDateTimeElement(XmlNode ParentElement, string ElementName)
    {
      // There is no empty check here, so a missing element passes "" to ToDateTime, which throws
      // FormatException.
      return XmlConvert.ToDateTime(GetTextElement(ParentElement, ElementName), XmlDateTimeSerializationMode.Unspecified);
    }

    public static DateTime GetDateElement(XmlNode ParentElement, string ElementName)
    {
      string Value = GetTextElement(ParentElement, ElementName);
      // A missing or empty element gives DateTime.MinValue.
      if (String.IsNullOrEmpty(Value))
        return DateTime.MinValue;
      else
        return DateTime.ParseExact(Value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None);
    }

    public static XmlDocument CreateXmlDocument(string ElementName)
    {
      XmlDocument Document = new XmlDocument();
      // Keeping whitespace means Save writes the nodes as they are, without adding indentation.
      Document.PreserveWhitespace = true;
      XmlDeclaration xmlDeclaration = Document.CreateXmlDeclaration("1.0", "ISO-8859-1", null);
      XmlElement root = Document.DocumentElement;
      // DocumentElement is still null on a new document, so the declaration is simply added first,
      // and the root is appended after it.
      Document.InsertBefore(xmlDeclaration, root);
      root = Document.CreateElement(ElementName, "");
      Document.AppendChild(root);
      return Document;
    }
  }
}
