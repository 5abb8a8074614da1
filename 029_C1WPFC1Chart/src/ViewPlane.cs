/*
 * Draws one face of the 3D plot box as a brush. The face is a bordered rectangle sized from the
 * owning View's axis extensions, filled with the ChartView's plot background and overlaid with
 * major grid lines from two axis planes. View creates one instance per plane type and calls
 * CreateBrush whenever it builds its visual. CreateBrush stores the face rectangle in _rect before
 * calling AddGridLines, which positions its lines relative to that rectangle.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Controls;

namespace C1.WPF.C1Chart
{
		internal class ViewPlane
		{
			View _view;
			ViewPlaneType _planeType;
			/// <summary>
			/// Face rectangle from the last visible CreateBrush call; it stays Empty until that
			/// first call.
			/// </summary>
			private Rect _rect = Rect.Empty;
			private Brush _fg = Brushes.Black;
			private Brush _bg = Brushes.White;

			internal ViewPlane(View view, ViewPlaneType planeType)
			{
				_view = view;
				_planeType = planeType;
			}

			/// <summary>
			/// A hidden plane gets a transparent brush, so its faces are still built but show
			/// nothing.
			/// </summary>
			internal Brush CreateBrush(bool visible)
			{
				if (!visible)
					return new SolidColorBrush(Colors.Transparent);

				double ex = _view.AxisX.Extension;
				double ey = _view.AxisY.Extension;
				double ez = _view.AxisZ.Extension;

				switch (_planeType)
				{
					case ViewPlaneType.XY:
						// The first axis in the plane's name runs horizontally, except for YZ,
						// where Z runs horizontally and Y vertically.
						_rect = new Rect(-ex, -ey, 2 * ex, 2 * ey);
						break;
					case ViewPlaneType.YZ:
						_rect = new Rect(-ez, -ey, 2 * ez, 2 * ey);
						break;
					case ViewPlaneType.XZ:
						_rect = new Rect(-ex, -ez, 2 * ex, 2 * ez);
						break;
				}

				GeometryDrawing rg = new GeometryDrawing();
				RectangleGeometry rg2 = new RectangleGeometry();
				Rect rect = _rect;
				rg2.Rect = rect;
				rg.Geometry = rg2;
				// The pen works in rectangle units, so a width of 0.01 stays thin relative to
				// extensions of order 1.
				rg.Pen = new Pen(Foreground, 0.01);
				rg.Brush = _view.ChartView.PlotBackground;

				DrawingGroup g = new DrawingGroup();
				g.Children.Add(rg);

				switch (_planeType)
				{
					case ViewPlaneType.XY:
						AddGridLines(_view.AxisX, g, true);
						AddGridLines(_view.AxisY, g, false);
						break;
					case ViewPlaneType.YZ:
						AddGridLines(_view.AxisY, g, false);
						AddGridLines(_view.AxisZ, g, true);
						break;
					case ViewPlaneType.XZ:
						AddGridLines(_view.AxisX, g, true);
						AddGridLines(_view.AxisZ, g, false);
						break;
				}

				DrawingBrush brush = new DrawingBrush(g);
				return brush;
			}

			/// <summary>
			/// Grid values are offsets from the rectangle's left edge for vertical lines or from
			/// its bottom edge for horizontal lines; with left -1 and width 2, an offset of 0.5
			/// puts a vertical line at x = -0.5.
			/// </summary>
			private void AddGridLines(AxisPlane ax, DrawingGroup dg, bool vert)
			{
				double[] vals = ax.GetNormalValues();
				// A null value array adds nothing, while an array with no usable offset still adds
				// an empty drawing.
				if (vals != null)
				{
					GeometryGroup gg = new GeometryGroup();
					int len = vals.Length;
					for (int i = 0; i < len; i++)
					{
						if (!Double.IsNaN(vals[i]))
						{
							if (vert)
							{
								// Offsets at or below zero, and offsets within 1e-6 of the far
								// edge, are skipped so that no grid line lies on the border.
								if (vals[i] > 0 && _rect.Width - vals[i] > 0.000001)
								{
									Point p = new Point(_rect.Left + vals[i], _rect.Top);
									Point p2 = new Point(_rect.Left + vals[i], _rect.Bottom);
									gg.Children.Add(new LineGeometry(p, p2));
								}
							}
							else
							{
								if (vals[i] > 0 && _rect.Height - vals[i] > 0.000001)
								{
									Point p = new Point(_rect.Left, _rect.Bottom - vals[i]);
									Point p2 = new Point(_rect.Right, _rect.Bottom - vals[i]);
									gg.Children.Add(new LineGeometry(p, p2));
								}
							}
						}
					}
					GeometryDrawing gd = new GeometryDrawing();
					gd.Geometry = gg;
					gd.Pen = new Pen(ax.Axis.MajorGridStroke, ax.Axis.MajorGridStrokeThickness);
					if (ax.Axis.MajorGridStrokeDashes != null)
						gd.Pen.DashStyle = new DashStyle(ax.Axis.MajorGridStrokeDashes, 0.0);
					// Scales the axis stroke thickness to rectangle units; a thickness of 1
					// becomes 0.01, the same width as the border.
					gd.Pen.Thickness *= 0.01;
					dg.Children.Add(gd);
				}
			}

			public Brush Foreground
			{
				get { return _fg; }
				set { _fg = value; }
			}

			public Brush Background
			{
				get { return _bg; }
				set { _bg = value; }
			}
		}
}
