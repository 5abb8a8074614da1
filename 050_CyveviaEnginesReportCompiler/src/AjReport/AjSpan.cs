/*
 * Holds one span width in centimeters, with an Id that stays 0 until set.
 */
namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    public class AjSpan
    {
        public AjSpan(double spanCm)
        {
            SpanCm = spanCm;
        }

        public int Id { get; set; }
        public double SpanCm { get; set; }
    }
}
