/*
 * Interface, with a fixed COM GUID, that yields a TReportGeneratorManager for a storage unit
 * passed untyped as object.
 */
using System;

namespace ReportGeneratorManagerUnit
{
  [System.Runtime.InteropServices.Guid("D0818224-93D5-4E0A-A5D7-AC37DE77E669")]
  [Borland.Delphi.TUnitNameAttribute("ReportGeneratorManagerUnit")]
  public interface IReportGeneratorManager
  {
    TReportGeneratorManager GetInstance(object aStorageUnit);
  }
}
