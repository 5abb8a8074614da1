/*
 * Canvas that arranges at its own measured size where positive and has the chart viewport rebuild
 * before each render and, at design time, on every property change.
 */
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.C1Chart
{
  internal class MyCanvas : Canvas
  {
    internal ChartViewport _vp;

    protected override Size ArrangeOverride(Size arrangeSize)
    {
      // A zero desired dimension keeps the parent's offer: desired 300x0 in a 500x400 slot
      // arranges at 300x400.
      if (DesiredSize.Width > 0)
        arrangeSize.Width = DesiredSize.Width;
      if (DesiredSize.Height > 0)
        arrangeSize.Height = DesiredSize.Height;
      return base.ArrangeOverride(arrangeSize);
    }

    public MyCanvas()
      : base()
    {
      this.HorizontalAlignment = HorizontalAlignment.Stretch;
      this.VerticalAlignment = VerticalAlignment.Stretch;
    }
    protected override void OnRender(DrawingContext dc)
    {
      // _vp must be assigned before the first render.
      _vp.RebuildPort();
      base.OnRender(dc);
    }

    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
      base.OnPropertyChanged(e);
      if (DesignerProperties.GetIsInDesignMode(this))
        _vp.Rebuild();
    }
  }
}
