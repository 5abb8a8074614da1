using System.Globalization;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    /// <summary>The number format of measurements in office XML ("2.54cm"): invariant, "." decimal point.</summary>
    public class AjNumberFormatInfo
    {
        public static readonly AjNumberFormatInfo INSTANCE = new AjNumberFormatInfo();

        public NumberFormatInfo NumberFormatInfo { get; } = CultureInfo.InvariantCulture.NumberFormat;
    }
}
