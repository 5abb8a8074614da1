// Stand-in for the DevExpress type DevExpress.Spreadsheet.CellValue (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Spreadsheet {
    /// <summary>The value held by a cell.</summary>
    public class CellValue {
        public bool IsText { get { return Value is string; } }
        /// <summary>
        /// Only string and double convert implicitly here; the library also converts other types,
        /// such as bool and DateTime.
        /// </summary>
        public static implicit operator CellValue(string text) { return new CellValue(text); }
        public static implicit operator CellValue(double number) { return new CellValue(number); }
        public bool IsEmpty { get { return Value == null || Value is string s && s.Length == 0; } }
        public CellValue(object value) { Value = value; }
        public object Value { get; }
        public string TextValue { get { return Value?.ToString() ?? string.Empty; } }
        public override string ToString() { return TextValue; }
    }
}
