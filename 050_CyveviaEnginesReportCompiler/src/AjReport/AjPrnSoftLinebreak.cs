namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	/// <Summary> Just a place holder, for soft linebreaks in the prnfile.
	/// The only reason for this is to make the typ compare easier</Summary>
	public class AjPrnSoftLinebreak
	{
	}
}
