using Borland.Delphi;
using Borland.Vcl;
using XbrlConstants;
using XbrlExportElementSettingUnit;
using XbrlValueBaseUnit;
using XbrlPackageTypes;
using XbrlTaxonomyUnit;

namespace XbrlValueDefinitionUnit
    {
    //-----------------------------------------------------------------------------------
    //
    //  TXbrlValueDefinition
    //
    [Borland.Delphi.TUnitName ("XbrlValueDefinitionUnit")]
    public partial class TXbrlValueDefinition : TXbrlValueBase
        {
        }
    }
