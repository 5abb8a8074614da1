/*
 * Connects the base graph module to a pluggable renderer: a static IGraphFactory supplies an
 * IGraphComponent, and each output method first hands the current GraphDataCarrier to that
 * component and then asks it for a canvas, image, PNG file or dialog. NewGraphInstance must be
 * assigned and Init called before any output method, otherwise graph is null.
 */
using System.Drawing;
using GraphModuleBaseUnit;
using GraphUtilityTypesUnit;

namespace GraphDotNetImplementationAssembly
{
	public class GraphModule : TGraphModuleBase
	{
		/// <summary>
		/// Shared by every GraphModule instance; Init reads it, so it must be set first.
		/// </summary>
		public static IGraphFactory NewGraphInstance;
		private IGraphComponent graph;

		public GraphModule():base()
		{
			DataCarrier = new GraphDataCarrier();
			GetDataCarrier().ColorSet = TColorSet.PELTAVEL_GRAPH_SET;
		}
		public TColorSet ColorSet
		{
			get { return GetDataCarrier().ColorSet; }
			set { GetDataCarrier().ColorSet = value;}
		}
//----------------------------------
		public void Init()
		{
			graph = NewGraphInstance.NewGraphInstance();
		}
//---------------------------------------
		public override object GetGraphFrame(object aOwner)
		{
			// Data is pushed on every call, so changes made to the carrier since the last output
			// are picked up.
			graph.SetData(GetDataCarrier());
			return graph.GetChartAsCanvas();
		}
		public override object GetGraphImage(Color aColorOfBackground, double aScale)
		{
			graph.SetData(GetDataCarrier());
			return graph.GetChartAsImageObject();
		}
		public override bool GetGraphAsFile(string aFileName)
		{
			graph.SetData(GetDataCarrier());
			return graph.GetChartAsFile(aFileName, GraphFileFormat.Png);
		}
		public override void ShowGraphAsDlg()
		{
			graph.SetData(GetDataCarrier());
			graph.ShowGraphAsDlg();
		}
//---------------------------------------
		public void AddDataSerie(string description, string unitStr, double[] serie)
		{
            DataCarrier.SetDataSerie(description, unitStr, serie, GraphStyle);
		}
//---------------------------------------
		public GraphDataCarrier GetDataCarrier()
		{
			// The cast assumes DataCarrier still holds a GraphDataCarrier, as the constructor and
			// SetDataCarrier set it.
			return (GraphDataCarrier)DataCarrier;
		}
//---------------------------------------
		public void SetDataCarrier(GraphDataCarrier dataCarrier, bool aFreeOldCarrier = false)
		{
			DataCarrier = null;
			DataCarrier = dataCarrier;
		}
//---------------------------------------
		public void AddTrend(string description, double[] xValues, double[] yValues, int order, GraphTrendTypes trendType)
		{
			GetDataCarrier().AddTrend(description, xValues, yValues, order, trendType);
		}
	}
}
