/*
 * Keeps an ordered list of segment name/content pairs and writes them out as XML, either as child
 * nodes under a given parent node or as one markup string. AddSegment appends to FList, and both
 * export methods walk FList from index 0 up to Count - 1, so output order matches the order of the
 * AddSegment calls. Dispose frees FList only once, guarded by Disposed_. The static
 * class-information methods and Free, ClassType, FieldAddress and Dispatch pass straight through
 * to TObjectHelper.
 */
namespace XbrlContextSegmentUnit {
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using XbrlContextSegmentUnit.Units;

[TUnitName("XbrlContextSegmentUnit")]
public partial class TXbrlContextSegmentList : IDisposable {
  /// <summary>
  /// Holds TXbrlContextSegment objects in insertion order; both export methods cast each item back
  /// to that type, so only segments should be added.
  /// </summary>
  internal TObjectList FList;

  protected internal bool Disposed_;
  public TXbrlContextSegmentList() {
    FList = new TObjectList();
  }

  /// <summary>
  /// Disposed_ makes repeated calls harmless: FList is freed on the first call only.
  /// </summary>
  public virtual void Dispose() {
    if (!Disposed_) {
      FList.Free();
      Disposed_ = true;
    }
  }

  [TMethod(4U)]
  public static string ClassName(MetaTXbrlContextSegmentList Self) {
    return TObjectHelper.ClassName((__na21253d601aa31a4612b438b)Self);
  }

  [TMethod(4U)]
  public static bool ClassNameIs(MetaTXbrlContextSegmentList Self, [In()] string Name) {
    return TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)Self, Name);
  }

  [TMethod(4U)]
  [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
  public static __na21253d601aa31a4612b438b ClassParent(MetaTXbrlContextSegmentList Self) {
    return TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)Self);
  }

  [TMethod(4U)]
  public static Type ClassInfo(MetaTXbrlContextSegmentList Self) {
    return TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)Self);
  }

  [TMethod(4U)]
  public static bool InheritsFrom(MetaTXbrlContextSegmentList Self, __na21253d601aa31a4612b438b AClass) {
    return TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)Self, AClass);
  }

  [TMethod(4U)]
  public static MemberInfo MethodAddress(MetaTXbrlContextSegmentList Self, [In()] string AName) {
    return TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)Self, AName);
  }

  [TMethod(4U)]
  public static string MethodName(MetaTXbrlContextSegmentList Self, MemberInfo ACode) {
    return TObjectHelper.MethodName((__na21253d601aa31a4612b438b)Self, ACode);
  }

  public void AddSegment(string aNodeName, string aNodeContent) {
    FList.Add(new TXbrlContextSegment(aNodeName, aNodeContent));
  }

  /// <summary>
  /// Stores an empty content string, which both export methods turn into an element with no text.
  /// </summary>
  public void AddSegment(string aNodeName) {
    this.AddSegment(aNodeName, "");
  }

  /// <summary>
  /// Adds one child element per segment under aParentNode, named by the segment's node name. Text
  /// is set only when the content is non-empty, so empty or null content gives an empty element.
  /// </summary>
  public void ExportSegmentNodes(IXMLNode aParentNode) {
    int i;
    int last;
    TXbrlContextSegment segment;
    IXMLNode node;
    last = Count - 1;
    for (i = 0; i <= last; i++) {
      segment = (TXbrlContextSegment)FList[i];
      node = aParentNode.AddChild(segment.FNodeName, -1);
      if (!string.IsNullOrEmpty(segment.FNodeContent)) {
        node.SetText(segment.FNodeContent);
      }
    }
  }

  /// <summary>
  /// Joins the segments into one string with no separator or enclosing element. For example,
  /// segments ("a", "") and ("b", "1") give "&lt;a/&gt;&lt;b&gt;1&lt;/b&gt;". An empty list gives
  /// "".
  /// </summary>
  public string GetSegmentNodes() {
    TXbrlContextSegment segment;
    int last, i;
    string text;
    string Result;
    text = "";
    last = Count - 1;
    for (i = 0; i <= last; i++) {
      segment = (TXbrlContextSegment)FList[i];
      if (string.IsNullOrEmpty(segment.FNodeContent)) {
        text = text + SysUtils.Format("<%s/>", new object[] {segment.FNodeName});
      }
      else {
        text = text + SysUtils.Format("<%s>%s</%s>", new object[] {segment.FNodeName, segment.FNodeContent, segment.FNodeName});
      }
    }
    Result = text;
    return Result;
  }

  /// <summary>
  /// The Count property reads through this method, so both always report FList.Count.
  /// </summary>
  public int GetCount() {
    int Result;
    Result = this.FList.Count;
    return Result;
  }

  [Browsable(false)]
  public int Count {
    get {
      int Result;
      Result = this.GetCount();
      return Result;
    }
  }
  public void Free() {
    TObjectHelper.Free(this);
  }

  [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
  public __na21253d601aa31a4612b438b ClassType() {
    return TObjectHelper.ClassType(this);
  }

  public object FieldAddress([In()] string AName) {
    return TObjectHelper.FieldAddress(this, AName);
  }

  public void Dispatch(ref System.Object Message) {
    TObjectHelper.Dispatch(this, ref Message);
  }
}

}
