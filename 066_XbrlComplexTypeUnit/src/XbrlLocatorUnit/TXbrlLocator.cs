using System;
using System.Runtime.InteropServices;
using XbrlLabelUnit;
using Borland.Delphi;
using Borland.Vcl;
using XbrlLinkbaseContentUnit;
using XbrlReferenceUnit;

namespace XbrlLocatorUnit
    {
    [Borland.Delphi.TUnitName ("XbrlLocatorUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlLocator : XbrlLinkbaseItemUnit.TXbrlLinkbaseItem
        {
        }
    }
