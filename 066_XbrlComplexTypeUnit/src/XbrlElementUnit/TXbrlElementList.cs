using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using XbrlTaxonomyUnit;
using XbrlPackageTypes;

namespace XbrlElementUnit
    {
    //*********************************************************************************
    //
    //  List of Taxonomy Elements
    //
    [Borland.Delphi.TUnitName ("XbrlElementUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlElementList : IDisposable
        {
        }
    }
