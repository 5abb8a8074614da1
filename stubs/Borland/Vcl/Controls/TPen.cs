// Stand-in for Borland.Vcl's TPen: the line colour and width a canvas draws with.
namespace Borland.Vcl
{
    public class TPen
    {
        public TColor Color = TColor.clBlack;
        public int Width = 1;
    }
}
