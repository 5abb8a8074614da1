using Borland.Delphi;
using Borland.Vcl;
using StorageUnit;
using CustomDataRows;
using DataProviderInterfaceUnit;
using GlobalTypes;
namespace TemplateConsolidatedRows
{
	/// <summary>
	/// Represents a ConsolidatedRowManager that has been restored from an external source.
	/// <br/> The .GetRMKind is taken from <see cref="ConsolidatedRows.TConsolidatedRowManager"/>.
	/// </summary>
	[TUnitName("TemplateConsolidatedRows")]
	public class TTemplateConsolidatedRowManager : CustomTemplateRows.TCustomTemplateDataRowManager
	{
	} ;
	/// <summary>
	/// Represents a ConsolidatedRow that has been restored from an external source.
	/// </summary>
	[TUnitName("TemplateConsolidatedRows")]
	public class TTemplateConsolidatedRow : CustomTemplateRows.TCustomTemplateDataRow
	{
	} ;
}
