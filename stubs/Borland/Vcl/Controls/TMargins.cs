// Stand-in for Borland.Vcl's TMargins (Controls): the space kept around a control aligned with margins.
namespace Borland.Vcl
{
    public class TMargins
    {
        public int Left = 3, Top = 3, Right = 3, Bottom = 3;
    }
}
