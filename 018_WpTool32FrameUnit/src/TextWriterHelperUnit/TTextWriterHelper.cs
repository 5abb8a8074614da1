/*
 * Static helpers that build XML nodes in the OpenOffice text namespace. They write paragraphs with
 * a named paragraph style, optional spans for character formatting, text split into text nodes,
 * tab stops and line breaks, and sec elements that carry a loop address, a condition and XBRL
 * references. A style object is registered as a new named style only when the style manager has no
 * equal style. When the manager takes a style object, the caller's reference is set to null, so
 * callers free only objects they still hold. AddParagraphStyle chains WriteParagraphAsXml and
 * GetSpanElement to start a styled paragraph and return the node that text should be written into.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
namespace TextWriterHelperUnit {  // of std unit TextWriterHelperUnit
  [Borland.Delphi.TUnitName("TextWriterHelperUnit")]
  public class TTextWriterHelper {  // unit TextWriterHelperUnit
    #region delphi to c# runtime bridge
    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }
    
    public object FieldAddress([In] string AName)
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message)
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
    static TTextWriterHelper() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TextWriterHelperUnit.Units.TextWriterHelperUnit).TypeHandle);
    }
    #endregion
    
    /// <summary>
    /// Starts a paragraph styled relative to aBaseParagraphStyle and returns the span or paragraph
    /// node for its text. It works on copies, so aParagraphStyle itself is never handed to the
    /// style manager.
    /// </summary>
    public static IXMLNode AddParagraphStyle([In] IXMLNode aNode, [In] string aBaseParagraphStyle, NjXMLStyleManagerUnit.TXMLParagraphStyle aParagraphStyle, NjXMLStyleManagerUnit.TNjXMLStyleManager StyleManager)
    {
      IXMLNode Result = default(IXMLNode);
      IXMLNode ParagraphNode = default(IXMLNode);
      string NewParagraphStyle = "";
      NjXMLStyleManagerUnit.TXMLParagraphStyle NewParagraphStyle_ = ((NjXMLStyleManagerUnit.TXMLParagraphStyle)(aParagraphStyle.CreateCopy(null)));
      WriteParagraphAsXml(aNode, ref ParagraphNode, ref NewParagraphStyle, ref NewParagraphStyle_, aBaseParagraphStyle, StyleManager);
      // WriteParagraphAsXml nulls the copy if it became a registered style, so only an
      // unregistered copy is freed here.
      NewParagraphStyle_?.Free();
      NjXMLStyleManagerUnit.TXMLFontStyle FontStyle = new NjXMLStyleManagerUnit.TXMLFontStyle("", "");
      // The font style starts empty, has CreateCopy called on it, and then has its name and base
      // style cleared before the span lookup.
      aParagraphStyle.CreateCopy(FontStyle);
      FontStyle.Style = "";
      FontStyle.SetBaseStyle("", StyleManager, false);
      Result = GetSpanElement(ParagraphNode, NewParagraphStyle, ref FontStyle, StyleManager);
      // GetSpanStyle nulls FontStyle when the manager keeps it, so this frees it only when no new
      // style was added.
      FontStyle?.Free();
      return Result;
    }
    
    /// <summary>
    /// Writes aText under aDOMElement. Tabs and newlines become text:tab-stop and text:line-break
    /// elements, and characters with code 2 or 3 are dropped. Example: "ab\tc" gives a text node
    /// "ab", a tab-stop, then a text node "c".
    /// </summary>
    public static void WriteTextAsXml([In] IXMLNode aDOMElement, [In] string aText, [DefaultParameterValue(null)] XbrlValueDefinitionUnit.TXbrlValueDefinitionList aXbrlValueDefs, [DefaultParameterValue(null)] iXbrlDataUnit.TiXbrlData iXbrlData)
    {
      var WriteElement = default(IXMLNode);
      // When XBRL definitions have data, the text goes into an extra xbrl-text child, which also
      // receives the definitions at the end.
      if ((((XbrlValueBaseUnit.TXbrlValueBaseList)aXbrlValueDefs)?.HasData()) == true) {
        WriteElement = aDOMElement.AddChild("xbrl-text", "", false, -1);
      }else {
        WriteElement = aDOMElement;
      }
      int i = 1;
      // The index is 1-based with aText[i - 1]; a null or empty text sets to to 0, so the loop is
      // skipped.
      var to = aText?.Length ?? 0;
      var isDescending = i > to;
      string aNewLine = "";
      
      if (!isDescending)
      {
          to++;
          do
          {
              if (aText[i - 1] == '\t')
              {
                  // Pending characters are flushed as one text node before the tab-stop element,
                  // so the output order matches the input.
                  if ((aNewLine ?? "") != "")
                  {
                      WriteElement.GetChildNodes().Add(WriteElement.GetOwnerDocument().CreateNode(aNewLine, TNodeType.ntText, ""));
                  }
                  aNewLine = "";
                  WriteElement.AddChild("text:tab-stop", "", false, -1);
              }
              else if (aText[i - 1] == '\n')
              {
                  if ((aNewLine ?? "") != "")
                  {
                      WriteElement.GetChildNodes().Add(aDOMElement.GetOwnerDocument().CreateNode(aNewLine, TNodeType.ntText, ""));
                  }
                  aNewLine = "";
                  WriteElement.AddChild("text:line-break", "", false, -1);
              }
              else if (aText[i - 1] < 2u || aText[i - 1] > 3u)
              {
                  aNewLine = aNewLine + aText[i - 1];
              }
          }
          while (++i != to);
      }

      // Flushes any characters collected after the last tab or newline.
      if ((aNewLine ?? "") != "")
      {
        WriteElement.GetChildNodes().Add(WriteElement.GetOwnerDocument().CreateNode(aNewLine, TNodeType.ntText, ""));
      }
      if (aXbrlValueDefs?.HasData() == true) {
        aXbrlValueDefs.Save(WriteElement.AddChild("xbrl-value-def-list", -1));
        iXbrlData?.Save(WriteElement.AddChild("ixbrl-data", -1));
      }
    }
    
    /// <summary>
    /// Gives the new paragraph the base style's name when aParagraphStyle equals it. Otherwise it
    /// reuses the name of an equal registered style, or registers aParagraphStyle as a new style.
    /// </summary>
    public static void WriteParagraphAsXml([In] IXMLNode aBodyElement, ref IXMLNode aParagraphElement, ref string NewParagraphStyle, ref NjXMLStyleManagerUnit.TXMLParagraphStyle aParagraphStyle, [In] string aBaseParagraph, NjXMLStyleManagerUnit.TNjXMLStyleManager StyleManager)
    {
      NjXMLStyleManagerUnit.TXMLParagraphStyle BaseParagraphStyle = ((NjXMLStyleManagerUnit.TXMLParagraphStyle)(StyleManager.FindStyle(aBaseParagraph)));
      // A nonzero result means the two styles differ, so a derived style name is needed.
      if (aParagraphStyle.ParagraphEqual(BaseParagraphStyle, false) != 0) {
        if (aParagraphStyle.SetBaseStyle(aBaseParagraph, StyleManager, false)) {
          // Inherited font settings are cleared only when SetBaseStyle returns true.
          aParagraphStyle.ClearInheritedFontStyles();
        }
        NewParagraphStyle = StyleManager.FindStyle(aParagraphStyle);
        if ((NewParagraphStyle ?? "") == "") {
          NewParagraphStyle = StyleManager.AddNewStyle("", aParagraphStyle);
          
          // The manager now holds the style object, so the caller's reference is cleared to stop
          // it being freed.
          aParagraphStyle = null;
        }
      }else {
        NewParagraphStyle = aBaseParagraph;
      }
      aParagraphElement = aBodyElement.AddChild("text:p", "http://openoffice.org/2000/text", false, -1);
      aParagraphElement.SetAttributeNS("text:style-name", "http://openoffice.org/2000/text", NewParagraphStyle);
    }
    
    /// <summary>
    /// Returns a new text:span carrying the span style name, or the paragraph element itself when
    /// the font adds nothing beyond the paragraph style, which avoids an empty span.
    /// </summary>
    public static IXMLNode GetSpanElement([In] IXMLNode aParagraphElement, [In] string ParagraphStyle, ref NjXMLStyleManagerUnit.TXMLFontStyle FontStyle, NjXMLStyleManagerUnit.TNjXMLStyleManager StyleManager)
    {
      IXMLNode Result = default(IXMLNode);
      string SpanStyle = GetSpanStyle(ParagraphStyle, ref FontStyle, StyleManager);
      if ((SpanStyle ?? "") != "") {
        Result = aParagraphElement.AddChild("text:span", "http://openoffice.org/2000/text", false, -1);
        Result.SetAttributeNS("text:style-name", "http://openoffice.org/2000/text", SpanStyle);
      }else {
        Result = aParagraphElement;
      }
      return Result;
    }
    
    /// <summary>
    /// Returns the style name for the span, or an empty string when no span is needed.
    /// </summary>
    public static string GetSpanStyle([In] string ParagraphStyle, ref NjXMLStyleManagerUnit.TXMLFontStyle FontStyle, NjXMLStyleManagerUnit.TNjXMLStyleManager StyleManager)
    {
      NjXMLStyleManagerUnit.TXMLFontStyleUsed StyleUsed = default(NjXMLStyleManagerUnit.TXMLFontStyleUsed);
      NjXMLStyleManagerUnit.TXMLFontStylesUsed StylesUsed = default(NjXMLStyleManagerUnit.TXMLFontStylesUsed);
      NjXMLStyleManagerUnit.TXMLParagraphStyle aStyle = default(NjXMLStyleManagerUnit.TXMLParagraphStyle);
      string Result = "";
      aStyle = ((NjXMLStyleManagerUnit.TXMLParagraphStyle)(StyleManager.FindStyle(ParagraphStyle)));
      // FontEqual gives a bit set of the properties where the font differs from the paragraph
      // style.
      StylesUsed = FontStyle.FontEqual(aStyle, false);
      if (StylesUsed != 0) {
        StyleUsed = NjXMLStyleManagerUnit.TXMLFontStyleUsed.puBackgroundColor;
        // Clears every difference bit, from puBackgroundColor up to but not including puNotUsed,
        // whose property the font style does not set itself. Example: if bold and colour differ
        // but the font sets only bold, only the bold bit is kept.
        do {
          if (((int)StylesUsed & (1 << (int)StyleUsed)) != 0) {
            if (((int)FontStyle.StylesUsed & (1 << (int)StyleUsed)) == 0) {
              StylesUsed = StylesUsed & ~((NjXMLStyleManagerUnit.TXMLFontStylesUsed)(1 << (int)StyleUsed));
            }
          }
          StyleUsed++;
        }while (!(System.Object.Equals(StyleUsed,NjXMLStyleManagerUnit.TXMLFontStyleUsed.puNotUsed)));
      }
      if (StylesUsed != 0) {
        FontStyle.StylesUsed = StylesUsed;
        if (FontStyle is NjXMLStyleManagerUnit.TXMLParagraphStyle) {
          FontStyle.SetBaseStyle(ParagraphStyle, StyleManager, false);
        }
        Result = StyleManager.FindStyle(FontStyle);
        if ((Result ?? "") == "") {
          Result = StyleManager.AddNewStyle("", FontStyle);
          // The style manager now holds FontStyle, so the caller's reference is cleared.
          FontStyle = null;
        }
      }
      return Result;
    }
    
    /// <summary>
    /// Works as a toggle. When SaveBodyElement is null, it opens a sec element, saves the current
    /// target there and points the target at the sec, so later writes go inside it. A later call
    /// with SaveBodyElement set restores the saved target.
    /// </summary>
    public static void WriteSectionAsXml(ref IXMLNode aBodyElement, ref IXMLNode aParagraphElement, ref IXMLNode SaveBodyElement, string aLoopAddress, string aCondition, string aDescription, bool ParagraphSection, bool aAnythingInFields, NjXMLAddressManagerUnit.TNjXMLAddressManager aAddressManager, XbrlValueDefinitionUnit.TXbrlValueDefinitionList aXbrlValueDefs, XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList aXbrlTupleDefs, XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList aXbrlHiddenFieldDefs, DgdXbrlFieldUnit.TDgdXbrlFieldList aXbrlFields, DgdXbrlTupleUnit.TDgdXbrlTupleList aXbrlTuples, DgdXbrlHiddenFieldUnit.TDgdXbrlHiddenFieldList aXbrlHiddenFields)
    {
      if (SaveBodyElement == null) {
        IXMLNode SecElement = default(IXMLNode);
        // A paragraph section nests the sec in the body and redirects aBodyElement; otherwise the
        // sec nests in the current paragraph and redirects aParagraphElement.
        if (ParagraphSection) {
          SecElement = aBodyElement.AddChild("sec", "", false, -1);
          SaveBodyElement = aBodyElement;
          aBodyElement = SecElement;
        }else {
          SecElement = aParagraphElement.AddChild("sec", "", false, -1);
          SaveBodyElement = aParagraphElement;
          aParagraphElement = SecElement;
        }
        // The loop address, condition and description are all written in the form returned by
        // CompressCondition.
        SecElement.SetAttribute("loop-addr-ref", aAddressManager.CompressCondition(aLoopAddress));
        SecElement.SetAttribute("condition", aAddressManager.CompressCondition(aCondition));
        SecElement.SetAttribute("description", aAddressManager.CompressCondition(aDescription));
        if (aAnythingInFields) {
          SecElement.SetAttribute("anything-in-fields", "on");
        }
        // Each XBRL list is added to its document-wide list only when it has entries, and the
        // returned reference is stored as an attribute.
        if (aXbrlValueDefs != null && aXbrlValueDefs.HasData()) {
          SecElement.SetAttribute("xbrl-ref", aXbrlFields.AddFieldList(aXbrlValueDefs));
        }
        if (aXbrlTupleDefs != null && aXbrlTupleDefs.HasData()) {
          SecElement.SetAttribute("xbrl-tuple-ref", aXbrlTuples.AddTupleDefinitions(aXbrlTupleDefs));
        }
        if (aXbrlHiddenFieldDefs != null && aXbrlHiddenFieldDefs.Count > 0) {
          SecElement.SetAttribute("xbrl-hidden-ref", aXbrlHiddenFields.AddHiddenFields(aXbrlHiddenFieldDefs));
        }
      }else {
        // The ParagraphSection flag must match the call that opened the section, or the wrong
        // target is restored.
        if (ParagraphSection) {
          aBodyElement = SaveBodyElement;
        }else {
          aParagraphElement = SaveBodyElement;
        }
      }
    }
  }
}
