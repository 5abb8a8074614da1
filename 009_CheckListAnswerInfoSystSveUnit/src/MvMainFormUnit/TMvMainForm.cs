using System.Diagnostics;

namespace MvMainFormUnit
{
    /// <summary>
    /// The audit program's main form, as far as the units call it.
    /// </summary>
    [Borland.Delphi.TUnitName("MvMainFormUnit")]
    public class TMvMainForm : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The view manager that shows models in the main form; the view that holds the main form sets it.
        /// </summary>
        public DataModelTypes.IViewManager ViewManager { get; set; }

        private bool FShowStartPage;

        /// <summary>Whether the main form shows the start page rather than the open document's views (the main window follows its change).</summary>
        public bool ShowStartPage
        {
            get { return FShowStartPage; }
            set { FShowStartPage = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("ShowStartPage")); }
        }

        /// <summary>Whether the main form's views are locked against editing (the update of the audit steps unlocks them).</summary>
        public bool ViewLocked { get; set; }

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
    
        /// <summary>
        /// Hands the value being edited on before the document is saved or closed: the control that has the focus in the
        /// active form gets CM_EXIT, as when the focus leaves it (its edit is posted to its model).
        /// </summary>
        public void ProcessField()
        {
            Borland.Vcl.TCustomForm Form = Borland.Vcl.Units.Forms.Screen.ActiveForm;
            if (Form != null && Form.ActiveControl != null)
                Form.ActiveControl.SendMessage(Borland.Vcl.Units.Messages.CM_EXIT, new Borland.Vcl.TWMNoParams());
        }

        /// <summary>Closes the view the view manager shows (the open document's view), as a cancel.</summary>
        public void CloseAllViews()
        {
            if (ViewManager != null)
                ViewManager.CloseView(DataModelTypes.TViewResult.vrCancel);
        }
    }
}
