using System;
using System.Linq;
using System.Windows;
using System.Windows.Annotations;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TXTextControl;
using TXTextControl.WPF;

namespace WpTextControlView

{
    /// <summary>
    /// Highlights the text part under the mouse with a translucent rounded box and places a 25x25
    /// menu button beside it. For main text the box covers one paragraph; for a header or footer it
    /// covers all of that part's lines.
    /// </summary>
    public class WpUserControlAdorner : Adorner
    {
        #region Properties and Constructor

        /// <summary>
        /// Translates document text parts (MainComp/Header/Footer)
        /// </summary>
        internal DocumentTextPartKind DocumentTextPartKind { get; private set; }
        /// <summary>
        /// This represents the paragraph over which the mouse was when mouse left key is up.
        /// If the mouse retains on the paragraph(no mouse movement) and the left button is pressed, says the adorner
        /// knows from which paragraph this mouse event is being called
        /// </summary>
        internal TXTextControl.Paragraph AdornedParagraph { get; private set; }
        /// <summary>
        /// Supplies the line bounds. For header/footer parts every line of this part is used, not
        /// only the adorned paragraph.
        /// </summary>
        internal IFormattedText AdornedTextPart { get; private set; }
        internal Point CurrentMousePosition { get; private set; }
        /// <summary>
        /// The visual children of this adorner
        /// </summary>
        private readonly VisualCollection visualChildren;
        /// <summary>
        /// The menu button shown beside the adorned text part
        /// </summary>
        private readonly Button editButton;

        /// <summary>
        /// Twips per screen pixel, e.g. 1440 / 96 DPI = 15, so a 1500-twip offset becomes 100 px.
        /// </summary>
        private readonly double resX;
        private readonly double resY;
        // frame page width
        private readonly double documentWidth;

        public WpUserControlAdorner(UIElement adornedElement, IFormattedText adornedTextPart,
            TXTextControl.Paragraph adornedParagraph, Point currentMousePosition, RoutedEventHandler clickHandler, 
            double documentWidth, DocumentTextPartKind documentTextPartKind)
            : base(adornedElement)
        {
            AdornedParagraph = adornedParagraph;
            CurrentMousePosition = currentMousePosition;
            this.visualChildren = new VisualCollection(this);
            editButton = new Button()
            {
                Width = 25,
                Height = 25
            };

            editButton.Content = new System.Windows.Controls.Image()
            {
                Source  = new BitmapImage(new Uri("/WpTextControlView;Component/Menu.png", UriKind.RelativeOrAbsolute)),
                Stretch = Stretch.Fill,
                VerticalAlignment = System.Windows.VerticalAlignment.Center
            };

            editButton.Background = new SolidColorBrush
            {
                Color   = Color.FromRgb(224, 224, 224),
                Opacity = 0.7
            };

            // The caller's handler receives the menu button as sender.
            editButton.Click += clickHandler;

            // The button must be in the visual collection: VisualChildrenCount and GetVisualChild
            // expose only this collection, so otherwise the button is neither rendered nor
            // hit-tested.
            visualChildren.Add(editButton);

            // Reads the screen DPI through a device context for the desktop window.
            System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
            resX = 1440.0f / g.DpiX;
            resY = 1440.0f / g.DpiY;
            this.documentWidth = documentWidth;
            this.DocumentTextPartKind = documentTextPartKind;
            AdornedTextPart = adornedTextPart;
        }

        #endregion
        /// <summary>
        /// An override of inherided adorner class protected member (required to implement)
        /// Each adorned usually will need at least one visual child
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return visualChildren.Count; }
        }
        /// <summary>
        /// Another method which must be overriden by any adorner
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected override Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }
        /// <summary>
        /// Translates a rectangle from twips to pixels
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private Rect ToPixelsRect(System.Drawing.Rectangle value)
        {
            Rect result = new Rect();
            TextControl textControl = this.AdornedElement as TextControl;
            if (textControl != null)
            {
                // Converts twips to pixels and shifts by the scroll location. Example at 96 DPI: Y
                // 3000 twips with scroll Y 1500 gives (3000 - 1500) / 15 = 100 px.
                result.X = value.X / resX - textControl.ScrollLocation.X / resX;
                result.Y = value.Y / resY - Math.Abs(textControl.ScrollLocation.Y) / resY;
                // The width ignores the line bounds. The box always spans the page width minus the
                // left and right margins, so short lines still get a full-width highlight.
                result.Width = documentWidth - textControl.PageMargins.Left - textControl.PageMargins.Right;
                result.Height = value.Height / resY;
                // Header and footer bounds are offset by the page margins, which main-text bounds
                // do not need.
                if (this.DocumentTextPartKind != DocumentTextPartKind.Main)
                {
                    result.X += textControl.PageMargins.Left;
                    result.Y += textControl.PageMargins.Top;
                }
            }
            return result;
        }
        /// <summary>
        /// Gets the bounding box of a range of lines,
        /// starting at the given line and spanning the given number of lines
        /// </summary>
        /// <param name="startLine"></param>
        /// <param name="lineCount"></param>
        /// <returns></returns>
        private System.Drawing.Rectangle GetRect(int startLine, int lineCount)
        {
            // Precondition: lineCount >= 1 and startLine .. startLine + lineCount - 1 are valid
            // indices into Lines. With lineCount <= 1 the first line's bounds are returned
            // unchanged.
            System.Drawing.Rectangle resultRec = AdornedTextPart.Lines[startLine].TextBounds;
            int y1 = resultRec.Y, y2 = resultRec.Y, x1 = resultRec.X,
                x2 = resultRec.X + resultRec.Width, height = resultRec.Height;
            if (lineCount > 1)
            {
                for (int p = startLine + 1; p < startLine + lineCount; p++)
                {
                    int lineRight;
                    if (AdornedTextPart.Lines[p].TextBounds.Y < y1)
                        y1 = AdornedTextPart.Lines[p].TextBounds.Y;
                    if (AdornedTextPart.Lines[p].TextBounds.Y > y2)
                    {
                        y2 = AdornedTextPart.Lines[p].TextBounds.Y;
                        height = AdornedTextPart.Lines[p].TextBounds.Height;
                    }
                    if (AdornedTextPart.Lines[p].TextBounds.X < x1)
                        x1 = AdornedTextPart.Lines[p].TextBounds.X;
                    lineRight = AdornedTextPart.Lines[p].TextBounds.X + AdornedTextPart.Lines[p].TextBounds.Width;
                    if (lineRight > x2)
                        x2 = lineRight;
                }
                // The height runs from the topmost line to the bottom of the lowest line. Example:
                // lines at Y 1000 and 1300, each 300 high, give 1300 + 300 - 1000 = 600.
                resultRec.Height = y2 + height - y1;
                resultRec.X = x1;
                resultRec.Width = x2 - x1;
            }
            return resultRec;
        }
        /// <summary>
        /// If the adorned text part kind is main text i.e not headers nor footers
        /// get one paragraph's rectangle(paragraph ends with "newline" character
        /// But since header and footers do not contain "\n" (just breaklines) 
        /// if the adorned part kind is not main comp one will need to get manually the rectanlge 
        /// </summary>
        /// <returns></returns>
        private Rect GetHamburgerRect()
        {
            // Uses the same line selection as OnRender, so the button lines up with the
            // highlighted box. Header/footer parts pass 1 as the first index and Count as the
            // count, covering indices 1..Count.
            System.Drawing.Rectangle bRec = (DocumentTextPartKind != DocumentTextPartKind.Main) ?
                GetRect(1, AdornedTextPart.Lines.Count) : GetRect(AdornedParagraph.StartLine, AdornedParagraph.Lines);

            TextControl textControl = this.AdornedElement as TextControl;
/*
            translate from twips to pixels and
            place the button beside its text part,
            taking the text control's scroll location into account
*/
            if (textControl != null)
            {
                double y = bRec.Y / resY - Math.Abs(textControl.ScrollLocation.Y) / resY;
                if (this.DocumentTextPartKind != DocumentTextPartKind.Main)
                    y += textControl.PageMargins.Top;
                // A 30x30 slot for the 25x25 button, placed at the page width minus the left
                // margin.
                return new Rect(documentWidth - textControl.PageMargins.Left, y, 30, 30);
            }
            // If the adorned element is not a TextControl, an empty rect is returned and the
            // button is arranged with zero size.
            return new Rect();
        }


        protected override void OnRender(DrawingContext drawingContext)
        {
            System.Drawing.Rectangle bRec = (DocumentTextPartKind != DocumentTextPartKind.Main) ?
                GetRect(1, AdornedTextPart.Lines.Count) : GetRect(AdornedParagraph.StartLine, AdornedParagraph.Lines);

            Rect pixelRec = ToPixelsRect(bRec);
            // Light fill at 25% opacity so the text stays readable under the box.
            drawingContext.DrawRoundedRectangle(new SolidColorBrush(Colors.AliceBlue) {Opacity = 0.25},
                new Pen(Brushes.DarkGray, 1), pixelRec, 3, 3);

            base.OnRender(drawingContext);
        }
        protected override Size ArrangeOverride(Size finalSize)
        {

            var hamburgerRect = GetHamburgerRect();

            // Children of an adorner get no size or position unless they are arranged here.
            editButton.Arrange(hamburgerRect);

            return finalSize;
        }
    }
}
