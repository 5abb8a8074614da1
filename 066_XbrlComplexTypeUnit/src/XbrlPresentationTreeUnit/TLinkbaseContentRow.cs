using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using RowUnit;
using Borland.Vcl;

namespace XbrlPresentationTreeUnit
    {
    //-----------------------------------------------------------------------------------
    //
    //  TLinkbaseContentRow
    //
    [Borland.Delphi.TUnitName ("XbrlPresentationTreeUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TLinkbaseContentRow : TPresentationBaseRow
        {
        }
    }
