using System;

namespace CyveviaSystemTypes
{
	public partial class TMEPGlobal
	{
		/// <summary>
		/// The name of the user running the program (the system login name).
		/// </summary>
		public static string UserName
		{
			get { return Environment.UserName; }
		}
	}
}
