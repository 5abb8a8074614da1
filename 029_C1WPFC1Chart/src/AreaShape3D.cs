/*
 * Builds an area shape for a series. The base tube render first collects the points and radius.
 * This code then optionally smooths the points and works out a baseline ("origin") value for each
 * point. It clips the resulting area to the view bounds. Baselines come from the context's
 * PreviousValues when present; otherwise they come from the converted zero for stacked renderers,
 * or from the edge of the view. Render must run before CreateMeshInfo, which reads the clipped
 * AreaInfo, the radius and the orientation saved here.
 */
using System.Windows;

namespace C1.WPF.C1Chart
{
	public class AreaShape3D : TubesShape3D
	{
		protected override void Render(RenderContext rc)
		{
		    base.Render(rc);

		    BaseRenderer br = rc.Renderer as BaseRenderer;
            double xmin = rc.ViewBounds.X, xmax = rc.ViewBounds.X + rc.ViewBounds.SizeX;
            double ymin = rc.ViewBounds.Y, ymax = rc.ViewBounds.Y + rc.ViewBounds.SizeY;

            // Without a BaseRenderer or points, _ai keeps whatever it held after an earlier
            // render.
            if (br != null && _pts != null)
            {
                double[] origVals = rc.PreviousValues;
                Point[] spl1 = null;

                // The previous-values curve is smoothed too, with SplineNew, so the baseline can
                // follow a curve. The loop below reads spl1[i] for every index of the smoothed
                // _pts, so it relies on both spline results having the same length.
                if (Smoothed && _pts.Length > 1)
                {
                    if (origVals != null)
                    {
                        // get previous points
                        int n1 = origVals.Length;
                        Point[] pts1 = new Point[n1];
                        _inverted = br.Inverted;

                        // Each previous value is paired with the current point's other coordinate,
                        // so _pts[i] is read for each i below n1; the code assumes n1 does not
                        // exceed the point count.
                        for (int i = 0; i < n1; i++)
                        {
                            // _inverted holds the current orientation of the renderer.
                            if (_inverted)
                                pts1[i] = new Point(rc.ConvertX(origVals[i]), _pts[i].Y);
                            else
                                pts1[i] = new Point(_pts[i].X, rc.ConvertY(origVals[i]));
                        }

                        SplineNew sp1 = new SplineNew(pts1);
                        spl1 = sp1.Calculate();
                    }

                    Spline3D sp2 = new Spline3D(_pts);
                    _pts = sp2.Calculate();
                }

                _inverted = br.Inverted;
                double zero;

                // Non-stacked baseline is the low edge of the value axis in view coordinates, or
                // the high edge when that axis is reversed. Example: ViewBounds.Y = 0 and SizeY =
                // 10 give zero = 0, or 10 if reversed.
                if (_inverted)
                    zero = (!rc.XReversed) ? rc.ViewBounds.X : rc.ViewBounds.X + rc.ViewBounds.SizeX;
                else
                    zero = (!rc.YReversed) ? rc.ViewBounds.Y : rc.ViewBounds.Y + rc.ViewBounds.SizeY;

                // Stacked charts anchor at the converted data value 0 instead of at the view edge.
                if (br.IsStacked || br.IsStacked100)
                {
                    zero = _inverted ? rc.ConvertX(0) : rc.ConvertY(0);
                }

                int n = _pts.Length;

                _origins = new double[n];

                for (int i = 0; i < n; i++)
                {
                    // Priority per point: the smoothed previous curve, then the converted previous
                    // value, then the shared baseline.
                    if (origVals != null)
                    {
                        if (spl1 != null)
                        {
                            if (_inverted)
                                _origins[i] = spl1[i].X;
                            else
                                _origins[i] = spl1[i].Y;

                        }
                        else if (_inverted)
                            _origins[i] = rc.ConvertX(origVals[i]);
                        else
                            _origins[i] = rc.ConvertY(origVals[i]);
                    }
                    else
                        _origins[i] = zero;
                }

                _ai = new AreaInfo(_pts, _origins);
                // The clip rectangle is the XY projection of the view bounds; the orientation
                // tells the clipper which axis carries the values.
                _ai = ClippingUtils.ClipArea(_ai, new Rect(xmin, ymin, xmax - xmin, ymax - ymin), _inverted);
            }
        }

        internal override MeshInfo CreateMeshInfo()
        {
            return AreasMesh.CreateMeshInfo4(_ai, _rad, _inverted);
        }
		private double[]  _origins;
		private bool _inverted;
		private AreaInfo _ai;
	}
}
