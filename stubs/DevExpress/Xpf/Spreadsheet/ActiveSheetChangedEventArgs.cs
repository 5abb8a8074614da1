// Stand-in for the DevExpress type DevExpress.Spreadsheet.ActiveSheetChangedEventArgs (vendor library, not served).
using System;
namespace DevExpress.Spreadsheet {
    /// <summary>The sheet names before and after another sheet became active.</summary>
    public class ActiveSheetChangedEventArgs : EventArgs {
        public ActiveSheetChangedEventArgs(string oldActiveSheetName, string newActiveSheetName) { OldActiveSheetName = oldActiveSheetName; NewActiveSheetName = newActiveSheetName; }
        public string OldActiveSheetName { get; }
        public string NewActiveSheetName { get; }
    }
}
