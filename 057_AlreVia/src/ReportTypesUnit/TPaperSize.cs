/*
 * GetPageSize reports one of these per page; psA4, value 0, is the only one.
 */
using Borland.Delphi;

namespace ReportTypesUnit
{
    [TUnitName("ReportTypesUnit")]
    public enum TPaperSize : byte
    {
        psA4
    }
}
