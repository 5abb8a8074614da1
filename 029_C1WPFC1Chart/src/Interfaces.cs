using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;


namespace C1.WPF.C1Chart
{
	/// <summary>
	/// Axis contract used inside the chart. Min and Max are settable so other code can change the
	/// visible range, and Format has overloads for numeric and arbitrary values.
	/// </summary>
	internal interface IAxis
	{
		double Min { get; set; }
		double Max { get; set; }
		AxisType AxisType { get; }
		bool Visible { get; set; }
		double MajorUnit { get; }
		void ClearLabels();
		void AddLabels(double[] vals, object[] lbls);
		string Format(double val);
		string Format(object val);
		int GetAnnoNumber();
		bool IsTime { get; }
		string AnnoFormat { get; }
		double FromData(double val);
		double ToData(double val);
		double LogBase { get; }
	}

	/// <summary>
	/// Pairs a 3D geometry with a reference centre point.
	/// </summary>
	public interface IGeometry3D
	{
		Geometry3D Geometry { get; }
		Point3D Center { get; }
	}

	/// <summary>
	/// Lets an implementer change an axis by a delta; the meaning of delta is left to the
	/// implementer.
	/// </summary>
	interface IAxisController
	{
		void AdjustAxis(IAxis ax, double delta);
	}

	/// <summary>
	/// Defines interface of the axis scroll bar.
	/// </summary>
	public interface IAxisScrollBar
	{
		Axis Axis { get; set; }
		event AxisRangeChangedEventHandler AxisRangeChanged;
		Thickness ScrollBarMargin { get; }
		AxisScrollBarPosition ScrollBarPosition { get; }
	}

	/// <summary>
	/// Raised when an object's state changes, so dependents can refresh.
	/// </summary>
	internal interface IChangeable
	{
		event EventHandler Changed;
	}

	/// <summary>
	/// Defines interface of the chart layer.
	/// </summary>
	public interface IChartLayer
	{
		C1Chart Chart { get; set; }
	}

	/// <summary>
	/// Read-only viewport settings: face visibility and the camera.
	/// </summary>
	internal interface IChartViewportSettings
	{
		bool ShowPlanes { get; }
		Camera Camera { get; }
	}

	/// <summary>
	/// Defines interface for converting data coordinates to view coordinates.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
	public interface ICoordConverter
	{
		/// <summary>
		/// Maps data values to view coordinates one axis at a time. View delegates these to its
		/// axis planes and throws NotSupportedException from ConvertPoint.
		/// </summary>
		double ConvertX(double x);
		double ConvertY(double y);
		double ConvertZ(double z);
		Point ConvertPoint(Point point);
		Rect DataBounds2D { get; }
		Rect3D DataBounds { get; }
		Rect3D ViewBounds { get; }
	}

	/// <summary>
	/// Defines interface used by <see cref="C1Chart.DataTemplate"/> binding.
	/// </summary>
	/// <remarks>This interface provides call back methods
	/// needed to produce data for data templates used with <see cref="C1Chart"/>.
	/// When using data templates you need to implement this interface
	/// in a class that is used as a value for <see cref="C1Chart.DataTemplateProvider"/>.
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
	public interface IDataSeriesInfo
	{
		/// <summary>
		/// This method provides a list of the series names.
		/// </summary>
		/// <remarks>
		/// Each data item consists of zero or more values.
		/// A name corresponding to each value is an alias used by
		/// <see cref="C1Chart.DataTemplateBinding"/> to construct data templates.
		/// It is called by <see cref="C1Chart"/> when individual series for all data items are created.
		/// In special cases you might not need to implement the <see cref="C1Chart"/> for each series,
		/// instead you can use a group name to create a single instance for a set of similar series.
		/// </remarks>
		/// <returns>Names for the data items.</returns>
		string[] GetDataNames();
		/// <summary>
		/// This method provides data for each value for the data item.
		/// </summary>
		/// <remarks>
		/// It is called by the <see cref="C1Chart"/> once for each series (when not using
		/// data source grouping) or once per group to obtain data values needed to resolve
		/// data template bindings.
		/// </remarks>
		/// <returns>Data values for each data point and value.</returns>
		double[,] GetValues();
		/// <summary>
		/// This method provides information about values potentially used in data template.
		/// </summary>
		/// <remarks>
		/// Exact meaning depends on <see cref="C1Chart"/> type used in data template. For some
		/// template types we need to know if the value is X, Y (or columns or rows data,
		/// but for others we might not care about this information. Coordinate information
		/// is used to provide smart axis and legend reconstruction when data bindings are changed.</remarks>
		/// <returns>Data coordinates information for the values.</returns>
		ValueCoordinate[] GetValueCoordinates();
		/// <summary>
		/// Label, the resolved values, Symbol, Connection and MemberPaths feed template binding
		/// alongside the data methods above.
		/// </summary>
		string Label { get; set; }

		/// <summary>
		/// index selects which item the resolved values belong to.
		/// </summary>
		void SetResolvedValues(int index, object[] values);
		object Symbol { get; set; }
		object Connection { get; set; }
		BindingBase[] MemberPaths { get; }
	}
}
