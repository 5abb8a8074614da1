/*
 * Collects document-level data for an XBRL instance: a title, name/value metadata pairs and a list
 * of hidden values. AddMetaData stores pairs by name. GetMetaData reads them back by position, so
 * callers can enumerate from index 0 until it returns false. AddHiddenValue registers a value with
 * a given instance and also keeps a reference to it here. Dispose frees both lists only once.
 */
namespace XbrlInstanceUnit {
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using XbrlInstanceUnit.Units;
using XbrlInstanceValueUnit;
using XbrlInstanceValueUnit.Units;

[TUnitName("XbrlInstanceUnit")]
public partial class TiXbrlMetadata : IDisposable {
  internal string FDocumentTitle;
  /// <summary>
  /// Stores entries as name=value lines. The Values setter used by AddMetaData replaces the value
  /// of a name that already exists instead of adding a second entry with that name.
  /// </summary>
  internal TStringList FMetaData;
  internal TObjectList FHiddenValues;
  protected internal bool Disposed_;
  public TiXbrlMetadata() {
    FMetaData = new TStringList();
    // Created with false, so this list does not own its items: freeing it leaves the hidden values
    // alive, and they stay referenced by the instance they were added to.
    FHiddenValues = new TObjectList(false);
  }

  public virtual void Dispose() {
    if (!Disposed_) {
      FHiddenValues.Free();
      FMetaData.Free();
      Disposed_ = true;
    }
  }

  [TMethod(4U)]
  public static string ClassName(MetaTiXbrlMetadata Self) {
    return TObjectHelper.ClassName((__na21253d601aa31a4612b438b)Self);
  }

  [TMethod(4U)]
  public static bool ClassNameIs(MetaTiXbrlMetadata Self, [In()] string Name) {
    return TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)Self, Name);
  }

  [TMethod(4U)]
  [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
  public static __na21253d601aa31a4612b438b ClassParent(MetaTiXbrlMetadata Self) {
    return TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)Self);
  }

  [TMethod(4U)]
  public static Type ClassInfo(MetaTiXbrlMetadata Self) {
    return TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)Self);
  }

  [TMethod(4U)]
  public static bool InheritsFrom(MetaTiXbrlMetadata Self, __na21253d601aa31a4612b438b AClass) {
    return TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)Self, AClass);
  }

  [TMethod(4U)]
  public static MemberInfo MethodAddress(MetaTiXbrlMetadata Self, [In()] string AName) {
    return TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)Self, AName);
  }

  [TMethod(4U)]
  public static string MethodName(MetaTiXbrlMetadata Self, MemberInfo ACode) {
    return TObjectHelper.MethodName((__na21253d601aa31a4612b438b)Self, ACode);
  }

  public void AddMetaData(string aName, string aContent) {
    FMetaData.set_Values(aName, aContent);
  }

  /// <summary>
  /// Returns false once aIndex reaches the pair count and then leaves aName and aContent unchanged.
  /// For example, with two pairs, indexes 0 and 1 return true and index 2 returns false.
  /// </summary>
  public bool GetMetaData(int aIndex, ref string aName, ref string aContent) {
    bool Result;
    Result = aIndex < FMetaData.Count;
    if (Result) {
      aName = FMetaData.get_Names(aIndex);
      aContent = FMetaData.get_ValueFromIndex(aIndex);
    }
    return Result;
  }

  /// <summary>
  /// The context is created against the instance's ContextList before the value is added to that
  /// instance; the value is then also remembered in FHiddenValues.
  /// </summary>
  public void AddHiddenValue(TXbrlInstanceValue Value, TXbrlInstance aXbrlInstance) {
    Value.CreateContext(aXbrlInstance, aXbrlInstance.ContextList);
    aXbrlInstance.AddValue(Value);
    FHiddenValues.Add(Value);
  }

  [Browsable(false)]
  public string DocumentTitle {
    get {
      string Result;
      Result = FDocumentTitle;
      return Result;
    }

    set {
      FDocumentTitle = value;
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
