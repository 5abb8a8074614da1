// Stand-in for Borland.Vcl's TCustomForm, its painting: the form's canvas and the Paint a form overrides to draw on it (no window here: nothing calls Paint by itself).
namespace Borland.Vcl
{
    public partial class TCustomForm
    {
        TCanvas FCanvas;

        public TCanvas Canvas
        {
            get
            {
                if (FCanvas == null)
                    FCanvas = new TCanvas(System.Math.Max(Width, 1), System.Math.Max(Height, 1));
                return FCanvas;
            }
        }

        protected virtual void Paint()
        {
        }
    }
}
