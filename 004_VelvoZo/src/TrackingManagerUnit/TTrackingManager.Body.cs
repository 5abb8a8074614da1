using Borland.Delphi;
using CYVEVIASettingsUnit;

namespace TrackingManagerUnit
{
	/// <summary>
	/// Usage tracking: its one instance is made by Init from the class reference of the program's
	/// tracking manager, which names the system and the file the events go to. Whether tracking
	/// is enabled is kept in the settings ("Usage Tracking", "Enabled").
	/// </summary>
	public abstract partial class TTrackingManager
	{
		internal static TTrackingManager FInstance;
		internal static int FPauseCount;

		/// <summary>
		/// Makes the shared instance from the class reference, once.
		/// </summary>
		[TMethod(4u)]
		public static void Init(TTrackingManagerClass Self)
		{
			if (FInstance == null)
				FInstance = (TTrackingManager)Self.__n44d8890f883820620ec58307();
		}

		[TMethod(4u)]
		public static bool IsPaused(TTrackingManagerClass Self)
		{
			return FPauseCount > 0;
		}

		[TMethod(4u)]
		public static bool IsTrackingEnabled(TTrackingManagerClass Self)
		{
			return TMEPSettings.GetInstance().ReadBool("Usage Tracking", "Enabled", false, false);
		}

		[TMethod(4u)]
		public static void SetTrackingEnabled(TTrackingManagerClass Self, bool Value)
		{
			TMEPSettings.GetInstance().WriteBool("Usage Tracking", "Enabled", Value, false);
		}

		/// <summary>
		/// The name of the system the events are recorded for.
		/// </summary>
		public abstract string GetSystemName();

		/// <summary>
		/// The file the events are written to; empty writes none.
		/// </summary>
		public abstract string GetTempFile();

		/// <summary>
		/// True where the program is run so that no consent should be asked (such as a test run).
		/// </summary>
		public abstract bool SkipTracking();
	}
}
