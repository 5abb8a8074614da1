using System;
using System.Runtime.InteropServices;
using XbrlLocatorUnit;
using XbrlLinkbaseItemUnit;
using Borland.Delphi;
using Borland.Vcl;

namespace XbrlLabelUnit
    {
    //-----------------------------------------------------------------------------------
    //
    //  TXbrlLabel
    //
    [Borland.Delphi.TUnitName ("XbrlLabelUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlLabel : TXbrlLinkbaseItem
        {
        }
    }
