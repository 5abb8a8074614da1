// Stand-in for the DevExpress type DevExpress.Spreadsheet.WorksheetCollection (vendor library, not served).
using System.Collections.Generic;
using System.Linq;
namespace DevExpress.Spreadsheet {
    /// <summary>The worksheets of a workbook, by position or name.</summary>
    public class WorksheetCollection : List<Worksheet> {
        /// <summary>The sheet of that name (null when none has it).</summary>
        public Worksheet this[string name] { get { return this.FirstOrDefault(s => s.Name == name); } }
    }
}
