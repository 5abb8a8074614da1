using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using XbrlTaxonomyUnit;
using XbrlLinkbaseContentUnit;
using XbrlPackageTypes;

namespace XbrlLinkbaseUnit
    {
    //-----------------------------------------------------------------------------------
    //
    //  List of Linkbase
    //
    [Borland.Delphi.TUnitName ("XbrlLinkbaseUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlLinkbaseList : IDisposable
        {
        }
    
    //-----------------------------------------------------------------------------------
    //
    //  XbrlLinkbase Implementation
    //
    [Borland.Delphi.TUnitName ("XbrlLinkbaseUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlLinkbase : TXbrlBaseObject, XbrlPackageTypes.IXbrlLinkBase, IDisposable
        {
        }
    }
