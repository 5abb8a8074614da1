// Stand-in for Borland.Vcl's TGraphicControl: a control without a window that paints on its own canvas.
using System.ComponentModel;

namespace Borland.Vcl
{
    /// <summary>
    /// Paints on a canvas of the control's own size, not on the parent window as the VCL's does.
    /// </summary>
    public class TGraphicControl : TControl
    {
        TCanvas FCanvas;

        public TGraphicControl(Component AOwner) : base(AOwner) { }

        public TCanvas Canvas
        {
            get
            {
                if (FCanvas == null)
                    FCanvas = new TCanvas(Width, Height);
                return FCanvas;
            }
        }

        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
            if (FCanvas != null)
                FCanvas.SetSize(AWidth, AHeight);
        }

        public override void Destroy()
        {
            if (FCanvas != null)
                FCanvas.Free();
            base.Destroy();
        }
    }
}
