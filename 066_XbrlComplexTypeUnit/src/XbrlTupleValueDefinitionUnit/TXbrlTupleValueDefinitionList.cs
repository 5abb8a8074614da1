/*
 * A typed list of TXbrlTupleValueDefinition built on TXbrlValueBaseList. CreateChild and
 * CreateChildOnLoad make the base list produce tuple definitions when it creates or loads items,
 * and the Items indexer casts stored items back to that type. AddItem skips a definition whose
 * tuple id and taxonomy id are already present, and AddList skips objects already in the list.
 * FindItem matches the taxonomy id exactly and the tuple id without regard to case.
 */
namespace XbrlTupleValueDefinitionUnit {
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using XbrlExportElementSettingUnit;
using XbrlExportElementSettingUnit.Units;
using XbrlExportSettingsUnit;
using XbrlExportSettingsUnit.Units;
using XbrlPackageTypes;
using XbrlPackageTypes.Units;
using XbrlValueBaseUnit;
using XbrlValueBaseUnit.Units;
using XbrlValueDefinitionUnit;
using XbrlValueDefinitionUnit.Units;

[TUnitName("XbrlTupleValueDefinitionUnit")]
public class TXbrlTupleValueDefinitionList : TXbrlValueBaseList, IXbrlTupleValueDefinitionList {
  public TXbrlTupleValueDefinitionList([DefaultParameterValue(true)] bool aOwnsObjects) : 
      base(aOwnsObjects) {
  }

  /// <summary>
  /// Hides the base method so that the explicit IXbrlTupleValueDefinitionList.GetInstance below can
  /// route to it.
  /// </summary>
  protected internal new object GetInstance() {
    object Result;
    Result = base.GetInstance();
    return Result;
  }

  object IXbrlTupleValueDefinitionList.GetInstance() {
    return this.GetInstance();
  }

  internal TXbrlTupleValueDefinition GetItems([In()] int Index) {
    TXbrlTupleValueDefinition Result;
    Result = (TXbrlTupleValueDefinition)base[Index];
    return Result;
  }

  /// <summary>
  /// The new definition starts with an empty tuple id and taxonomy id -1.
  /// </summary>
  protected internal override TXbrlValueBase CreateChild(TXbrlExportElementSetting aElementSetting) {
    TXbrlValueBase Result;
    Result = new TXbrlTupleValueDefinition("", -1, aElementSetting);
    return Result;
  }

  protected internal override TXbrlValueBase CreateChildOnLoad([In()] IXMLNode aNode) {
    TXbrlValueBase Result;
    Result = new TXbrlTupleValueDefinition(aNode, TXbrlValueBase.TCopyMode.evDeepCopy);
    return Result;
  }

  /// <summary>
  /// Duplicates are found by IndexOf on the objects themselves, so the same objects are added, not
  /// copies. A null argument adds nothing.
  /// </summary>
  public void AddList(TXbrlTupleValueDefinitionList aTupleDefs) {
    int i, last;
    if (aTupleDefs != null) {
      last = aTupleDefs.Count - 1;
      for (i = 0; i <= last; i++) {
        if (this.IndexOf(aTupleDefs[i]) == -1) {
          this.Add(aTupleDefs[i], false);
        }
      }
    }
  }

  /// <summary>
  /// A definition is created only when FindItem finds no existing match, so repeated calls with the
  /// same ids add one item.
  /// </summary>
  public void AddItem(string aTupleId, int aTaxonomyUniqueId, TXbrlExportElementSetting aElementSetting) {
    if (this.FindItem(aTupleId, aTaxonomyUniqueId) == null) {
      this.Add(new TXbrlTupleValueDefinition(aTupleId, aTaxonomyUniqueId, aElementSetting), false);
    }
  }

  /// <summary>
  /// Returns the first match in list order, or null. The tuple id is compared ignoring case under
  /// the user locale, so "Tuple1" matches "TUPLE1".
  /// </summary>
  public TXbrlTupleValueDefinition FindItem(string aTupleId, int aTaxonomyUniqueId) {
    int i, last;
    TXbrlTupleValueDefinition Result;
    last = Count - 1;
    for (i = 0; i <= last; i++) {
      Result = this[i];
      if (Result.TaxonomyUniqueId == aTaxonomyUniqueId && 
          SysUtils.SameText(Result.TupleId, aTupleId, TLocaleOptions.loUserLocale)) {
        return Result;
      }
    }
    Result = null;
    return Result;
  }

  /// <summary>
  /// Tries the taxonomy ids in array order and returns the first hit, so an earlier id wins over a
  /// later one. A null or empty array gives null.
  /// </summary>
  public TXbrlTupleValueDefinition FindItem(string aTupleId, [In()] int[] aTaxonomyUniqueIds) {
    int i, last;
    TXbrlTupleValueDefinition Result;
    last = (aTaxonomyUniqueIds != null ? aTaxonomyUniqueIds.Length : 0) - 1;
    for (i = 0; i <= last; i++) {
      Result = this.FindItem(aTupleId, aTaxonomyUniqueIds[i]);
      if (Result != null) {
        return Result;
      }
    }
    Result = null;
    return Result;
  }

  /// <summary>
  /// The copy owns its items, because it is created with aOwnsObjects true, and Assign fills it
  /// from this list.
  /// </summary>
  public TXbrlTupleValueDefinitionList CreateCopy() {
    TXbrlTupleValueDefinitionList Result;
    Result = new TXbrlTupleValueDefinitionList(true);
    Result.Assign(this);
    return Result;
  }

  public void ResolveExportElementSetting(TXbrlExportSettings ExportSettings) {
    int i, last;
    last = Count - 1;
    for (i = 0; i <= last; i++) {
      this[i].ResolveExportElementSetting(ExportSettings);
    }
  }

  /// <summary>
  /// The cast in GetItems throws InvalidCastException if an item of another type was stored.
  /// </summary>
  [IndexerName("Items")]
  [Browsable(false)]
  public TXbrlTupleValueDefinition this[[In()] int Index] {
    get {
      TXbrlTupleValueDefinition Result;
      Result = this.GetItems(Index);
      return Result;
    }
  }
}

}
