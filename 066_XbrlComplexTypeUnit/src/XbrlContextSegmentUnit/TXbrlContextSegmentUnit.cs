/*
 * Holds one node name and one node content string. TXbrlContextSegmentList creates these objects
 * and reads the two internal fields directly to build its XML output. The constructor stores both
 * values unchanged, and no method in this class changes them afterwards. The remaining members
 * pass straight through to TObjectHelper for class information, freeing, field lookup and message
 * dispatch.
 */
namespace XbrlContextSegmentUnit {
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using XbrlContextSegmentUnit.Units;

[TUnitName("XbrlContextSegmentUnit")]
public partial class TXbrlContextSegment {
  /// <summary>
  /// Used as the element tag name when the list exports this segment.
  /// </summary>
  internal string FNodeName;
  /// <summary>
  /// Empty or null content makes the list export this segment as a self-closing or text-less
  /// element.
  /// </summary>
  internal string FNodeContent;
  /// <summary>
  /// The values are stored as given, without trimming or validation.
  /// </summary>
  public TXbrlContextSegment(string aNodeName, string aNodeContent) {
    FNodeName = aNodeName;
    FNodeContent = aNodeContent;
  }

  public void Free() {
    TObjectHelper.Free(this);
  }

  [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
  public __na21253d601aa31a4612b438b ClassType() {
    return TObjectHelper.ClassType(this);
  }

  [TMethod(4U)]
  public static string ClassName(MetaTXbrlContextSegment Self) {
    return TObjectHelper.ClassName((__na21253d601aa31a4612b438b)Self);
  }

  [TMethod(4U)]
  public static bool ClassNameIs(MetaTXbrlContextSegment Self, [In()] string Name) {
    return TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)Self, Name);
  }

  [TMethod(4U)]
  [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
  public static __na21253d601aa31a4612b438b ClassParent(MetaTXbrlContextSegment Self) {
    return TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)Self);
  }

  [TMethod(4U)]
  public static Type ClassInfo(MetaTXbrlContextSegment Self) {
    return TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)Self);
  }

  [TMethod(4U)]
  public static bool InheritsFrom(MetaTXbrlContextSegment Self, __na21253d601aa31a4612b438b AClass) {
    return TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)Self, AClass);
  }

  [TMethod(4U)]
  public static MemberInfo MethodAddress(MetaTXbrlContextSegment Self, [In()] string AName) {
    return TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)Self, AName);
  }

  [TMethod(4U)]
  public static string MethodName(MetaTXbrlContextSegment Self, MemberInfo ACode) {
    return TObjectHelper.MethodName((__na21253d601aa31a4612b438b)Self, ACode);
  }

  public object FieldAddress([In()] string AName) {
    return TObjectHelper.FieldAddress(this, AName);
  }

  public void Dispatch(ref System.Object Message) {
    TObjectHelper.Dispatch(this, ref Message);
  }
}

}
