using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using XbrlTaxonomyUnit;
using XbrlPackageTypes;
using XbrlElementUnit;

namespace XbrlComplexTypeUnit
    {
    //-----------------------------------------------------------------------------------
    //
    //  List of ComplexTypes
    //
    [Borland.Delphi.TUnitName ("XbrlComplexTypeUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlComplexTypeList : IDisposable
        {
        }
    }
