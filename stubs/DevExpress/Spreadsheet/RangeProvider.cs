// Stand-in for the DevExpress type DevExpress.Spreadsheet.RangeProvider (vendor library, not served).
using System;
using System.Text.RegularExpressions;
namespace DevExpress.Spreadsheet {
    /// <summary>Gives the ranges of a worksheet by A1-style reference ("A1" or "A1:Z1").</summary>
    public class RangeProvider {
        static readonly Regex CellRef = new Regex(@"^\$?([A-Za-z]+)\$?([0-9]+)$");
        readonly Worksheet sheet;
        public RangeProvider(Worksheet sheet) { this.sheet = sheet; }
        public Range this[string reference] {
            get {
                // Only a single cell or a two-corner A1 reference parses here; the library also
                // takes whole rows or columns and defined names.
                var parts = reference.Split(':');
                if(parts.Length > 2) throw new ArgumentException("Invalid range reference: " + reference, nameof(reference));
                Parse(parts[0], out int r1, out int c1);
                int r2 = r1, c2 = c1;
                if(parts.Length == 2) Parse(parts[1], out r2, out c2);
                return new Range(sheet, Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2));
            }
        }
        static void Parse(string cell, out int row, out int column) {
            var m = CellRef.Match(cell.Trim());
            if(!m.Success) throw new ArgumentException("Invalid cell reference: " + cell, nameof(cell));
            column = 0;
            foreach(char ch in m.Groups[1].Value.ToUpperInvariant()) column = column * 26 + (ch - 'A' + 1);
            column--;
            row = int.Parse(m.Groups[2].Value) - 1;
        }
    }
}
