using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;

namespace XbrlLinkbaseItemUnit
    {
    //-----------------------------------------------------------------------------------
    //
    //  List of Linkbase Items
    //
    [Borland.Delphi.TUnitName ("XbrlLinkbaseItemUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlLinkbaseItemList : IDisposable
        {
        }
    }
