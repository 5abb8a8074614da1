/*
 * Contract for converting a date string into a TDateTime.
 */
using Borland.Delphi;
using Borland.Delphi.Units;

namespace MvModelViewControlsUnit
{
[System.Runtime.InteropServices.GuidAttribute("2BB847D6-EB60-400C-BBD8-AA9EBE89BC75")]
public interface IDateFormatHandler
{
	TDateTime GetDate(string DateString);
}
}
