/*
 * The unit class's static constructor calls CnvProfilesUnit_init, which has an empty body.
 */
namespace CnvProfilesUnit.Units
{
	public sealed class CnvProfilesUnit
	{
		static CnvProfilesUnit()
		{
			CnvProfilesUnit_init();
		}

		public static void CnvProfilesUnit_init()
		{
		}
	}
}
