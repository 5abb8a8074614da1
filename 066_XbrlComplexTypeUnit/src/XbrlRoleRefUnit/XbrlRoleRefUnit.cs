using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using XbrlTaxonomyUnit;
using XbrlPackageTypes;

namespace XbrlRoleRefUnit
    {
    //-----------------------------------------------------------------------------------
    //
    //  List of Role/Arc Role References
    //
    [Borland.Delphi.TUnitName ("XbrlRoleRefUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlRoleRefList : IDisposable
        {
        }

    [Borland.Delphi.TUnitName ("XbrlRoleRefUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlRoleRef : TXbrlBaseObject, XbrlPackageTypes.IXbrlRoleRef
        {
        }
    }
