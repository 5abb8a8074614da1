/*
 * Holds two report hooks that cast an object argument to GraphDataCarrier and render it. The first
 * builds a short-lived TGraphNetFrame at the requested size and returns the image it produces. The
 * second draws on a canvas: it sets the carrier's DPI and pixel size from the viewport scale, and
 * renders through a GraphModule into a temporary PNG only when the cached image is missing or was
 * made for another scale. It then draws with the canvas extents changed and restores them
 * afterwards.
 */
using Borland.Vcl;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl.Units;
using GraphDataCarrierBaseUnit;
using GraphDotNetImplementationAssembly;
using GraphModuleBaseUnit;
using CyveviaSystemUtils;
using ReportTypesUnit;

namespace GraphNetFrameUnit.Units
{
  public sealed class GraphNetFrameUnit
  {
    public static TImage CyveviaReportHookInNetGetImage(
        object aDataCarrier, int Width, int Height, TViewportDpiAndScale ViewPortScale)
    {
      var Frame = new TGraphNetFrame(null);
      try
      {
        Frame.Width  = Width;
        Frame.Height = Height;
        ((GraphDataCarrier)aDataCarrier).Dpi = ViewPortScale.DPI;
        ((GraphDataCarrier)aDataCarrier).GraphWidth  = Width;
        ((GraphDataCarrier)aDataCarrier).GraphHeight = Height;
        Frame.DataCarrier = (GraphDataCarrier)aDataCarrier;
        // GetImage returns a TImage it creates itself, not the frame's Image field, so the result
        // can be returned while the frame is freed in the finally.
        return Frame.GetImage(TColor.clWhite);
      }
      finally
      {
        Frame.Free();
      }
    }
    
    public static void CyveviaReportHookInNet(
      TCanvas aCanvas, object aDataCarrier, int PosX, int PosY, int Width, int Height, TViewportDpiAndScale ViewPortScale)
    {
      int lBitmapDPI_Ratio = 96;
      double MilliMeterToMeter_Factor = 300 / unchecked((double)lBitmapDPI_Ratio) ;   //300/96 = 3.125;
      var Modul = new GraphDotNetImplementationAssembly.GraphModule();
      try
      {
        Modul.Init();
        // Metafile viewports use 300 in place of the viewport DPI, and Scale acts as a percentage.
        // For example, DPI 96 at Scale 150 gives 144, and a metafile at Scale 100 gives 300.
        var lDPI = (int)System.Math.Round(
          ((ViewPortScale.ViewPortType == TViewPortType.ptMetaFile
                     ? 300
                     : ViewPortScale.DPI
                    )*ViewPortScale.Scale)/100);
        GraphDataCarrier LDataCarrier = (GraphDataCarrier)aDataCarrier;
        LDataCarrier.Dpi        = lDPI;
        // For example, a Width of 625 becomes round(625 / 3.125) = 200.
        LDataCarrier.GraphWidth = (int)System.Math.Round(Width/ MilliMeterToMeter_Factor);  
               //Size of the two above: in here the size in Pixel as big as the size of the graph will be rendered
        LDataCarrier.GraphHeight = (int)System.Math.Round(Height/ MilliMeterToMeter_Factor) ; 
        LDataCarrier.BackgrColor    = System.Drawing.Color.White;
        LDataCarrier.BackgrColorTo  = System.Drawing.Color.White;
        Modul.SetDataCarrier(LDataCarrier, false);
        
        var lViewPortScale = LDataCarrier.ViewPortScale;
        TImage ImageAsBitmap;
        // The carrier caches the rendered image and the scale it was made for, so a later call
        // with an equal scale reuses that image without writing a file.
        if (! lViewPortScale.IsEqual(ViewPortScale) || LDataCarrier.Image == null)
        {
          var Pfad = SysUtils.IncludeTrailingBackslash(CyveviaSystemUtils.TFileUtils.GetTempPath()) + Guid.NewGuid().ToString("b") + ".png";
          Modul.GetGraphAsFile(Pfad);
          try
          {
            ImageAsBitmap = new TImage(null);
            ImageAsBitmap.Picture.LoadFromFile(Pfad);
          }
          finally
          {
            SysUtils.DeleteFile(Pfad);
          }
          LDataCarrier.Image          = ImageAsBitmap;
          LDataCarrier.ViewPortScale  = ViewPortScale;
        }
        else
        {
          ImageAsBitmap = LDataCarrier.Image;
        }
        if (ViewPortScale.ViewPortType == TViewPortType.ptMetaFile)
        {
          Windows.SetWindowExtEx(aCanvas.Handle, 300, 300, IntPtr.Zero);
          Windows.SetViewportExtEx(aCanvas.Handle, 96, 96, IntPtr.Zero);
        } 
        else 
        {
          Windows.SetWindowExtEx(aCanvas.Handle, 1, 1, IntPtr.Zero);
          Windows.SetViewportExtEx(aCanvas.Handle, 1, 1, IntPtr.Zero);
        }
        try
        {
          // With 1:1 extents set, positions are converted by hand from window to viewport units.
          // For example, PosX 100 with ViewPortX 2 and WndX 1 becomes 200. In the metafile case
          // the position is left to the extents set above.
          if (ViewPortScale.ViewPortType != TViewPortType.ptMetaFile)
          {
            PosX = (int)System.Math.Round(PosX * (ViewPortScale.ViewPortX / unchecked((double)ViewPortScale.WndX)));
            PosY = (int)System.Math.Round(PosY * (ViewPortScale.ViewPortY / unchecked((double)ViewPortScale.WndY)));
          }
          aCanvas.Draw(PosX, PosY, ImageAsBitmap.Picture.Graphic);
        }
        finally 
        {
          // Puts back the extents given in ViewPortScale, so the canvas returns to its prior
          // mapping even if Draw throws.
          Windows.SetWindowExtEx(aCanvas.Handle, ViewPortScale.WndX, ViewPortScale.WndY, IntPtr.Zero);
          Windows.SetViewportExtEx(aCanvas.Handle, ViewPortScale.ViewPortX, ViewPortScale.ViewPortY, IntPtr.Zero);
        }
      }
      finally
      {
        Modul.Free();
      }
    }
  }
}
