using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.C1Chart
{
	// based on: http://ja.wikipedia.org/wiki/Cohen-Sutherland%E6%B3%95
	// clips line segments against rectangle
	internal class ClippingEngine
	{
		/// <summary>
		/// Bits are 1 left of Left, 2 right of Right, 4 below Bottom and 8 above Top. Points on an
		/// edge count as inside. In Rect(0,0,10,10), (-1,12) gives 1+4 = 5.
		/// </summary>
		private static int CScode(Rect rect, Point pt)
		{
			int code = 0;
			if (pt.X < rect.Left)
			{
				code++;
			}
			else if (pt.X > rect.Right)
			{
				code += 2;
			}
			if (pt.Y > rect.Bottom)
			{
				code += 4;
			}
			else if (pt.Y < rect.Top)
			{
				code += 8;
			}
			return code;
		}

		/// <summary>
		/// Each pair is clipped separately, giving one open two-point figure per visible piece.
		/// Fewer than two points give an empty array.
		/// </summary>
		public static PathFigure[] CreateClippedLines(Point[] pts, Rect r)
		{
			List<PathFigure> pfc = new List<PathFigure>();
			int len = pts.Length;
			for (int i = 1; i < len; i++)
			{
				Point[] cpts = ClipSegmentCS(r, new Point[] { pts[i - 1], pts[i] });
				if (cpts != null)
				{
					PathFigure pf = new PathFigure
					{
						StartPoint = cpts[0],
						IsClosed = false,
						IsFilled = false,
						Segments = new PathSegmentCollection()
					};
					LineSegment ls = new LineSegment { Point = cpts[1] };
					pf.Segments.Add(ls);
					pfc.Add(pf);
				}
			}
			return pfc.ToArray();
		}

		public static Point[] ClipSegmentCS(Rect rect, Point[] pts)
		{
			double x1, y1, x2, y2;
			double a = 0, b = 0, t;
			bool accept = false;
			Point p1 = pts[0];
			Point p2 = pts[1];
			// compute Cohen-Sutherland code
			int code1 = CScode(rect, p1);
			int code2 = CScode(rect, p2);
			x1 = p2.X - p1.X;
			y1 = p2.Y - p1.Y;
			// b (dy/dx) moves a point onto a left or right edge, and a (dx/dy) moves it onto top
			// or bottom.
			if (x1 != 0)
			{
				b = y1 / x1;
			}
			else
			{
				if (y1 == 0)
					if (code1 == 0 && code2 == 0)
						return new Point[] { p1, p2 };
					else
						return null;
			}
			if (y1 != 0)
			{
				a = x1 / y1;
			}
			// Five passes cover two clips per endpoint plus the final test. A segment still
			// undecided after that is rejected.
			for (int counter = 4; counter >= 0; counter--)
			{
				if ((code1 & code2) > 0)
					break;
				if (code1 == 0 && code2 == 0)
				{
					// may be partially inside box, or line may pass through box
					accept = true;
					break;
				}
				// failed both tests, so calculate the line segment to clip from an
				// outside point to an intersection with box edge
				// at least one endpoint is outside the clip rectangle; pick it.
				if (code1 == 0)
				{
					// swap points and codes
					int swap = code1;
					// p1 is now the outside point, so an accepted result may come back in reverse
					// order.
					code1 = code2;
					code2 = swap;
					t = p1.X; p1.X = p2.X; p2.X = t;
					t = p1.Y; p1.Y = p2.Y; p2.Y = t;
				}
				// Now perform any necessary clippings
				if ((code1 & 1) > 0)
				{
					// force point to left box edge
					p1.Y += b * (rect.Left - p1.X); p1.X = rect.Left;
				}
				else if ((code1 & 2) > 0)
				{
					// Example: with Right = 10, p1 = (15, 0) and p2 = (5, 5), b = -0.5 moves p1 to
					// (10, 2.5).
					p1.Y += b * (rect.Right - p1.X); p1.X = rect.Right;
				}
				else if ((code1 & 4) > 0)
				{
					// force point to bottom
					p1.X += a * (rect.Bottom - p1.Y); p1.Y = rect.Bottom;
				}
				else if ((code1 & 8) > 0)
				{
					p1.X += a * (rect.Top - p1.Y); p1.Y = rect.Top;
				}
				// The moved point may still be outside on the other axis.
				code1 = CScode(rect, p1);
			}
			if (accept)
				return new Point[] { p1, p2 };
			return null;
		}

		private static int CScode(Rect rect, double x, double y)
		{
			int code = 0;
			if (x < rect.Left)
			{
				code++;
			}
			else if (x > rect.Right)
			{
				code += 2;
			}
			if (y > rect.Bottom)
			{
				code += 4;
			}
			else if (y < rect.Top)
			{
				code += 8;
			}
			return code;
		}

		/// <summary>
		/// The ref arguments are written only on acceptance. On rejection they keep the values
		/// passed in.
		/// </summary>
		public static bool ClipSegmentCS(Rect rect,
			ref double x1, ref double y1,
			ref double x2, ref double y2)
		{
			double a = 0, b = 0, t;
			bool accept = false;
			double _x1 = x1, _y1 = y1, _x2 = x2, _y2 = y2;
			int code1 = CScode(rect, _x1, _y1);
			int code2 = CScode(rect, _x2, _y2);
			double dx = _x2 - _x1, dy = _y2 - _y1;
			if (dx != 0)
			{
				b = dy / dx;
			}
			else
			{
				if (dy == 0)
					if (code1 == 0 && code2 == 0)
					{
						x1 = _x1; y1 = _y1; x2 = _x2; y2 = _y2;
						return true;
					}
					else
						return false;
			}
			if (dy != 0)
			{
				a = dx / dy;
			}
			for (int counter = 4; counter >= 0; counter--)
			{
				if ((code1 & code2) > 0)
					break;
				if (code1 == 0 && code2 == 0)
				{
					// may be partially inside box, or line may pass through box
					accept = true;
					break;
				}
				// failed both tests, so calculate the line segment to clip from an
				// outside point to an intersection with box edge
				// at least one endpoint is outside the clip rectangle; pick it.
				if (code1 == 0)
				{
					// swap points and codes
					int swap = code1;
					code1 = code2;
					code2 = swap;
					t = _x1; _x1 = _x2; _x2 = t;
					t = _y1; _y1 = _y2; _y2 = t;
				}
				// Now perform any necessary clippings
				if ((code1 & 1) > 0)
				{
					// force point to left box edge
					_y1 += b * (rect.Left - _x1); _x1 = rect.Left;
				}
				else if ((code1 & 2) > 0)
				{
					_y1 += b * (rect.Right - _x1); _x1 = rect.Right;
				}
				else if ((code1 & 4) > 0)
				{
					// force point to bottom
					_x1 += a * (rect.Bottom - _y1); _y1 = rect.Bottom;
				}
				else if ((code1 & 8) > 0)
				{
					_x1 += a * (rect.Top - _y1); _y1 = rect.Top;
				}
				code1 = CScode(rect, _x1, _y1);
			}
			if (accept)
			{
				x1 = _x1; y1 = _y1; x2 = _x2; y2 = _y2;
				return true;
			}
			return false;
		}
	}
}
