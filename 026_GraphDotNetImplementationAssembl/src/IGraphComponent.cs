/*
 * Declares file formats, legend orientations and the renderer contract: accept a data carrier,
 * then return it as canvas, image or file, or show a dialog.
 */
namespace GraphDotNetImplementationAssembly
{
	public enum GraphFileFormat { Bmp, Png }
	public enum LegendOrientationTypes { LegendOrientationVertical, LegendOrientationHorizontal }

	public interface IGraphComponent
	{
		void SetData( GraphDataCarrier dataCarrier );
		bool GetChartAsFile( string fileName, GraphFileFormat fileFormat );
		object GetChartAsCanvas();
		object GetChartAsImageObject();
		void ShowGraphAsDlg();
	}
}
