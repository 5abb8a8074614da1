/*
 * The static constructor runs the class constructors of System, DataModelTypes and
 * CYVEVIAModelUnit in that order, then calls InitializeUnit, which is empty.
 */
using System.Runtime.CompilerServices;

namespace RendableReportDataModelUnit.Units
{
  public sealed class RendableReportDataModelUnit
  {
    public static void InitializeUnit()
    {
    }

    static RendableReportDataModelUnit()
    {
      var usedUnits = new[]
      {
        typeof(Borland.Delphi.Units.System),
        typeof(DataModelTypes.Units.DataModelTypes),
        typeof(CYVEVIAModelUnit.Units.CYVEVIAModelUnit)
      };
      foreach (var unit in usedUnits)
      {
        RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
      }
      InitializeUnit();
    }
  }
}
