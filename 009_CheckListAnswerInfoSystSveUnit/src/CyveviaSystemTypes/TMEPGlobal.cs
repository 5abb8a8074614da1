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
	public class TMEPGlobal
	{
		/// <summary>
		/// The program's folder (where its data files stand beside it), with a trailing separator.
		/// </summary>
		public static string ProgramPath
		{
			get
			{
				string Dir = AppDomain.CurrentDomain.BaseDirectory;
				return Dir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? Dir : Dir + Path.DirectorySeparatorChar;
			}
		}

		/// <summary>
		/// The folder of the program's shared data for the user's language, with a trailing
		/// separator: the common application data folder, then Cyvevia, then the culture name.
		/// </summary>
		public static string GetProgramDataPathFromLocale()
		{
			string Dir = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Cyvevia"), CultureInfo.CurrentUICulture.Name);
			return Dir + Path.DirectorySeparatorChar;
		}
	}
}
