using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using XbrlTaxonomyUnit;
using XbrlPackageTypes;


namespace XbrlRoleTypeUnit
    {
    //-----------------------------------------------------------------------------------
    //
    //  List of Role Types
    //
    [Borland.Delphi.TUnitName ("XbrlRoleTypeUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlRoleTypeList : IDisposable
        {
        }

    //-----------------------------------------------------------------------------------
    //
    //  XbrlRoleType Implementation
    //
    [Borland.Delphi.TUnitName ("XbrlRoleTypeUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlRoleType : TXbrlBaseObject, XbrlPackageTypes.IXbrlRoleType
        {
        }
    }
