using System;
using System.Runtime.InteropServices;
using XbrlLocatorUnit;
using XbrlLabelUnit;
using XbrlLinkbaseItemUnit;
using Borland.Delphi;
using Borland.Vcl;

namespace XbrlMiscLinkItemUnit
    {
    //-----------------------------------------------------------------------------------
    //
    //  TXbrlMiscLinkItem   
    //
    [Borland.Delphi.TUnitName ("XbrlMiscLinkItemUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlMiscLinkItem : TXbrlLinkbaseItem
        {
        }
    }
