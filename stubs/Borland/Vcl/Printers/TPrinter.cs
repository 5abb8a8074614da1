// Stand-in for Borland.Vcl's TPrinter (Printers unit): no print device here; each page is drawn on an in-memory canvas and kept until the next document starts.
using System;
using System.Collections.Generic;

namespace Borland.Vcl
{
    public class TPrinter
    {
        /// <summary>Resolution of the stand-in device, in dots per inch.</summary>
        public const int Dpi = 100;

        readonly List<TCanvas> FPages = new List<TCanvas>();
        TCanvas FCanvas;

        public TPrinterOrientation Orientation = TPrinterOrientation.poPortrait;
        public string Title = "";
        public bool Printing { get; private set; }
        public bool Aborted { get; private set; }

        /// <summary>Paper size in millimetres (A4, portrait).</summary>
        public double PaperWidthMM = 210, PaperHeightMM = 297;

        public int PageWidth
        {
            get { return (int)Math.Round((Orientation == TPrinterOrientation.poPortrait ? PaperWidthMM : PaperHeightMM) * Dpi / 25.4); }
        }

        public int PageHeight
        {
            get { return (int)Math.Round((Orientation == TPrinterOrientation.poPortrait ? PaperHeightMM : PaperWidthMM) * Dpi / 25.4); }
        }

        public TCanvas Canvas
        {
            get
            {
                if (!Printing)
                    throw new InvalidOperationException("Printer is not printing");
                return FCanvas;
            }
        }

        /// <summary>Number of the page being printed (1 for the first).</summary>
        public int PageNumber { get { return FPages.Count; } }

        /// <summary>The pages of the last document, in print order.</summary>
        public IList<TCanvas> Pages { get { return FPages.AsReadOnly(); } }

        public void BeginDoc()
        {
            if (Printing)
                throw new InvalidOperationException("Printing in progress");
            FPages.Clear();
            Printing = true;
            Aborted = false;
            AddPage();
        }

        public void NewPage()
        {
            if (!Printing)
                throw new InvalidOperationException("Printer is not printing");
            AddPage();
        }

        public void EndDoc()
        {
            Printing = false;
        }

        public void Abort()
        {
            Printing = false;
            Aborted = true;
        }

        void AddPage()
        {
            FCanvas = new TCanvas(PageWidth, PageHeight);
            FCanvas.Brush.Color = TColor.clWhite;
            FCanvas.FillRect(new TRect(0, 0, PageWidth, PageHeight));
            FPages.Add(FCanvas);
        }
    }
}
