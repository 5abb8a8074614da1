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
        /// Sends one analytics event with its texts; there is no analytics service here, so it is traced.
        /// </summary>
        public void AnalyticSendSingleEvent(string AEventName, string AText1, string AText2, string AText3, string AText4, string AText5)
        {
            Trace.WriteLine("Analytics " + AEventName + ": " + string.Join(" | ", new[] { AText1, AText2, AText3, AText4, AText5 }));
        }
    }
}
