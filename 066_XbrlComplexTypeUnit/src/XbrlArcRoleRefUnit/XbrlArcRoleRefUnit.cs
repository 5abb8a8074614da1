using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using XbrlTaxonomyUnit;
using XbrlPackageTypes;

namespace XbrlArcRoleRefUnit
    {
    //-----------------------------------------------------------------------------------
    //
    //  List of Role/Arc Role References
    //
    [Borland.Delphi.TUnitName ("XbrlArcRoleRefUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlArcRoleRefList : IDisposable
        {
        }

    [Borland.Delphi.TUnitName ("XbrlArcRoleRefUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlArcRoleRef : TXbrlBaseObject, XbrlPackageTypes.IXbrlArcRoleRef
        {
    }
    }
