using System.Drawing;
using GraphDataCarrierBaseUnit;
using GraphUtilityTypesUnit;

namespace GraphModuleBaseUnit
{
	/// <summary>
	/// A graph module holds the data carrier of one graph and renders it; the graph's settings
	/// set on the module are those of its carrier.
	/// </summary>
	public abstract class TGraphModuleBase
	{
		public TDataCarrierForGraph DataCarrier { get; set; }

		/// <summary>
		/// Delphi's TObject.Free, which the audit units call on a module when done with it.
		/// </summary>
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}

		public TGraphStyle GraphStyle
		{
			get { return DataCarrier.GraphStyle; }
			set { DataCarrier.GraphStyle = value; }
		}

		public string GraphTitle
		{
			get { return DataCarrier.GraphTitle; }
			set { DataCarrier.GraphTitle = value; }
		}

		public bool ShowLegend
		{
			get { return DataCarrier.ShowLegend; }
			set { DataCarrier.ShowLegend = value; }
		}

		public int GraphWidth
		{
			get { return DataCarrier.GraphWidth; }
			set { DataCarrier.GraphWidth = value; }
		}

		public int GraphHeight
		{
			get { return DataCarrier.GraphHeight; }
			set { DataCarrier.GraphHeight = value; }
		}

		public abstract object GetGraphFrame(object aOwner);
		public abstract object GetGraphImage(Color aColorOfBackground, double aScale);
		public abstract bool GetGraphAsFile(string aFileName);
		public abstract void ShowGraphAsDlg();
	}
}
