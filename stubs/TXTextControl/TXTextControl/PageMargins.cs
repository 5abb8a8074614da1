// Stand-in for TX Text Control's PageMargins: page margins (twips).
namespace TXTextControl
{
    public class PageMargins
    {
        public double Left { get; set; } = 1440;
        public double Right { get; set; } = 1440;
        public double Top { get; set; } = 1440;
        public double Bottom { get; set; } = 1440;
    }
}
