using System.Runtime.InteropServices;

namespace CYVEVIASettingsUnit
{
	/// <summary>
	/// The program's own switches (such as Dev_Version), kept in the settings under the section AppSettings.
	/// </summary>
	[Borland.Delphi.TUnitName("CYVEVIASettingsUnit")]
	public class TMEPAppSettings
	{
		public const string cSection = "AppSettings";

		public static int Read([In] string Ident, int Default, bool AllUsers)
		{
			return TMEPSettings.GetInstance().ReadInteger(cSection, Ident, Default, AllUsers);
		}

		public static bool Read([In] string Ident, bool Default, bool AllUsers)
		{
			return TMEPSettings.GetInstance().ReadBool(cSection, Ident, Default, AllUsers);
		}

		public static void Write([In] string Ident, bool Value, bool AllUsers)
		{
			TMEPSettings.GetInstance().WriteBool(cSection, Ident, Value, AllUsers);
		}
	}
}
