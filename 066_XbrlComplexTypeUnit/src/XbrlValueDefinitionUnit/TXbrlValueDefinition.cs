using Borland.Delphi;
using Borland.Vcl;
using XbrlExportElementSettingUnit;
using XbrlValueBaseUnit;
using XbrlPackageTypes;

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
