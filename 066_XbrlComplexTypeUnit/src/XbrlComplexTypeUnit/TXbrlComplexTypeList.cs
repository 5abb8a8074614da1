using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Windows;
using Borland.Vcl;
using XbrlConstants;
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
