/*
 * Extends a value definition with a tuple id, an instance tuple id and an array of child value
 * strings, sized to the number of children in the export element setting. The array is resized by
 * ResizeValues when the element setting changes, when it is loaded from XML and when it is
 * assigned, and resizing keeps existing entries up to the new length. Save writes the array as a
 * "tuple-list" element with a count attribute and one "v" child per entry, which the loading
 * constructor reads back. Assign, CopyFromOtherTaxonomy and GetDifferenceAsText copy or compare
 * the arrays entry by entry, and CreateTupleInstance turns the definition into an instance value.
 */
namespace XbrlTupleValueDefinitionUnit {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using XbrlExportElementSettingUnit;
using XbrlExportElementSettingUnit.Units;
using XbrlInstanceUnit;
using XbrlInstanceUnit.Units;
using XbrlInstanceValueUnit;
using XbrlInstanceValueUnit.Units;
using XbrlValueBaseUnit;
using XbrlValueBaseUnit.Units;
using XbrlValueDefinitionUnit;
using XbrlValueDefinitionUnit.Units;

[TUnitName("XbrlTupleValueDefinitionUnit")]
public class TXbrlTupleValueDefinition : TXbrlValueDefinition {
  internal string FInstanceTupleId;
  /// <summary>
  /// May be null until it is first resized. Every reader in this class treats null as length 0.
  /// </summary>
  internal string[] FChildValues;
  public TXbrlTupleValueDefinition(string aTupleId, int aTaxonomyUniqueId, TXbrlExportElementSetting aElementSetting) : 
      base(aTaxonomyUniqueId, aElementSetting) {
    TupleId = aTupleId;
  }

  [TIdentifier("CreateOnLoad")]
  public TXbrlTupleValueDefinition([In()] IXMLNode aNode, [In()] [DefaultParameterValue(TXbrlValueBase.TCopyMode.evDeepCopy)] TXbrlValueBase.TCopyMode aMode) : 
      base(aNode, TXbrlValueBase.TCopyMode.evDeepCopy) {
    int i;
    IXMLNode listNode;
    IXMLNode valueNode;
    // If there is no "tuple-list" child, FChildValues stays as the base constructor left it.
    listNode = aNode.GetChildNodes().FindNode("tuple-list");
    if (listNode != null) {
      // The count attribute fixes the array length; a non-integer value makes StrToInt throw, and
      // a negative count gives an empty array.
      FChildValues = ResizeValues(FChildValues, SysUtils.StrToInt(OleVariantHelper.op_Implicit(listNode.GetAttribute("count"))));
      valueNode = listNode.GetChildNodes().First();
      i = 0;
      // Stops at whichever runs out first. With count 3 and only two "v" nodes, slot 2 keeps its
      // earlier value or null; "v" nodes beyond the count are ignored.
      while (valueNode != null && i < FChildValues.Length) {
        FChildValues[i] = valueNode.GetText();
        i++;
        valueNode = valueNode.NextSibling();
      }
    }
  }

  /// <summary>
  /// Always returns a new array, never null. A negative length becomes 0, and the first min(old,
  /// new) entries are copied. For example, ["a","b","c"] resized to 2 gives ["a","b"], and resized
  /// to 5 gives ["a","b","c",null,null]; a null input gives an all-null array.
  /// </summary>
  private static string[] ResizeValues(string[] aValues, int aLength) {
    string[] Result;
    int copyCount;
    if (aLength < 0) {
      aLength = 0;
    }
    Result = new string[aLength];
    if (aValues != null) {
      copyCount = System.Math.Min(aValues.Length, aLength);
      if (copyCount > 0) {
        Array.Copy(aValues, Result, copyCount);
      }
    }
    return Result;
  }

  /// <summary>
  /// Keeps one slot per child of the element setting, so entries survive a change of setting up to
  /// the new child count; a null setting leaves an empty array, not null.
  /// </summary>
  protected internal override void SetExportElementSetting([In()] TXbrlExportElementSetting Value) {
    base.SetExportElementSetting(Value);
    if (Value != null) {
      FChildValues = ResizeValues(FChildValues, Value.Children.Count);
    }
    else {
      FChildValues = ResizeValues(FChildValues, 0);
    }
  }

  /// <summary>
  /// Writes nothing extra when the array is null or empty; the loading constructor then leaves the
  /// array as the base constructor left it.
  /// </summary>
  public override void Save([In()] IXMLNode aNode) {
    int i;
    IXMLNode listNode;
    string[] values;
    int count;
    base.Save(aNode);
    values = FChildValues;
    if (values == null) {
      count = 0;
    }
    else {
      count = values.Length;
    }
    if (count > 0) {
      listNode = aNode.AddChild("tuple-list", -1);
      listNode.SetAttribute("count", SysUtils.IntToStr(count));
      for (i = 0; i <= count - 1; i++) {
        listNode.AddChild("v", -1).SetNodeValue(FChildValues[i]);
      }
    }
  }

  /// <summary>
  /// Copies child values only when Source is also a tuple definition. The array takes the source's
  /// exact length, and a null source array gives an empty one.
  /// </summary>
  public override void Assign(TXbrlValueBase Source) {
    int i;
    int last;
    TXbrlTupleValueDefinition other;
    base.Assign(Source);
    if (Source is TXbrlTupleValueDefinition) {
      other = (TXbrlTupleValueDefinition)Source;
      FChildValues = ResizeValues(FChildValues, other.ChildValues != null ? other.ChildValues.Length : 0);
      last = (other.ChildValues != null ? other.ChildValues.Length : 0) - 1;
      for (i = 0; i <= last; i++) {
        FChildValues[i] = other.ChildValues[i];
      }
    }
  }

  /// <summary>
  /// When the lengths differ, the copy is allowed only if every entry in both arrays is null or
  /// empty, and FChildValues then keeps its own length and contents. For example, this ["",""] and
  /// other ["","x",""] throws. When the lengths are equal, entries are copied one by one, and two
  /// null arrays copy nothing.
  /// </summary>
  public override void CopyFromOtherTaxonomy(TXbrlValueBase Source) {
    int i;
    int last;
    TXbrlTupleValueDefinition other;
    bool allEmpty;
    base.CopyFromOtherTaxonomy(Source);
    other = (TXbrlTupleValueDefinition)Source;
    if ((FChildValues != null ? FChildValues.Length : 0) != (other.ChildValues != null ? 
        other.ChildValues.Length : 0)) {
      allEmpty = true;
      last = (other.ChildValues != null ? other.ChildValues.Length : 0) - 1;
      for (i = 0; i <= last; i++) {
        allEmpty = allEmpty && string.IsNullOrEmpty(other.ChildValues[i]);
      }
      last = (FChildValues != null ? FChildValues.Length : 0) - 1;
      for (i = 0; i <= last; i++) {
        allEmpty = allEmpty && string.IsNullOrEmpty(FChildValues[i]);
      }
      if (!allEmpty) {
        throw new Exception("TXbrlTupleValueDefinition.CopyFromOtherTaxonomy: ChildValues length different.");
      }
    }
    else {
      last = (other.ChildValues != null ? other.ChildValues.Length : 0) - 1;
      for (i = 0; i <= last; i++) {
        FChildValues[i] = other.ChildValues[i];
      }
    }
  }

  /// <summary>
  /// Adds to the base text. A length mismatch gives one sentence, such as "Number of child values
  /// changed 2 to 3. ". Equal lengths are compared ordinally with null treated as "", adding one
  /// sentence per differing index.
  /// </summary>
  public override string GetDifferenceAsText([In()] TXbrlValueBase CompareObj) {
    int i;
    int last;
    TXbrlTupleValueDefinition other;
    string Result;
    Result = base.GetDifferenceAsText(CompareObj);
    if (CompareObj is TXbrlTupleValueDefinition) {
      other = (TXbrlTupleValueDefinition)CompareObj;
      if ((FChildValues != null ? FChildValues.Length : 0) != 
          (other.FChildValues != null ? other.FChildValues.Length : 0)) {
        Result = Result + SysUtils.Format("Number of child values changed %d to %d. ", new object[] {
            FChildValues != null ? FChildValues.Length : 0, 
            other.FChildValues != null ? other.FChildValues.Length : 0 });
      }
      else {
        last = (FChildValues != null ? FChildValues.Length : 0) - 1;
        for (i = 0; i <= last; i++) {
          if (string.CompareOrdinal(FChildValues[i] ?? "", other.FChildValues[i] ?? "") != 0) {
            Result = Result + SysUtils.Format("Child value %d changed %s to %s. ", new object[] {
                i, FChildValues[i], other.FChildValues[i] });
          }
        }
      }
    }
    return Result;
  }

  /// <summary>
  /// The export element setting is resolved against the instance's entry for TaxonomyUniqueId
  /// first, so the new instance value is built with the resolved setting; Assign then copies this
  /// definition's data into it.
  /// </summary>
  public TXbrlInstanceValue CreateTupleInstance(TXbrlInstance Instance) {
    TXbrlInstanceValue Result;
    this.ResolveExportElementSetting(Instance[TaxonomyUniqueId]);
    Result = new TXbrlInstanceValue(TaxonomyUniqueId, ExportElementSetting);
    Result.Assign(this);
    return Result;
  }

  [Browsable(false)]
  public string InstanceTupleId {
    get {
      string Result;
      Result = FInstanceTupleId;
      return Result;
    }

    set {
      FInstanceTupleId = value;
    }
  }

  /// <summary>
  /// Returns the stored array itself, so writing into it changes this definition.
  /// </summary>
  [Browsable(false)]
  public string[] ChildValues {
    get {
      string[] Result;
      Result = FChildValues;
      return Result;
    }
  }
}

}
