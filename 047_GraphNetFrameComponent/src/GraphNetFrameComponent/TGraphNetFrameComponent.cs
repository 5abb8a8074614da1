/*
 * Wraps a TGraphNetFrame in a windowed control so it can be placed on a form as a component. The
 * constructor creates the frame with this control as owner, then Init sizes the control to the
 * frame and makes the frame fill it. The data carrier and image requests are passed on to the
 * frame, whose data-carrier setter does the rendering, and Align and Anchors are re-declared so
 * they show as browsable.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using GraphNetFrameUnit;
using Borland.Vcl.Units;
using GraphDotNetImplementationAssembly;

namespace GraphNetFrameComponent
{
  [TUnitName("GraphNetFrameComponent")]
  public class TGraphNetFrameComponent : TWinControl
  {
    internal GraphNetFrameUnit.TGraphNetFrame FFrame;
    
    internal GraphDataCarrier GetDataCarrier()
    {
      var Result = FFrame.DataCarrier;
      return Result;
    }

    internal void SetDataCarrier([In] GraphDataCarrier Value)
    {
      FFrame.DataCarrier = Value;
    }
    
    /// <summary>
    /// Reads the frame's bounds before reparenting it, so the control starts at the frame's size;
    /// alClient then keeps the frame filling the control on later resizes.
    /// </summary>
    internal void Init()
    {
      BoundsRect = FFrame.BoundsRect;
      FFrame.Parent = this;
      FFrame.Align = TAlign.alClient;
      FFrame.TabStop = false;
    }
    
    // Konstruktor
    public TGraphNetFrameComponent(Component aOwner) : base(aOwner) 
    {
      FFrame = new TGraphNetFrame(this);
      Init();
    }
    
    public TImage GetImage([DefaultParameterValue(TColor.clWhite)]TColor aColorOfBackground)
    {
      var Result = FFrame.GetImage(aColorOfBackground);
      return Result;
    }

    [Browsable(true)][DefaultValue((short)0)]
    public new TAlign Align 
    {
      get { return base.Align;}
      set { base.Align = value;}
    }
    
    [Browsable(true)]
    public new TAnchors Anchors
    {
      get { return base.Anchors; }
      set { base.Anchors = value; }
    }

    public new bool stored_Anchors()
    {
      var Result = base.stored_Anchors();
      return Result;
    }
    
    [Browsable(true)]
    public TGraphNetFrame Frame 
    {
      get { return FFrame; }
      set { FFrame = value ;}
    }
    
    [Browsable(true)]
    public GraphDataCarrier DataCarrier
    {
      get { return GetDataCarrier(); }
      [param: In]
      set { SetDataCarrier(value);}
    }

  }  // TGraphNetFrameComponent
}
