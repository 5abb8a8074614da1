/*
 * Anchors an annotation to a data position inside a chart pane, given by an X and a Y axis
 * coordinate. Pane and the two coordinates are dependency properties; setting a coordinate hands
 * it the current Chart and moves this object's weak property-changed subscription from the old
 * coordinate to the new one, so edits inside a coordinate surface here as property changes. When
 * Pane or a coordinate is unset, lazily created defaults stand in: the diagram's default pane and
 * fresh coordinate objects. CalculateAnchorPoint maps both axis values through the axes' scale
 * maps into pane pixels, and ConvertToPoint and CalculateAnnotationLayout build on it. The pane is
 * persisted as an index that CompleteDeserializing resolves once the diagram is known.
 */
using System;
using System.Windows;
using System.ComponentModel;
using DevExpress.Xpf.Charts.Native;

namespace DevExpress.Xpf.Charts {
    public class PaneAnchorPoint : AnnotationAnchorPoint, IWeakEventListener {
        public static readonly DependencyProperty PaneProperty;
        public static readonly DependencyProperty AxisXCoordinateProperty;
        public static readonly DependencyProperty AxisYCoordinateProperty;

        static PaneAnchorPoint() {
            PaneProperty = DependencyProperty.Register("Pane", typeof(Pane), typeof(PaneAnchorPoint), new PropertyMetadata(new PropertyChangedCallback(NotifyPropertyChanged)));
            AxisXCoordinateProperty = DependencyProperty.Register("AxisXCoordinate", typeof(AxisXCoordinate), typeof(PaneAnchorPoint), new PropertyMetadata(new PropertyChangedCallback(AxisCoordinatePropertyChanged)));
            AxisYCoordinateProperty = DependencyProperty.Register("AxisYCoordinate", typeof(AxisYCoordinate), typeof(PaneAnchorPoint), new PropertyMetadata(new PropertyChangedCallback(AxisCoordinatePropertyChanged)));
        }

        /// <summary>
        /// Shared callback for both coordinate properties: the replaced coordinate has its Chart
        /// cleared and the new one receives this anchor point's Chart before notification is
        /// raised.
        /// </summary>
        static void AxisCoordinatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            PaneAnchorPoint anchorPoint = d as PaneAnchorPoint;
            if (anchorPoint != null && e.OldValue != e.NewValue) {
                AxisCoordinate oldAxisCoordinate = e.OldValue as AxisCoordinate;
                AxisCoordinate newAxisCoordinate = e.NewValue as AxisCoordinate;
                if (oldAxisCoordinate != null)
                    oldAxisCoordinate.Chart = null;
                if (newAxisCoordinate != null)
                    newAxisCoordinate.Chart = anchorPoint.Chart;
                // Unsubscribes from the old coordinate and subscribes to the new one, so later
                // changes inside the new coordinate reach ReceiveWeakEvent.
                Native.CommonUtils.SubscribePropertyChangedWeakEvent(oldAxisCoordinate, newAxisCoordinate, anchorPoint);
                NotifyPropertyChanged(d, e);
            }
        }
        #region P
        [
        DevExpressXpfChartsLocalizedDescription("PaneAnchorPointPane"),
        Category("Layout")
        ]
        public Pane Pane {
            get { return (Pane)GetValue(PaneProperty); }
            set { SetValue(PaneProperty, value); }
        }

        [
        DevExpressXpfChartsLocalizedDescription("PaneAnchorPointAxisXCoordinate"),
        Category("Layout"),
        DevExpress.Utils.Serializing.XtraSerializableProperty(DevExpress.Utils.Serializing.XtraSerializationVisibility.Content, true)
        ]
        public AxisXCoordinate AxisXCoordinate {
            get { return (AxisXCoordinate)GetValue(AxisXCoordinateProperty); }
            set { SetValue(AxisXCoordinateProperty, value); }
        }

        [
        DevExpressXpfChartsLocalizedDescription("PaneAnchorPointAxisYCoordinate"),
        Category("Layout"),
        DevExpress.Utils.Serializing.XtraSerializableProperty(DevExpress.Utils.Serializing.XtraSerializationVisibility.Content, true)
        ]
        public AxisYCoordinate AxisYCoordinate {
            get { return (AxisYCoordinate)GetValue(AxisYCoordinateProperty); }
            set { SetValue(AxisYCoordinateProperty, value); }
        }
        /// <summary>
        /// Null when there is no chart or its diagram is not an XYDiagram2D.
        /// </summary>
        XYDiagram2D Diagram { get { return Chart != null ? Chart.Diagram as XYDiagram2D : null; } }
        #endregion

        #region Internal
        ChartControl chart;
        /// <summary>
        /// Setting the chart goes through the Actual coordinates, so reading them here creates the
        /// default coordinates if none are set, and they receive the chart too.
        /// </summary>
        internal ChartControl Chart {
            get { return chart; }
            set {
                chart = value;
                if (ActualAxisXCoordinate != null)
                    ActualAxisXCoordinate.Chart = chart;
                if (ActualAxisYCoordinate != null)
                    ActualAxisYCoordinate.Chart = chart;
            }
        }
        /// <summary>
        /// An explicit Pane wins; otherwise the diagram's default pane is cached on first
        /// successful lookup and reused on later reads. A null lookup is not cached, so it is
        /// retried next time.
        /// </summary>
        internal Pane ActualPane {
            get {
                if (Pane != null)
                    return Pane;
                if (defaultPane == null)
                    defaultPane = GetDefaultPane();
                return defaultPane;
            }
        }
        Pane defaultPane;
        /// <summary>
        /// The default coordinate is created once and subscribed like an assigned one, so changes
        /// to it also raise notifications on this anchor point.
        /// </summary>
        internal AxisXCoordinate ActualAxisXCoordinate {
            get {
                if (AxisXCoordinate != null) {
                    return AxisXCoordinate;
                }
                if (defaultAxisXCoordinate == null) {
                    defaultAxisXCoordinate = new AxisXCoordinate();
                    Native.CommonUtils.SubscribePropertyChangedWeakEvent(null, defaultAxisXCoordinate, this);
                }
                return defaultAxisXCoordinate;
            }
        }
        AxisXCoordinate defaultAxisXCoordinate;
        internal AxisYCoordinate ActualAxisYCoordinate {
            get {
                if (AxisYCoordinate != null)
                    return AxisYCoordinate;
                if (defaultAxisYCoordinate == null) {
                    defaultAxisYCoordinate = new AxisYCoordinate();
                    Native.CommonUtils.SubscribePropertyChangedWeakEvent(null, defaultAxisYCoordinate, this);
                }

                return defaultAxisYCoordinate;
            }
        }
        AxisYCoordinate defaultAxisYCoordinate;
        /// <summary>
        /// All five parts must be present; when any is missing, CalculateAnchorPoint returns null
        /// and callers fall back.
        /// </summary>
        internal override bool IsValid {
            get { return ActualAxisXCoordinate.ActualAxisValue != null && ActualAxisYCoordinate.ActualAxisValue != null &&
                    ActualAxisXCoordinate.ActualAxis != null && ActualAxisYCoordinate.ActualAxis != null && ActualPane != null; }
        }
        #endregion Internal

        #region Serialization
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DevExpress.Utils.Serializing.XtraSerializableProperty
        ]
        public int PaneIndex {
            get {
                if (chart != null) {
                    XYDiagram2D diagram = chart.Diagram as XYDiagram2D;
                    if (diagram != null)
                        return diagram.Panes.IndexOf(ActualPane);
                }
                return -1;
            }
            set { paneIndex = value; }
        }
        int paneIndex = -1;
        #endregion

        #region Methods
        Pane GetDefaultPane() {
            if (Diagram != null)
                return Diagram.ActualDefaultPane;
            return null;
        }

        #region IWeakEventListener Members

        /// <summary>
        /// Any weak event is forwarded as a property change on this anchor point; the name stays
        /// empty when the arguments are not PropertyChangedEventArgs. Returning true reports the
        /// event as handled to the weak event manager.
        /// </summary>
        bool IWeakEventListener.ReceiveWeakEvent(Type managerType, object sender, EventArgs e) {
            string propertyName = string.Empty;
            if (e is PropertyChangedEventArgs)
                propertyName = ((PropertyChangedEventArgs)e).PropertyName;
            this.NotifyPropertyChanged(propertyName);
            return true;
        }

        #endregion

        protected override ChartDependencyObject CreateObject() {
            return new PaneAnchorPoint();
        }
        /// <summary>
        /// The angle and connectorLength arguments are not used; the annotation's
        /// ActualShapePosition, cast to RelativePosition, supplies them instead. The zero offset
        /// gives a point relative to the pane, and label mode is switched off whenever diagram
        /// navigation is enabled.
        /// </summary>
        protected internal override AnnotationLayout CalculateAnnotationLayout(Annotation annotation, double angle, double connectorLength) {
            Point? point = CalculateAnchorPoint(0, 0);
            if (point != null) {
                var relativePosition = (RelativePosition)annotation.ActualShapePosition;
                bool isNavigationEnabled = Diagram != null && Diagram.IsNavigationEnabled;
                bool isAnnotationLabelMode = annotation.ActualLabelMode && !isNavigationEnabled;
                var calculator = new XYDiagramAnnotationLabelModeCalculator(ActualPane, new Rect(new Point(), Chart.Diagram.AnnotationsPanel.RenderSize));
                return calculator.CalculateLayout(relativePosition.Angle, relativePosition.ConnectorLength, annotation.Angle, isAnnotationLabelMode, annotation.DesiredSize, point.Value, ActualPane.Viewport);
            }
            return null;
        }
        /// <summary>
        /// Adds the pane's bounds from IDockTarget.GetBounds to turn the pane-relative anchor into
        /// a chart-level point. Returns (0,0) when there is no pane, its RenderSize is Size.Empty,
        /// or the anchor cannot be computed.
        /// </summary>
        protected internal override Point ConvertToPoint() {
            if (ActualPane != null) {
                if (!ActualPane.RenderSize.IsEmpty) {
                    Rect bounds = ((IDockTarget)ActualPane).GetBounds();
                    Point? point = CalculateAnchorPoint(bounds.X, bounds.Y);
                    if (point != null)
                        return point.Value;
                }
            }
            return new Point();
        }
        /// <summary>
        /// The pane is restored only when the stored index falls inside the diagram's pane list;
        /// the coordinates then finish their own deserialization, with defaults created if none
        /// were set.
        /// </summary>
        internal override void CompleteDeserializing(Diagram diagram) {
            base.CompleteDeserializing(diagram);
            if (diagram is XYDiagram2D) {
                XYDiagram2D xyDiagram = diagram as XYDiagram2D;
                if (paneIndex >= 0 && paneIndex < xyDiagram.Panes.Count)
                    Pane = xyDiagram.Panes[paneIndex];
            }
            ActualAxisXCoordinate.CompleteDeserializing();
            ActualAxisYCoordinate.CompleteDeserializing();
        }
        /// <summary>
        /// Each axis value is checked against its axis scale type, converted to the scale's
        /// internal number, then to a pixel position within the pane. Screen Y grows downward, so
        /// the vertical position is Viewport.Height minus the axis position. Example: viewport
        /// height 200, xPos 50, yPos 30, zero offsets gives (50, 170); with a rotated pane the axes
        /// swap and it gives (30, 150).
        /// </summary>
        internal Point? CalculateAnchorPoint(double offsetX, double offsetY) {
            if (IsValid) {
                Axis2D axisX = ActualAxisXCoordinate.ActualAxis;
                Axis2D axisY = ActualAxisYCoordinate.ActualAxis;
                object argument = DiagramToPointUtils.CheckValue(ActualAxisXCoordinate.ActualAxisValue, axisX.ScaleMap.ScaleType);
                object value = DiagramToPointUtils.CheckValue(ActualAxisYCoordinate.ActualAxisValue, axisY.ScaleMap.ScaleType);
                double argumentInternal = axisX.ScaleMap.NativeToInternal(argument);
                double valueInternal = axisY.ScaleMap.NativeToInternal(value);
                double xPos = axisX.CalcAxisValue(ActualPane, argumentInternal);
                double yPos = axisY.CalcAxisValue(ActualPane, valueInternal);
                if (ActualPane.Rotated)
                    return new Point(yPos + offsetX, ActualPane.Viewport.Height - xPos + offsetY);
                else {
                    return new Point(xPos + offsetX, ActualPane.Viewport.Height - yPos + offsetY);
                }
            }
            return null;
        }
        #endregion
    }
}
