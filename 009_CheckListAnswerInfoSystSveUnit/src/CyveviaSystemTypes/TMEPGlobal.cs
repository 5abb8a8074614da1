using System;
using System.Globalization;
using System.IO;
using Borland.Delphi;

namespace CyveviaSystemTypes
{
	/// <summary>
	/// The program's global paths.
	/// </summary>
	[TUnitName("CyveviaSystemTypes")]
	public partial class TMEPGlobal
	{
		/// <summary>
		/// The folder of the program's shared data for the user's language, with a trailing
		/// separator: the common application data folder, then Cyvevia, then the culture name.
		/// </summary>
		public static string GetProgramDataPathFromLocale()
		{
			string Dir = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Cyvevia"), CultureInfo.CurrentUICulture.Name);
			return Dir + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// The program's folder (where the executable and its files stand), with a trailing separator.
		/// </summary>
		public static string ProgramPath
		{
			get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar; }
		}
	}
}
