/*
 * Renders a graph data carrier into a frame's image. Setting DataCarrier stores the carrier and,
 * if it is not null, runs a GraphModule over it: the graph is written to a temporary PNG file,
 * loaded into Image, and the file is deleted. A null carrier is stored without rendering. GetImage
 * hands out a new TImage holding that picture. Destroy drops the carrier reference, and Disposed_
 * makes repeated calls do nothing.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl.Units;
using GraphDataCarrierBaseUnit;
using GraphDotNetImplementationAssembly;
using GraphModuleBaseUnit;
using CyveviaSystemUtils;
using ReportTypesUnit;

namespace GraphNetFrameUnit
{
  // Zusatz-Funktionen für das DotNet
  [TUnitName("GraphNetFrameUnit")]
  public class TGraphNetFrame : TFrame
  {
    public TImage Image;
    
    // Zugrundeliegender Datentraeger
    internal GraphDataCarrier FDataCarrier;

    // Schreibend: Datentraeger
    internal void SetDataCarrier(GraphDataCarrier DataCarrier)
    {
      var Pfad = "";
      
      FDataCarrier = DataCarrier;
      if (FDataCarrier != null)
      {
        var Modul = new GraphDotNetImplementationAssembly.GraphModule();
        try
        {
          Modul.Init();
          // Wir holen die Groesse vom Parent
          if (Align == TAlign.alClient && Parent != null)
          {
            FDataCarrier.GraphWidth  = Parent.Width;
            FDataCarrier.GraphHeight = Parent.Height;
          }
          Modul.SetDataCarrier(FDataCarrier,false);
          try
          {
            // A new GUID in braces gives each render its own file name in the temp folder, and the
            // finally deletes the file even if rendering or loading fails.
            Pfad = SysUtils.IncludeTrailingBackslash(TFileUtils.GetTempPath()) + Guid.NewGuid().ToString("b") + ".png";
            Modul.GetGraphAsFile(Pfad);
            Image.Picture.LoadFromFile(Pfad);
          }
          finally
          {
            SysUtils.DeleteFile(Pfad);
          }
        }
        finally
        {
          Modul.Free();
        }
      }
    }
    
    // Konstruktor
    public TGraphNetFrame(Component AOwner) : base(AOwner)
    {
    }

    public override void Destroy()
    {
      if (!Disposed_)
      {
        FDataCarrier = null;
        base.Destroy();
        Disposed_ = true;
      }
    }

    public TImage GetImage([DefaultParameterValue(TColor.clWhite)]TColor aColorOfBackground)
    {
      var Result = new TImage(null);
      Result.Picture.Assign(Image.Picture);
      return Result;
    }
    
    [Browsable(false)]
    public GraphDataCarrier DataCarrier
    {
      get { return FDataCarrier; }
      set { SetDataCarrier(value); }
    }
  }

}
