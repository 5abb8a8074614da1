using System;
using System.ComponentModel;

namespace C1.WPF.C1Chart
{
	/// <summary>
	/// Specifies aggregate function performed by <see cref="C1Chart"/> when grouping data.
	/// </summary>
	public enum Aggregate
	{
		/// <summary>
		/// None.
		/// </summary>
		None,
		/// <summary>
		/// Computes the sum of values in subgroup.
		/// </summary>
		Sum,
		/// <summary>
		/// Returns the number of items in subgroup.
		/// </summary>
		Count,
		/// <summary>
		/// Computes the average of values of each subgroup.
		/// </summary>
		Average,
		/// <summary>
		/// Returns the smallest value in subgroup.
		/// </summary>
		Minimum,
		/// <summary>
		/// Returns the maximum value in subgroup.
		/// </summary>
		Maximum,
		/// <summary>
		/// Returns the variance of a sample.
		/// </summary>
		Variance,
		/// <summary>
		/// Returns the variance of a population.
		/// </summary>
		VariancePop,
		/// <summary>
		/// Returns the standard deviation of a sample.
		/// </summary>
		StandardDeviation,
		/// <summary>
		/// Returns the standard deviation of a population.
		/// </summary>
		StandardDeviationPop
	}

	/// <summary>
	/// Specifies the position of the axis annotations.
	/// </summary>
	public enum AnnoPosition
	{
		/// <summary>
		/// Automatic position.
		/// </summary>
		Auto = 0,
		/// <summary>
		/// Near position.
		/// </summary>
		Near = 1,
		/// <summary>
		/// Far position.
		/// </summary>
		Far = 2,
		/// <summary>
		/// No annotations.
		/// </summary>
		None = 3
	}

	/// <summary>
	/// Specifies how overlapped axis annotations are shown.
	/// </summary>
	public enum AnnoVisibility
	{
		/// <summary>
		/// Overlapped annotations are hidden.
		/// </summary>
		HideOverlapped = 0,
		/// <summary>
		/// All annotations are shown.
		/// </summary>
		ShowAll = 1
	}

	/// <summary>
	/// Specifies the position of the axis.
	/// </summary>
	[Flags]
	public enum AxisPosition
	{
		/// <summary>
		/// Near position.
		/// </summary>
		Near = 0,
		/// <summary>
		/// Far position.
		/// </summary>
		Far = 1,
		/// <summary>
		/// Axis is drawn over the data.
		/// </summary>
		OverData = 2,
		/// <summary>
		/// Disables overflow of the last label.
		/// </summary>
		DisableLastLabelOverflow = 4,
		/// <summary>
		/// Inner position.
		/// </summary>
		Inner = 8
	}

	/// <summary>
	/// Specifies the position of the axis scroll bar.
	/// </summary>
	public enum AxisScrollBarPosition
	{
		/// <summary>
		/// Automatic position.
		/// </summary>
		Auto = 0,
		/// <summary>
		/// No position.
		/// </summary>
		None = 1
	}

	/// <summary>
	/// Internal axis layout kind. The values are given explicitly, so reordering the members keeps
	/// their numbers.
	/// </summary>
	internal enum AxisStyle
	{
		None = 0,
		Cartesian = 1,
		Radar = 2
	}

	/// <summary>
	/// Specifies the type of the axis.
	/// </summary>
	public enum AxisType
	{
		/// <summary>
		/// X axis.
		/// </summary>
		X = 0,
		/// <summary>
		/// Y axis.
		/// </summary>
		Y = 1,
		/// <summary>
		/// Z axis.
		/// </summary>
		Z = 2
	}

	/// <summary>
	/// Specifies how bubble sizes are scaled.
	/// </summary>
	public enum BubbleScale : byte
	{
		/// <summary>
		/// The value defines the diameter.
		/// </summary>
		Diameter = 0,
		/// <summary>
		/// The value defines the area.
		/// </summary>
		Area = 1
	}

	/// <summary>
	/// Specifies the action of the chart panel.
	/// </summary>
	public enum ChartPanelAction
	{
		/// <summary>
		/// No action.
		/// </summary>
		None = 0,
		/// <summary>
		/// Mouse move.
		/// </summary>
		MouseMove = 1,
		/// <summary>
		/// Dragging with the left mouse button.
		/// </summary>
		LeftMouseButtonDrag = 2,
		/// <summary>
		/// Dragging with the right mouse button.
		/// </summary>
		RightMouseButtonDrag = 3
	}

	/// <summary>
	/// Specifies how the chart panel element is attached to data.
	/// </summary>
	public enum ChartPanelAttach
	{
		/// <summary>
		/// Not attached.
		/// </summary>
		None = 0,
		/// <summary>
		/// Attached to X data.
		/// </summary>
		DataX = 1,
		/// <summary>
		/// Attached to Y data.
		/// </summary>
		DataY = 2,
		/// <summary>
		/// Attached to X and Y data.
		/// </summary>
		DataXY = 3
	}

	/// <summary>
	/// Specifies the clipping mode.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public enum Clipping
	{
		/// <summary>
		/// Automatic clipping.
		/// </summary>
		Auto = 0,
		/// <summary>
		/// System clipping.
		/// </summary>
		System = 1,
		/// <summary>
		/// Custom clipping.
		/// </summary>
		Custom = 2
	}

	/// <summary>
	/// Specifies the color palette.
	/// </summary>
	public enum ColorGeneration
	{
		/// <summary>
		/// Default palette.
		/// </summary>
		Default = 0,
		/// <summary>
		/// Standard palette.
		/// </summary>
		Standard = 1,
		/// <summary>
		/// Office palette.
		/// </summary>
		Office = 2,
		/// <summary>
		/// Gray scale palette.
		/// </summary>
		GrayScale = 3,
		/// <summary>
		/// Apex palette.
		/// </summary>
		Apex = 4,
		/// <summary>
		/// Aspect palette.
		/// </summary>
		Aspect = 5,
		/// <summary>
		/// Civic palette.
		/// </summary>
		Civic = 6,
		/// <summary>
		/// Concourse palette.
		/// </summary>
		Concourse = 7,
		/// <summary>
		/// Equity palette.
		/// </summary>
		Equity = 8,
		/// <summary>
		/// Flow palette.
		/// </summary>
		Flow = 9,
		/// <summary>
		/// Foundry palette.
		/// </summary>
		Foundry = 10,
		/// <summary>
		/// Median palette.
		/// </summary>
		Median = 11,
		/// <summary>
		/// Metro palette.
		/// </summary>
		Metro = 12,
		/// <summary>
		/// Module palette.
		/// </summary>
		Module = 13,
		/// <summary>
		/// Opulent palette.
		/// </summary>
		Opulent = 14,
		/// <summary>
		/// Oriel palette.
		/// </summary>
		Oriel = 15,
		/// <summary>
		/// Origin palette.
		/// </summary>
		Origin = 16,
		/// <summary>
		/// Paper palette.
		/// </summary>
		Paper = 17,
		/// <summary>
		/// Solstice palette.
		/// </summary>
		Solstice = 18,
		/// <summary>
		/// Technic palette.
		/// </summary>
		Technic = 19,
		/// <summary>
		/// Trek palette.
		/// </summary>
		Trek = 20,
		/// <summary>
		/// Urban palette.
		/// </summary>
		Urban = 21,
		/// <summary>
		/// Verve palette.
		/// </summary>
		Verve = 22
	}

	/// <summary>
	/// Specifies how colors are assigned.
	/// </summary>
	public enum ColorScheme
	{
		/// <summary>
		/// Automatic.
		/// </summary>
		Auto = 0,
		/// <summary>
		/// One color per series.
		/// </summary>
		Series = 1,
		/// <summary>
		/// One color per point.
		/// </summary>
		Point = 2
	}

	/// <summary>
	/// Specifies the gradient method.
	/// </summary>
	public enum GradientMethod
	{
		/// <summary>
		/// Automatic.
		/// </summary>
		Auto = 0,
		/// <summary>
		/// No gradient.
		/// </summary>
		None = 1,
		/// <summary>
		/// Linear gradient.
		/// </summary>
		Linear = 2,
		/// <summary>
		/// Radial gradient.
		/// </summary>
		Radial = 3
	}

	/// <summary>
	/// Specifies the appearance of high-low-open-close charts.
	/// </summary>
	public enum HLOCAppearance
	{
		/// <summary>
		/// Default appearance.
		/// </summary>
		Default = 0,
		/// <summary>
		/// Candle appearance.
		/// </summary>
		Candle = 1
	}
}
