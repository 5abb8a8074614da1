/*
 * Draws an arrow from a button to a point on an associated overlay shape, as a WPF adorner over
 * that button. Measure and arrange both use GetPointToYPos, the vertical offset from the button's
 * top to a point on the shape's left edge, taken in window coordinates. From that offset they
 * derive the adorner height, the arrange rectangle and both arrow end points. The arrow is the
 * only visual child, and Dispose empties and drops its collection, after which the child count
 * reads zero.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Media;
using Petzold.Media2D;

namespace WpTextControlView
{
    public class WpOverlayButtonAdorner : Adorner, IDisposable
    {
        #region Constants

            const int ButtonWidth = 150;

            const int ButtonHeight = 30;

        #endregion // Constants

        #region Fields

            VisualCollection visualChildren;

            ArrowLine arrow;

            private WpOverlayShape associatedRectangle;

            /// <summary>
            /// Selects which left-edge point the arrow targets; only TopLeft, BottomLeft and
            /// MiddleLeft are handled, and any other value gives an offset of 0.
            /// </summary>
            private readonly System.Drawing.ContentAlignment rectanglePointTo;

            /// <summary>
            /// Lets repeated Dispose calls return without touching the already released references.
            /// </summary>
            private bool disposed = false;

        #endregion // Fields

        #region ButtonOverlayAdorner

            public WpOverlayButtonAdorner(Button adornedElement, WpOverlayShape associatedRectangle, System.Drawing.ContentAlignment rectanglePointTo)
                : base(adornedElement)
            {

                this.associatedRectangle = associatedRectangle;
                this.rectanglePointTo = rectanglePointTo;

                this.visualChildren = new VisualCollection(this);

                this.arrow = new ArrowLine();
                this.arrow.ArrowEnds = ArrowEnds.End;
                this.arrow.Stroke = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FFD9522C"));
                this.arrow.StrokeThickness = 1.5;
                this.arrow.ArrowLength = 8;
                this.arrow.ArrowAngle = 35;
                this.arrow.X1 = 0;
                // ButtonHeight / 2 is integer division, giving 15, the button's vertical centre;
                // GetArrageRect later overwrites Y1.
                this.arrow.Y1 = Convert.ToDouble(ButtonHeight / 2);
                this.visualChildren.Add(arrow);

            }

        #endregion // ButtonOverlayAdorner

        #region Base class overrides

            protected override int VisualChildrenCount
            {
                get
                {
                    // After Dispose the collection is null, so layout sees no children instead of
                    // failing.
                    if (this.visualChildren == null)
                    {
                        return 0;
                    }
                    return this.visualChildren.Count;
                }
            }

            protected override Visual GetVisualChild(int index)
            {
                if (this.visualChildren == null)
                {
                    return null;
                }
                return this.visualChildren[index];
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                // Computing the rectangle also sets the arrow's end points, so this call must come
                // before Arrange.
                Rect arrageRect = this.GetArrageRect();

                this.arrow.Arrange(arrageRect);

                return finalSize;
            }

            protected override Size MeasureOverride(Size constraint)
            {
                // The width spans the button plus the gap up to the shape, e.g. a left margin of
                // 60 gives 210; a margin of -150 or less gives 0.
                if (ButtonWidth

                    + this.associatedRectangle.Margin.Left > 0)
                    return new Size(ButtonWidth

                        + this.associatedRectangle.Margin.Left, this.GetAdornerHeight());
                else
                    return new Size(0, this.GetAdornerHeight());
            }

        #endregion // Base class overrides

        #region Utils

            private Rect GetArrageRect()
            {
                double toYpos = this.GetPointToYPos();
                int brushRectangleWidthOffset;
                Rect returnValue;

                brushRectangleWidthOffset = Convert.ToInt32(Math.Max((double)this.associatedRectangle.Margin.Left, 0));

                // The rectangle starts at the button's right edge and moves up when the target
                // lies above the button, e.g. an offset of -20 puts its top at -20.
                returnValue = new Rect(new Point(ButtonWidth

                    , Math.Min(0, toYpos)), new Size(brushRectangleWidthOffset, this.GetAdornerHeight()));

                // Ends the arrow 4 units short of the shape's left edge.
                this.arrow.X2 = this.associatedRectangle.Margin.Left - 4;
                this.arrow.Y2 = Math.Max(0, toYpos);
                // Within a rectangle moved up by 20, Y1 = 35 stays at the button's centre, 15, and
                // Y2 = 0 lands on the target.
                this.arrow.Y1 = this.GetPointFromYPos();

                return returnValue;
            }

            private double GetAdornerHeight()
            {
                double topYpos = this.GetPointToYPos();

                // An offset of -20 gives 50, the button plus the space above it; 45 gives 45;
                // values from 0 to 30 give 30.
                if (topYpos < 0)
                    return (ButtonHeight

                        + Math.Abs(topYpos));

                if (topYpos > ButtonHeight)
                    return topYpos;

                return ButtonHeight;
            }

            private double GetPointFromYPos()
            {
                double topYpos = this.GetPointToYPos();

                if (topYpos < 0)
                    return Convert.ToDouble(ButtonHeight / 2) + Math.Abs(topYpos);

                return  Convert.ToDouble(ButtonHeight / 2);
            }

            private double GetPointToYPos()
            {
                double returnValue = 0;
                // Both positions are translated into the same window, so their difference is the
                // shape point's height relative to the button's top.
                Window parentWindow = System.Windows.Window.GetWindow(this);
                Point adornedElementPosition = this.AdornedElement.TranslatePoint(new Point(0, 0), parentWindow);

                if (this.rectanglePointTo == System.Drawing.ContentAlignment.TopLeft)
                {
                    Point rectanglePosition = this.associatedRectangle.TranslatePoint(new Point(0, 0), parentWindow);
                    returnValue = (rectanglePosition.Y - adornedElementPosition.Y) + 2;
                }
                else if (this.rectanglePointTo == 

                        System.Drawing.ContentAlignment.BottomLeft)
                {
                    Point bottomRectanglePosition = this.associatedRectangle.TranslatePoint(new Point(0, this.associatedRectangle.RectangleHeight), parentWindow);
                    // Bottom minus half the height is the shape's middle, e.g. height 40, bottom
                    // at 140, button at 100 gives 140 - 100 - 20 + 2 = 22.
                    returnValue = (bottomRectanglePosition.Y - adornedElementPosition.Y) - (int)(this.associatedRectangle.RectangleHeight / 2) + 2;
                }
                else if (this.rectanglePointTo == System.Drawing.ContentAlignment.MiddleLeft)
                {
                    // The middle point is rounded to a whole unit before translating, and the
                    // result is moved up by 4.
                    int middleYPos = Convert.ToInt32(this.associatedRectangle.RectangleHeight / 2);
                    Point middleRectanglePosition = this.associatedRectangle.TranslatePoint(new Point(0, middleYPos), parentWindow);
                    returnValue = (middleRectanglePosition.Y - adornedElementPosition.Y) - 4;
                }

                return returnValue;
            }

        #endregion // Utils

        #region IDisposable

            public void Dispose()
            {
                this.Dispose(true);
                // Finalization is suppressed because the disposing path has already released
                // everything.
                System.GC.SuppressFinalize(this);
            }

            protected void Dispose(bool disposing)
            {
                if (this.disposed)
                {
                    return;
                }

                if (disposing)
                {
                    // Clearing removes the arrow from the visual tree before the references are
                    // dropped.
                    this.visualChildren.Clear();
                    this.visualChildren = null;

                    this.arrow.Stroke = null;
                    this.arrow = null;

                    this.associatedRectangle = null;
                }

                this.disposed = true;
            }

        #endregion // IDisposable

    }
}
