/*
 * Declares TCtrlUtils, an empty class tagged with the ControlUtilsUnit unit name.
 */
using Borland.Delphi;
namespace ControlUtilsUnit
{
	[TUnitName("ControlUtilsUnit")]
	public class TCtrlUtils
	{
	}
}
