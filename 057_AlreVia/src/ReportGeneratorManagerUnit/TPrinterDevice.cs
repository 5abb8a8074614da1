using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace ReportGeneratorManagerUnit
{
    /// <summary>The printer the report generator prints on (the program's printer) and its paper.</summary>
    [TUnitName("ReportGeneratorManagerUnit")]
    public class TPrinterDevice
    {
        public TPrinter Printer
        {
            get { return Printers.Printer(); }
        }

        /// <summary>The name of the machine's printer (its default one; "" when it has none).</summary>
        public string PrinterName
        {
            get { return new System.Drawing.Printing.PrinterSettings().PrinterName ?? ""; }
        }

        public double PaperWidthMM
        {
            get { return Printer.PaperWidthMM; }
        }

        public double PaperHeightMM
        {
            get { return Printer.PaperHeightMM; }
        }

        /// <summary>The paper's size in whole millimetres as it is turned now: X across, Y down.</summary>
        public TPoint PrinterPaperSizeMM
        {
            get
            {
                bool Portrait = Orientation == TPrinterOrientation.poPortrait;
                TPoint Result;
                Result.X = (int)System.Math.Round(Portrait ? PaperWidthMM : PaperHeightMM);
                Result.Y = (int)System.Math.Round(Portrait ? PaperHeightMM : PaperWidthMM);
                return Result;
            }
        }

        public TPrinterOrientation Orientation
        {
            get { return Printer.Orientation; }
        }

        public void SetPaperOrientation(TPrinterOrientation aOrientation)
        {
            Printer.Orientation = aOrientation;
        }
    }
}
