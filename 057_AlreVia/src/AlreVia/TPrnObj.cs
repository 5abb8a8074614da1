using Borland.Delphi;
using Borland.Vcl;

namespace AlreVia
{
    /// <summary>
    /// One object printed on a report row. The report lays the objects out by rows and pages and has each
    /// draw itself on the page's canvas (Draw); Play prints the object again on another report.
    /// </summary>
    [TUnitName("AlreVia")]
    public abstract partial class TPrnObj
    {
        internal TCyveviaReport FCyveviaReport;
        internal bool FIsField;
        internal double FXPos;
        internal string FFont;
        protected internal bool Disposed_;

        protected TPrnObj(TCyveviaReport aCyveviaReport, bool aIsField)
        {
            FCyveviaReport = aCyveviaReport;
            FIsField = aIsField;
        }

        public TCyveviaReport CyveviaReport
        {
            get { return FCyveviaReport; }
        }

        /// <summary>Where the object stands on its row (millimetres from the left margin).</summary>
        public double XPos
        {
            get { return FXPos; }
        }

        public abstract void Play(TCyveviaReport Page);

        /// <summary>True when the object prints nothing.</summary>
        public virtual bool Empty()
        {
            return true;
        }

        /// <summary>The object's font alias, when it has one.</summary>
        public virtual bool GetFont(ref string aFontId)
        {
            return false;
        }

        /// <summary>The height the object needs on its row beside its font's (millimetres; a picture's).</summary>
        public virtual double HeightMM()
        {
            return 0;
        }

        public virtual CyveviaFrameUnit.TCyveviaFrame GetFrame()
        {
            return null;
        }

        /// <summary>Draws the object on its row of the page being rendered (the report knows the row and the scale).</summary>
        public virtual void Draw(TCanvas aCanvas, ushort aPage, ushort aMaxPage, int ExtAndAscent, int Descent, int MaxTopFrameHeight, int MaxBottomFrameHeight)
        {
        }

        public void Free()
        {
            System.IDisposable D = this as System.IDisposable;
            if (D != null)
                D.Dispose();
        }
    }
}
