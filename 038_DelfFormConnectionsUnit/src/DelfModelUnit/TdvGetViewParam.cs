/*
 * Holds one untyped view object; its static constructor forces the unit's class initialization
 * first.
 */
namespace DelfModelUnit
{
	[Borland.Delphi.TUnitNameAttribute("DelfModelUnit")]
	public class TdvGetViewParam
	{
		public object TheView;
		static TdvGetViewParam()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfModelUnit.Units.DelfModelUnit).TypeHandle);
		}
	}
}
