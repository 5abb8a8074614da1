/*
 * Draws a straight line with optional V-shaped heads as a WPF Shape. Each of the seven registered
 * properties is marked AffectsMeasure, so changing one makes the Shape base lay the element out
 * again and read DefiningGeometry. DefiningGeometry builds a fresh PathGeometry from the current
 * values each time: one open figure for the line and one for each head asked for. ArrowHead finds
 * the two barb ends by turning a vector that points back along the line by plus and minus half of
 * ArrowAngle, using Rotate.
 */
namespace Petzold.Media2D
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// A straight line from (X1, Y1) to (X2, Y2) with an arrowhead at the ends named by ArrowEnds. Each head is two strokes
    /// ArrowLength long, at ArrowAngle degrees to each other, pointing along the line.
    /// </summary>
    public class ArrowLine : Shape
    {
        public static readonly DependencyProperty X1Property = DependencyProperty.Register("X1", typeof(double), typeof(ArrowLine),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty Y1Property = DependencyProperty.Register("Y1", typeof(double), typeof(ArrowLine),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty X2Property = DependencyProperty.Register("X2", typeof(double), typeof(ArrowLine),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty Y2Property = DependencyProperty.Register("Y2", typeof(double), typeof(ArrowLine),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));
        /// <summary>
        /// Defaults to End, so a new line gets a head only at (X2, Y2).
        /// </summary>
        public static readonly DependencyProperty ArrowEndsProperty = DependencyProperty.Register("ArrowEnds", typeof(ArrowEnds), typeof(ArrowLine),
            new FrameworkPropertyMetadata(ArrowEnds.End, FrameworkPropertyMetadataOptions.AffectsMeasure));
        /// <summary>
        /// The default barb length is 12, and the default opening between the two barbs below is 45
        /// degrees.
        /// </summary>
        public static readonly DependencyProperty ArrowLengthProperty = DependencyProperty.Register("ArrowLength", typeof(double), typeof(ArrowLine),
            new FrameworkPropertyMetadata(12.0, FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty ArrowAngleProperty = DependencyProperty.Register("ArrowAngle", typeof(double), typeof(ArrowLine),
            new FrameworkPropertyMetadata(45.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public double X1 { get { return (double)GetValue(X1Property); } set { SetValue(X1Property, value); } }
        public double Y1 { get { return (double)GetValue(Y1Property); } set { SetValue(Y1Property, value); } }
        public double X2 { get { return (double)GetValue(X2Property); } set { SetValue(X2Property, value); } }
        public double Y2 { get { return (double)GetValue(Y2Property); } set { SetValue(Y2Property, value); } }
        public ArrowEnds ArrowEnds { get { return (ArrowEnds)GetValue(ArrowEndsProperty); } set { SetValue(ArrowEndsProperty, value); } }
        public double ArrowLength { get { return (double)GetValue(ArrowLengthProperty); } set { SetValue(ArrowLengthProperty, value); } }
        public double ArrowAngle { get { return (double)GetValue(ArrowAngleProperty); } set { SetValue(ArrowAngleProperty, value); } }

        protected override Geometry DefiningGeometry
        {
            get
            {
                Point start = new Point(X1, Y1);
                Point end = new Point(X2, Y2);
                PathGeometry geometry = new PathGeometry();
                // IsFilled false keeps the Fill brush off the line and off the three-point head
                // figures, so only Stroke paints them.
                PathFigure line = new PathFigure { StartPoint = start, IsClosed = false, IsFilled = false };
                line.Segments.Add(new LineSegment(end, true));
                geometry.Figures.Add(line);
                // The flags are tested one at a time, so a value holding both adds two heads; for
                // Start the arguments are swapped so the tip is (X1, Y1).
                if ((ArrowEnds & ArrowEnds.Start) == ArrowEnds.Start)
                    geometry.Figures.Add(ArrowHead(end, start));
                if ((ArrowEnds & ArrowEnds.End) == ArrowEnds.End)
                    geometry.Figures.Add(ArrowHead(start, end));
                return geometry;
            }
        }

        /// <summary>The head at tip, for a line coming from the other end.</summary>
        private PathFigure ArrowHead(Point from, Point tip)
        {
            Vector back = from - tip;
            // A zero-length line is not normalized, because dividing by its zero length would give
            // NaN coordinates; the vector stays zero and both barbs collapse onto the tip.
            if (back.Length > 0)
                back.Normalize();
            back *= ArrowLength;
            // This is half the opening angle in radians: for the default 45 degrees, 22.5 * PI /
            // 180 ≈ 0.3927.
            double half = ArrowAngle / 2 * Math.PI / 180;
            // The head is one polyline running from a barb end to the tip and on to the other barb
            // end, so both barbs meet at the tip.
            PathFigure head = new PathFigure { StartPoint = tip + Rotate(back, half), IsClosed = false, IsFilled = false };
            head.Segments.Add(new LineSegment(tip, true));
            head.Segments.Add(new LineSegment(tip + Rotate(back, -half), true));
            return head;
        }

        private static Vector Rotate(Vector v, double angle)
        {
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            // This is the standard 2D rotation; because WPF's y axis points down, a positive angle
            // turns clockwise on screen, e.g. (12, 0) turned by 90 degrees gives (0, 12).
            return new Vector(v.X * cos - v.Y * sin, v.X * sin + v.Y * cos);
        }
    }
}
