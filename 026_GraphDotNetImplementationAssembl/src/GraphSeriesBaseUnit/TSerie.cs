using System.Drawing;
using GraphUtilityTypesUnit;

namespace GraphSeriesBaseUnit
{
	/// <summary>
	/// One data series of a graph: its values, caption, unit, style and colour.
	/// </summary>
	public class TSerie
	{
		private double[] FData;

		public string Description { get; set; }
		public string AxisUnit { get; set; }
		public TGraphStyle GraphStyle { get; set; }
		public Color Color { get; set; }
		public Color ChartColor { get; set; }
		public bool ShowInLegend { get; set; }

		public TSerie(string description, string axisUnit, double[] data, TGraphStyle graphStyle, Color color)
		{
			Description = description;
			AxisUnit = axisUnit;
			FData = data;
			GraphStyle = graphStyle;
			Color = color;
			ChartColor = color;
			ShowInLegend = true;
		}

		public int GetNoOfData()
		{
			return FData == null ? 0 : FData.Length;
		}

		public double[] GetData()
		{
			return FData ?? new double[0];
		}

		public void SetData(double[] data)
		{
			FData = data;
		}

		/// <summary>
		/// A new series of the same class holding a copy of this one.
		/// </summary>
		public TSerie GetCopy()
		{
			TSerie result = (TSerie)MemberwiseClone();
			result.Assign(this);
			return result;
		}

		protected virtual void Assign(TSerie SourceSerie)
		{
			Description = SourceSerie.Description;
			AxisUnit = SourceSerie.AxisUnit;
			GraphStyle = SourceSerie.GraphStyle;
			Color = SourceSerie.Color;
			ChartColor = SourceSerie.ChartColor;
			ShowInLegend = SourceSerie.ShowInLegend;
			FData = SourceSerie.FData == null ? null : (double[])SourceSerie.FData.Clone();
		}
	}
}
