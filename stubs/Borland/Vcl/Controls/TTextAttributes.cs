// Stand-in for Borland.Vcl's TTextAttributes (ComCtrls): the character attributes of a rich edit's selection or default text; plain holder, nothing is drawn.
namespace Borland.Vcl
{
    public class TTextAttributes
    {
        public string Name = "Tahoma";
        public int Size = 8;
        public TFontStyles Style;
        public TColor Color;

        /// <summary>The height in pixels at 96 dots per inch, negative as the VCL gives it (the point size, turned).</summary>
        public int Height
        {
            get { return -(Size * 96 + 36) / 72; }
            set { Size = (System.Math.Abs(value) * 72 + 48) / 96; }
        }

        public void Assign(TTextAttributes Source)
        {
            Name = Source.Name;
            Size = Source.Size;
            Style = Source.Style;
            Color = Source.Color;
        }
    }
}
