namespace C1.WPF.C1Chart
{
	/// <summary>
	/// Represents the method that handles the creation of an axis annotation.
	/// </summary>
	public delegate void AnnoCreatedEventHandler(object sender, AnnoCreatedEventArgs e);

	/// <summary>
	/// Represents the method that converts an axis value.
	/// </summary>
	public delegate double AxisConverter(double val);

	/// <summary>
	/// Represents the method that handles the change of the axis range.
	/// </summary>
	public delegate void AxisRangeChangedEventHandler(object sender, AxisRangeChangedEventArgs e);
}
