/*
 * Holds the display settings of one chart axis as plain properties with no validation, plus the
 * enums that name axis kinds, annotation positions and axis placements. The constructor fills
 * every field with a default, and Assign copies every field from another axis. Together they let a
 * carrier duplicate its axes without the copies sharing instances.
 */
namespace GraphDotNetImplementationAssembly
{
    public enum AxisTypes { XAxis, YAxis, ZAxis }
    public enum AnnoPositionTypes { AnnoPosAuto, AnnoPosNear, AnnoPosFar, AnnoPosNone }
    public enum AxisPositionTypes { AxisPosNear, AxisPosFar, AxisPosOverData, AxisPosDisableLastLabelOverflow, AxisPosInner }
    
	public class GraphAxis
	{
		private bool _isTime;
		public bool IsTime
		{
			get { return _isTime; }
			set { _isTime = value; }
		}
		private string _axisName;
		public string Name 
		{
			get { return _axisName; }
			set { _axisName = value; }
		}
		private AxisTypes _axisType;
		public AxisTypes AxisType
		{
			get { return _axisType; }
			set { _axisType = value; }
		}
		private string _annoFormat;
		public string AnnoFormat
		{
			get { return _annoFormat; }
			set { _annoFormat = value; }
		}
		private double _annoAngle;
		public double AnnoAngle
		{
			get { return _annoAngle; }
			set { _annoAngle = value; }
		}
		private AnnoPositionTypes _annoPosition;
		public AnnoPositionTypes AnnoPosition
		{
			get { return _annoPosition; }
			set { _annoPosition = value; }
		}
		private double _majTickHeight;
		public double MajorTickHeight
		{
			get { return _majTickHeight; }
			set { _majTickHeight = value; }
		}
		private double _minTickHeight;
		public double MinorTickHeight
		{
			get { return _minTickHeight; }
			set { _minTickHeight = value; }
		}
		private double _majTickThickness;
		public double MajorTickThickness
		{
			get { return _majTickThickness; }
			set { _majTickThickness = value; }
		}
		private double _minTickThickness;
		public double MinorTickThickness
		{
			get { return _minTickThickness; }
			set { _minTickThickness = value; }
		}
		private double _majGridThickness;
		public double MajorGridStrokeThickness
		{
			get { return _majGridThickness; }
			set { _majGridThickness = value; }
		}
		private AxisPositionTypes _axisPos;
		public AxisPositionTypes AxisPosition
		{
			get { return _axisPos; }
			set { _axisPos = value; }
		}
		private bool _autoMin;
		public bool AutoMin
		{
			get { return _autoMin; }
			set { _autoMin = value; }
		}
		private bool _autoMax;
		public bool AutoMax
		{
			get { return _autoMax; }
			set { _autoMax = value; }
		}
		private double _max;
		public double Max
		{
			get { return _max; }
			set { _max = value; }
		}
		private double _min;
		public double Min
		{
			get { return _min; }
			set { _min = value; }
		}
		private bool _visible;
		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}
		/// <summary>
		/// Defaults: not a time axis, empty annotation format, angle 0, automatic annotation
		/// position, major ticks 3 high and minor ticks 2 high, both 1 thick, grid stroke thickness
		/// 0, near placement, AutoMin and AutoMax on with Min and Max both 0, and visible.
		/// </summary>
		public GraphAxis(string name, AxisTypes axisType)
		{
			_isTime = false;
			_axisName = name;
			_axisType = axisType;
			_annoFormat = "";
			_annoAngle = 0;
			_annoPosition = AnnoPositionTypes.AnnoPosAuto;
			_majTickHeight = 3.0;
			_minTickHeight = 2.0;
			_majTickThickness = 1.0;
			_minTickThickness = 1.0;
			_majGridThickness = 0.0;
			_axisPos = AxisPositionTypes.AxisPosNear;
			_autoMax = true;
			_autoMin = true;
			_max = 0;
			_min = 0;
			_visible = true;
		}
		/// <summary>
		/// Copies every field, including Name and AxisType, so the target ends up equal to source
		/// while staying a separate object; later changes to one do not reach the other. A null
		/// source throws NullReferenceException on the first read.
		/// </summary>
		public void Assign(GraphAxis source)
		{
			_isTime = source.IsTime;
			_axisName = source.Name;
			_axisType = source.AxisType;
			_annoFormat = source.AnnoFormat;
			_annoAngle = source.AnnoAngle;
			_annoPosition = source.AnnoPosition;
			_majTickHeight = source.MajorTickHeight;
			_minTickHeight = source.MinorTickHeight;
			_majTickThickness = source.MajorTickThickness;
			_minTickThickness = source.MinorTickThickness;
			_majGridThickness = source.MajorGridStrokeThickness;
			_axisPos = source.AxisPosition;
			_autoMax = source.AutoMax;
			_autoMin = source.AutoMin;
			_max = source.Max;
			_min = source.Min;
			_visible = source.Visible;
		}
	}
}
