using System.Diagnostics;

namespace MvMainFormUnit
{
    /// <summary>
    /// The audit program's main form, as far as the units call it.
    /// </summary>
    [Borland.Delphi.TUnitName("MvMainFormUnit")]
    public class TMvMainForm
    {
        /// <summary>
        /// The view manager that shows models in the main form; the view that holds the main form sets it.
        /// </summary>
        public DataModelTypes.IViewManager ViewManager { get; set; }

        /// <summary>Whether the main form shows the start page rather than the open document's views.</summary>
        public bool ShowStartPage { get; set; }

        /// <summary>The main view's size, as the view that shows the main form last set it.</summary>
        public int Width { get; set; }
        public int Height { get; set; }

        /// <summary>
        /// Keeps the main view's size in the settings for the next start; not when the program runs as
        /// an out-of-process server, whose window size is not the user's.
        /// </summary>
        public void SetMainViewSize(bool OutOfProcServer)
        {
            if (OutOfProcServer || Width <= 0 || Height <= 0)
                return;
            CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteInteger("MainView", "Width", Width, false);
            CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteInteger("MainView", "Height", Height, false);
        }

        /// <summary>
        /// Sends one analytics event with its texts; there is no analytics service here, so it is traced.
        /// </summary>
        public void AnalyticSendSingleEvent(string AEventName, string AText1, string AText2, string AText3, string AText4 = "", string AText5 = "")
        {
            Trace.WriteLine("Analytics " + AEventName + ": " + string.Join(" | ", new[] { AText1, AText2, AText3, AText4, AText5 }));
        }
    }
}
