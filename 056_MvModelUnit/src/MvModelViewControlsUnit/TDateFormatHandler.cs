using Borland.Delphi;
using Borland.Vcl.Units;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// The date handler the date edits use until another is registered (TDateMvEdit.RegisterDateFormatHandler):
    /// reads a date in the short date format; text that is no date raises EConvertError.
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TDateFormatHandler : IDateFormatHandler
    {
        public TDateTime GetDate(string DateString)
        {
            return SysUtils.StrToDate(DateString);
        }
    }
}
