using Borland.Delphi;
using Borland.Vcl;
using Graphics;
using RowUnit;
namespace TemplateConsolidatedVisualRows
{
	/// <summary>
	/// Represents a template visual manager for consolidated rows. 
	/// </summary>
	[TUnitName("TemplateConsolidatedVisualRows")]
	public class TTemplateConsolidatedVisualRowManager : CustomTemplateVisualRows.TCustomTemplateVisualRowManager
	{
	} ;
	/// <summary>
	/// Represents a template visual row for consolidated rows. 
	/// </summary>
	[TUnitName("TemplateConsolidatedVisualRows")]
	public class TTemplateConsolidatedVisualRow : CustomTemplateVisualRows.TCustomTemplateVisualDataRow
	{
	} ;
}
