using System.IO;

namespace CyveviaSystemUtils
{
	/// <summary>
	/// File and folder helpers of the CyveviaSystemUtils unit.
	/// </summary>
	public partial class TFileUtils
	{
		/// <summary>
		/// The user's folder for temporary files.
		/// </summary>
		public static string GetTempPath()
		{
			return Path.GetTempPath();
		}

		/// <summary>
		/// A new empty file of its own in the folder for temporary files; the caller deletes it.
		/// </summary>
		public static string GetTempFileName()
		{
			return Path.GetTempFileName();
		}

		/// <summary>
		/// Whether the drive (its letter) holds a ready medium; false for a drive this system does not have.
		/// </summary>
		public static bool IsDiskReady(char Drive)
		{
			try
			{
				return new System.IO.DriveInfo(Drive + ":\\").IsReady;
			}
			catch (System.ArgumentException)
			{
				return false;
			}
		}

		/// <summary>
		/// The folder of a Windows CSIDL number: 0 the desktop, 26 the user's application data.
		/// </summary>
		public static string GetSpecialFolder(int CSIDL)
		{
			switch (CSIDL)
			{
				case 0: return System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
				case 26: return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
				default: throw new System.ArgumentOutOfRangeException("CSIDL");
			}
		}
	}
}
