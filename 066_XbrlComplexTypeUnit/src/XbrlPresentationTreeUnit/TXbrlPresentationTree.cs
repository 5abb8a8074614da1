using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using RowUnit;

namespace XbrlPresentationTreeUnit
    {
    [Borland.Delphi.TUnitName ("XbrlPresentationTreeUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlPresentationTree : RowUnit.TRowManager
        {
        }
    }
