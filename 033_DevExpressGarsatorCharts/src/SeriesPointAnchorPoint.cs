/*
 * Anchors an annotation to a single SeriesPoint, which is valid whenever a point is set. Layout
 * depends on the series kind: XY series are placed relative to their pane's viewport, circular
 * series relative to the diagram viewport, and other series by a geometric offset from the point
 * along the connector. Both layout and ConvertToPoint start from the series' own annotation point
 * and only proceed when GetAndFillPointItems yields a first item with a RefinedPoint. The point is
 * persisted as a series index plus a point index, resolved in CompleteDeserializing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Charts.Native;

namespace DevExpress.Xpf.Charts {
    public class SeriesPointAnchorPoint : AnnotationAnchorPoint {
        public static readonly DependencyProperty SeriesPointProperty;

        static SeriesPointAnchorPoint() {
            SeriesPointProperty = DependencyProperty.Register("SeriesPoint", typeof(SeriesPoint), typeof(SeriesPointAnchorPoint),
                new PropertyMetadata(new PropertyChangedCallback(NotifyPropertyChanged)));
        }

        #region #SeriesPoint
        [
        DevExpressXpfChartsLocalizedDescription("SeriesPointAnchorPointSeriesPoint"),
        Category("Layout")
        ]
        public SeriesPoint SeriesPoint {
            get { return (SeriesPoint)GetValue(SeriesPointProperty); }
            set { SetValue(SeriesPointProperty, value); }
        }
        #endregion

        #region Internal
        internal override bool IsValid { get { return SeriesPoint != null; } }
        #endregion

        #region Serialization
        int seriesIndex = -1;
        int pointIndex = -1;
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DevExpress.Utils.Serializing.XtraSerializableProperty
        ]
        public int SeriesIndex {
            get {
                if (SeriesPoint != null && SeriesPoint.Series != null && SeriesPoint.Series.Diagram != null)
                    return SeriesPoint.Series.Diagram.Series.IndexOf(SeriesPoint.Series);
                return -1;
            }
            set { seriesIndex = value; }
        }
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DevExpress.Utils.Serializing.XtraSerializableProperty
        ]
        public int PointIndex {
            get {
                if (SeriesPoint != null && SeriesPoint.Series != null)
                    return SeriesPoint.Series.Points.IndexOf(SeriesPoint);
                return -1;
            }
            set { pointIndex = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the top-left offset that puts content of desiredSize centred connectorLength
        /// away from the anchor at connectorAngle degrees; the sine term is negated because screen
        /// Y grows downward. Example: size 40x20, angle 0, length 10 gives (10-20, 0-10) = (-10,
        /// -10); angle 90 gives about (-20, -20).
        /// </summary>
        Point CalculateContentOffset(Size desiredSize, double connectorAngle, double connectorLength) {
            double connectorRadAngle = MathUtils.Degree2Radian(connectorAngle);
            double sinAngle = Math.Sin(connectorRadAngle);
            double cosAngle = Math.Cos(connectorRadAngle);

            double halfWidth = desiredSize.Width / 2;
            double halfHeight = desiredSize.Height / 2;
            double width = halfWidth * Math.Abs(cosAngle) + halfHeight * Math.Abs(sinAngle);
            double height = halfWidth * Math.Abs(sinAngle) + halfHeight * Math.Abs(cosAngle);

            double beta = MathUtils.Degree2Radian(connectorAngle);
            double sinBeta = Math.Sin(beta);
            double cosBeta = Math.Cos(beta);

            double offsetX = cosBeta * connectorLength - halfWidth;
            double offsetY = -sinBeta * connectorLength - halfHeight;

            return new Point(offsetX, offsetY);
        }

        protected override ChartDependencyObject CreateObject() {
            return new SeriesPointAnchorPoint();
        }
        /// <summary>
        /// Returns null unless the point belongs to a series with a diagram and chart control and
        /// its point items carry a RefinedPoint. The chart-level annotation point is then
        /// translated into the frame each branch's calculator expects.
        /// </summary>
        protected internal override AnnotationLayout CalculateAnnotationLayout(Annotation annotation, double connectorAngle, double connectorLength) {
            SeriesPoint seriesPoint = SeriesPoint;
            if (seriesPoint != null) {
                Series series = seriesPoint.Series;
                if (series != null &&
                    series.Diagram != null &&
                    series.Diagram.ChartControl != null) {
                    List<SeriesPointItem> items = series.Item.GetAndFillPointItems(seriesPoint);
                    if (items != null && items.Count > 0 && items[0].RefinedPoint != null) {
                        Point point = series.CalculateAnnotationPoint(seriesPoint);
                        Diagram diagram = series.Diagram;
                        Rect diagramRectInChart = LayoutHelper.GetRelativeElementRect(diagram, annotation.Chart);
                        
                        XYSeries2D xySeries = series as XYSeries2D;
                        if (xySeries != null) {
                            Pane xyPane = (Pane)xySeries.ActualPane;
                            Rect paneRectInChart = LayoutHelper.GetRelativeElementRect(xyPane, annotation.Chart);
                            // Subtracting the pane's position in the chart and its viewport's
                            // top-left makes the point relative to the pane viewport.
                            point = new Point(point.X - paneRectInChart.X - xyPane.Viewport.Left, 
                                              point.Y - paneRectInChart.Y - xyPane.Viewport.Top);
                            // As in pane anchoring, label mode is suppressed while navigation is
                            // enabled.
                            bool isNavigationEnabled = ((XYDiagram2D)diagram).IsNavigationEnabled;
                            bool isAnnotationLabelMode = annotation.ActualLabelMode && !isNavigationEnabled;
                            var calculator = new XYDiagramAnnotationLabelModeCalculator(xyPane, new Rect(new Point(), diagram.AnnotationsPanel.RenderSize));
                            return calculator.CalculateLayout(connectorAngle, connectorLength, annotation.Angle, isAnnotationLabelMode, annotation.DesiredSize, point, diagram.ActualViewport);
                        }
                        else if (series is CircularSeriesBase2D) {
                            // Circular series use the diagram viewport as the frame, and label
                            // mode is passed through without a navigation check.
                            point = new Point(point.X - diagramRectInChart.X - diagram.ActualViewport.X, 
                                              point.Y - diagramRectInChart.Y - diagram.ActualViewport.Y);
                            CircularDiagramAnnotationLabelModeCalculator calculator = new CircularDiagramAnnotationLabelModeCalculator(new Rect(new Point(), diagram.AnnotationsPanel.RenderSize));
                            return calculator.CalculateLayout(connectorAngle, connectorLength, annotation.Angle, annotation.ActualLabelMode, annotation.DesiredSize, point, diagram.ActualViewport);
                        }
                        else { 
                            // Other series are placed by the content offset alone, shifted by the
                            // diagram's position in the chart, with an empty Thickness.
                            Point offset = CalculateContentOffset(annotation.DesiredSize, connectorAngle, connectorLength);

                            double offsetX = offset.X - diagramRectInChart.Left;
                            double offsetY = offset.Y - diagramRectInChart.Top;

                            return new AnnotationLayout(new Point(point.X + offsetX, point.Y + offsetY), new Thickness(), true);
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the chart-level annotation point, or (0,0) when there is no series or no refined
        /// point item; unlike layout, no diagram or chart control is required.
        /// </summary>
        protected internal override Point ConvertToPoint() {
            if (SeriesPoint != null) {
                Series series = SeriesPoint.Series;
                if (series != null) {
                    List<SeriesPointItem> items = series.Item.GetAndFillPointItems(SeriesPoint);
                    if (items != null && items.Count > 0 && items[0].RefinedPoint != null)
                        return series.CalculateAnnotationPoint(SeriesPoint);
                }
            }
            return new Point();
        }
        internal override void CompleteDeserializing(Diagram diagram) {
            base.CompleteDeserializing(diagram);
            if (diagram != null) {
                // Both stored indexes must be non-negative and within range; otherwise SeriesPoint
                // keeps its current value.
                if (seriesIndex >= 0 && pointIndex >= 0 && diagram.Series.Count > seriesIndex && diagram.Series[seriesIndex].Points.Count > pointIndex)
                    SeriesPoint = diagram.Series[seriesIndex].Points[pointIndex];
            }
        }
        #endregion
    }
}
