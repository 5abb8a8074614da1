using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using XbrlPackageTypes;
using XbrlTaxonomyUnit;

namespace XbrlUnitUnit
    {
    //-----------------------------------------------------------------------------------
    //
    //  TXbrlUnitList
    //
    [Borland.Delphi.TUnitName ("XbrlUnitUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlUnitList : IDisposable
        {
        }

    [Borland.Delphi.TUnitName ("XbrlUnitUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlUnit : IDisposable
        {
        }
    }
