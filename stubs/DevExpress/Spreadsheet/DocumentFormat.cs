// Stand-in for the DevExpress type DevExpress.Spreadsheet.DocumentFormat (vendor library, not served).
namespace DevExpress.Spreadsheet {
    /// <summary>A document format, by its number (4 Csv and 5 Text, as the callers pick them).</summary>
    public struct DocumentFormat {
        public DocumentFormat(int value) { Value = value; }
        public int Value { get; }
        public static readonly DocumentFormat Undefined = new DocumentFormat(0);
        public static readonly DocumentFormat Xlsx = new DocumentFormat(1);
        public static readonly DocumentFormat Xls = new DocumentFormat(2);
        public static readonly DocumentFormat Xlsm = new DocumentFormat(3);
        public static readonly DocumentFormat Csv = new DocumentFormat(4);
        public static readonly DocumentFormat Text = new DocumentFormat(5);
        public static readonly DocumentFormat Xltx = new DocumentFormat(6);
    }
}
