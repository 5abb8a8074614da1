using System;
using System.Runtime.InteropServices;
using XbrlLocatorUnit;
using XbrlLabelUnit;
using XbrlLinkbaseItemUnit;
using Borland.Delphi;
using Borland.Vcl;

namespace XbrlReferenceUnit
    {
    //-----------------------------------------------------------------------------------
    //
    //  TXbrlReference
    //
    [Borland.Delphi.TUnitName ("XbrlReferenceUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlReference : TXbrlLinkbaseItem
        {
        }
    }
