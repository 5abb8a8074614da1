// Stand-in for Borland.Vcl's TTextAttributes (ComCtrls): the character attributes of a rich edit's selection or default text; plain holder, nothing is drawn.
namespace Borland.Vcl
{
    public class TTextAttributes
    {
        public string Name = "Tahoma";
        public int Size = 8;
        public TFontStyles Style;
        public TColor Color;
    }
}
