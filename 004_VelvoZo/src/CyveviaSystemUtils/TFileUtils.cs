using System.IO;

namespace CyveviaSystemUtils
{
	/// <summary>
	/// File and folder helpers of the CyveviaSystemUtils unit.
	/// </summary>
	public class TFileUtils
	{
		/// <summary>
		/// The user's folder for temporary files.
		/// </summary>
		public static string GetTempPath()
		{
			return Path.GetTempPath();
		}
	}
}
