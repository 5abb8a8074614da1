/*
 * Shows one page of an existing PDF as a background layer on a canvas. LoadContentFromStream
 * passes the stream to LoadStream, which copies it to a temporary file, loads that file into a
 * newly created PDFLibrary unlocked with the generator's key, and deletes the file. RenderPage
 * draws the page chosen by GetPageIndex, which reads it from the "[n]" part of Href. It uses a
 * simple zoom and offset path unless Dpi is 300; for 300 it switches to an anisotropic mapping
 * that undoes the printable-area offsets. GetOriginalBounds reports the loaded page size, and
 * SaveContentToStream only checks its argument.
 */
using System;
using System.ComponentModel;
using System.IO;

using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

using DebenuPDFLibraryDLL1511;
using ReportGeneratorStrings.Units;
using PdfGeneratorUnit;
using FormLayoutUnit;
using ReportTypesUnit;
using ReportGeneratorManagerUnit;
using PageLayerUnit;
namespace PdfPageLayerUnit
{
    [TUnitName("PdfPageLayerUnit")]
    public partial class TPdfPageLayer : TPageLayer
    {
        /// <summary>
        /// Wraps the canvas so GetMaxLogPixels can take it by reference.
        /// </summary>
        internal struct TRenderFrame
        {
            public TCanvas Canvas;
        }

        /// <summary>
        /// Null until the first load and replaced on each load. RenderPage and GetOriginalBounds
        /// use it directly, so content must be loaded before either is called.
        /// </summary>
        internal PDFLibrary FViewPrintQP;
        internal int FImageDpi;
        internal string GetUnlockKey()
        {
            String Result = default(String);
            Result = TDebenuPdfGenerator.UnlockKey;
            return Result;
        }
        /// <summary>
        /// Frees any earlier instance first and then picks the 64-bit DLL when pointers are 8
        /// bytes. If UnlockKey does not return 1, the new instance is kept but no document is
        /// loaded into it. The temporary file is deleted in finally, even if LoadFromFile throws.
        /// </summary>
        internal void LoadStream(TStream InputStream)
        {
            if (FViewPrintQP != null)
            {
                TObjectHelper.Free(FViewPrintQP);
                FViewPrintQP = null;
            }
            if (IntPtr.Size == 8)
            {
                FViewPrintQP = new PDFLibrary("DebenuPDFLibrary64DLL1511.dll");
            }
            else if (FViewPrintQP == null)
            {
                FViewPrintQP = new PDFLibrary("DebenuPDFLibraryDLL1511.dll");
            }

            if (FViewPrintQP.UnlockKey(GetUnlockKey()) == 1)
            {
                String FileHandle = StreamToFile(InputStream);
                try
                {
                    FViewPrintQP.LoadFromFile(FileHandle, "");
                }
                finally
                {
                    Windows.DeleteFile(FileHandle);
                }
            }
        }
        /// <summary>
        /// GetTempFileName creates a unique empty file, which fmCreate then overwrites. CopyFrom
        /// copies S.Size bytes from the stream's current position, so the stream should be at its
        /// start. The caller deletes the returned file.
        /// </summary>
        internal String StreamToFile(TStream S)
        {
            string FileName = Path.GetTempFileName();
            TFileStream I = new TFileStream(FileName, Classes.fmCreate);

            I.CopyFrom(S, S.Size);
            I.Free();
            return FileName;
        }
        protected internal override void LoadContentFromStream(TStream InputStream)
        {
            if (InputStream == null)
            {
                throw ExceptionHelper.CreateFmt(TException._typeinfo, ReportGeneratorStrings.Units.ReportGeneratorStrings.LoadLayer_ErrMsg, new object[] { this.Href, (byte)TMsgDlgType.mtInformation });
            }
            LoadStream(InputStream);
        }
        protected internal override void SaveContentToStream(TStream OutputStream)
        {
            if (OutputStream == null)
            {
                throw ExceptionHelper.CreateFmt(TException._typeinfo, ReportGeneratorStrings.Units.ReportGeneratorStrings.SaveLayer_ErrMsg, new object[] { this.Href });
            }
        }
        public TPdfPageLayer(object ReportGeneratorManager)
            : base(ReportGeneratorManager)
        {
            FFileExtension = "pdf";
            
            FImageDpi = 0;
        }
        /// <summary>
        /// Frees the library instance once and guards with Disposed_ so that repeated calls do
        /// nothing.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                if (FViewPrintQP != null)
                {
                    TObjectHelper.Free(FViewPrintQP);
                    FViewPrintQP = null;
                }
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Static, so the description is available before any layer exists. GetLayerDescriptionTag
        /// returns the same text.
        /// </summary>
        public static string GetNewLayerDescriptionTag()
        {
            String Result = default(String);
            Result = "PDF background";
            return Result;
        }
        public override string GetLayerDescriptionTag()
        {
            String Result = default(String);
            Result = TPdfPageLayer.GetNewLayerDescriptionTag();
            return Result;
        }
        /// <summary>
        /// Returns the larger of the device's horizontal and vertical pixels per inch. RenderPage
        /// uses it both as the mapping extent and as the render scale.
        /// </summary>
        private static int GetMaxLogPixels(/*[In]*/ ref TRenderFrame Frame)
        {
            int Result = default(int);

            Result = System.Math.Max(Windows.GetDeviceCaps(Frame.Canvas.Handle, Windows.LOGPIXELSX), Windows.GetDeviceCaps(Frame.Canvas.Handle, Windows.LOGPIXELSY));
            return Result;
        }
        /// <summary>
        /// The page is drawn unless both the layer's properties and the handler's excluding
        /// properties have the background flag set. The canvas stays locked for the whole render.
        /// Scale is the zoom as a fraction, so a zoom of 150 gives 1.5.
        /// </summary>
        public override void RenderPage(TCanvas Canvas, int Dpi, int ZoomScale)
        {
            TRenderFrame Frame;
            
            Frame.Canvas = Canvas;

            if (!this.Properties.IsSet(ReportTypesUnit.Units.ReportTypesUnit.cPropertyBackground, true) || !((TFormLayoutHandler)this.GetFormLayoutHandler()).ExcludingLayerProperties.IsSet(ReportTypesUnit.Units.ReportTypesUnit.cPropertyBackground, true))
            {
                TPoint OldOrg;
                TPoint OldViewportOrg;
                TSize OldExt;
                int Size;
                double Scale = 0;
                Scale = ((double)(ZoomScale)) / ((double)100);

                Frame.Canvas.Lock();
                try
                {
                    Size = GetMaxLogPixels(ref Frame);
                    // Converts the layer's top-left from the layer's Dpi to the target Dpi and
                    // applies the zoom. Example: Left 300 at a layer Dpi of 300, target 96 and
                    // zoom 100 gives Sx = 96. Moving the viewport origin by -Sx,-Sy makes the page
                    // appear relative to the layer's position. The old viewport origin that
                    // SetViewportOrgEx returns in OldOrg is restored afterwards.
                    if (Dpi != 300)
                    {
                        int Sx = 0;
                        int Sy = 0;
                        Sx = (int)System.Math.Round(((double)(this.FBounds.Left)) / ((double)(this.Dpi)) * ((double)(Dpi)) * (double)Scale);
                        Sy = (int)System.Math.Round(((double)(this.FBounds.Top)) / ((double)(this.Dpi)) * ((double)(Dpi)) * (double)Scale);
                        Windows.GetWindowOrgEx(Frame.Canvas.Handle, out OldOrg);
                        Windows.SetViewportOrgEx(Frame.Canvas.Handle, -Sx, -Sy, out OldOrg);
                        FViewPrintQP.RenderPageToDC((double)System.Math.Round(100.0 * Scale), GetPageIndex(), Frame.Canvas.Handle);
                        Windows.SetViewportOrgEx(Frame.Canvas.Handle, OldOrg.X, OldOrg.Y, new IntPtr(0));
                    }
                    else
                    {
                        int VertRes;
                        int DesktopVertRes;
                        double FLastRenderScaling = 1;
                            
                        int OldMapMode;
                        TSize OldExt2;
                        
                        double ScaleFactor;
                            
                        // When printing or exporting, the extents are scaled by DESKTOPVERTRES /
                        // VERTRES, for example 2160 / 1440 = 1.5. Otherwise the scaling stays 1.
                        if (((TReportGeneratorManager)(GetReportGeneratorManager())).IsPrintingRenderer(PdfGeneratorUnit.TPdfGenerator.ep.tj) || ((TReportGeneratorManager)(GetReportGeneratorManager())).IsExportingMethod())
                        {
                            VertRes = Windows.GetDeviceCaps(Frame.Canvas.Handle, Windows.VERTRES);
                            DesktopVertRes = Windows.GetDeviceCaps(Frame.Canvas.Handle, Windows.DESKTOPVERTRES);
                            FLastRenderScaling = ((double)(DesktopVertRes)) / ((double)(VertRes));
                        }

                        int M;
                        int D;
                        // M and D receive the printable-area offsets, and the origin is moved by
                        // -M,-D so the page lines up with the paper edge rather than the printable
                        // area.
                        M = Windows.GetDeviceCaps(Frame.Canvas.Handle, Windows.PHYSICALOFFSETX);
                        D = Windows.GetDeviceCaps(Frame.Canvas.Handle, Windows.PHYSICALOFFSETY);
                        OldMapMode = Windows.SetMapMode(Frame.Canvas.Handle, Windows.MM_ANISOTROPIC);
                        Windows.GetWindowOrgEx(Frame.Canvas.Handle, out OldOrg);
                        Windows.GetViewportOrgEx(Frame.Canvas.Handle, out OldViewportOrg);
                        Windows.GetWindowExtEx(Frame.Canvas.Handle, out OldExt2);
                        Windows.GetViewportExtEx(Frame.Canvas.Handle, out OldExt);

                        // Window extent Size and viewport extent Size × scaling make one logical
                        // unit map to the scaling factor in device units.
                        Windows.SetWindowExtEx(Frame.Canvas.Handle, Size, Size, new IntPtr(0));
                        Windows.SetViewportExtEx(Frame.Canvas.Handle, (int)System.Math.Round(((double)(Size)) * FLastRenderScaling), (int)System.Math.Round(((double)(Size)) * FLastRenderScaling), new IntPtr(0));
                        // Converts the old viewport X to millimetres. Beyond 210 mm, the width of
                        // A4, the origin is moved to the 210 mm mark instead. Example: Size 300
                        // and X 2500 give about 211.7 mm, so the origin becomes round(63000 /
                        // 25.4) = 2480 minus M.
                        if ((double)OldViewportOrg.X * 25.4 / (double)Size > 210f)
                        {
                            Windows.SetViewportOrgEx(Frame.Canvas.Handle, (int)System.Math.Round((double)(210 * Size) / 25.4) - M, -D, out OldViewportOrg);
                        }
                        else
                        {
                            Windows.SetViewportOrgEx(Frame.Canvas.Handle, -M, -D, out OldViewportOrg);
                        }

                        
                        int FRenderState;
                        // SaveDC and RestoreDC undo any device-context changes the library makes
                        // while rendering. After that, the saved origins, extents and map mode are
                        // put back.
                        FRenderState = Windows.SaveDC(Frame.Canvas.Handle);
                        
                        
                        // Passes Size × Scale to the render call, for example 300 × 1.0 = 300.
                        ScaleFactor = Size * Scale;
                        
                        FViewPrintQP.RenderPageToDC(ScaleFactor, GetPageIndex(), Frame.Canvas.Handle);

                        Windows.RestoreDC(Frame.Canvas.Handle, FRenderState);
                        Windows.SetWindowOrgEx(Frame.Canvas.Handle, OldOrg.X, OldOrg.Y, new IntPtr(0));
                        Windows.SetViewportOrgEx(Frame.Canvas.Handle, OldViewportOrg.X, OldViewportOrg.Y, new IntPtr(0));
                        Windows.SetWindowExtEx(Frame.Canvas.Handle, OldExt2.cx, OldExt2.cy, new IntPtr(0));
                        Windows.SetViewportExtEx(Frame.Canvas.Handle, OldExt.cx, OldExt.cy, new IntPtr(0));
                        Windows.SetMapMode(Frame.Canvas.Handle, OldMapMode);
                    }
                }
                finally
                {
                    Frame.Canvas.Unlock();
                }
            }
        }
        /// <summary>
        /// Reads the number between the first "[" and the first "]" of Href, so "file.pdf[3]" gives
        /// 3. Pos is 1-based and returns 0 when the character is not found, and either case falls
        /// back to page 1. StrToInt throws on text that is not a number, such as "[x]".
        /// </summary>
        public int GetPageIndex()
        {
            int Result = default(int);
            int Start;
            int Stop;

            Start = Borland.Delphi.Units.System.Pos("[", this.Href);
            Stop = Borland.Delphi.Units.System.Pos("]", this.Href);
            if (Start > 0 && Stop > Start)
            {
                Result = SysUtils.StrToInt(Borland.Delphi.Units.System.Copy(this.Href, Start + 1, Stop - Start - 1));
            }
            else
            {
                Result = 1;
            }
            return Result;
        }
        /// <summary>
        /// Rounds the width and height of the library's current page. A document must already have
        /// been loaded.
        /// </summary>
        public override TRect GetOriginalBounds()
        {
            TRect Result = default(TRect);
            Result.Left = 0;
            Result.Top = 0;
            Result.Right = (int)System.Math.Round(FViewPrintQP.PageWidth());
            Result.Bottom = (int)System.Math.Round(FViewPrintQP.PageHeight());
            return Result;
        }
        [Browsable(false)]
        [TPropertyTypeOverride(typeof(Int32)), TPropertyTypeOverride_BefStr("N")]
        public int F
        {
            // Reads and writes FScale directly.
            [TPropertyTypeOverride(typeof(Int32)), TPropertyTypeOverride_BefStr("N")]
            get
            {        /*TPdfPageLayer.*/    int Result = default(Int32);
                Result = FScale;
                return Result;
            }
            [TPropertyTypeOverride(typeof(Int32)), TPropertyTypeOverride_BefStr("N")]
            set
            {
                FScale = value;
            }
        }
        internal int FScale;
    }
}
