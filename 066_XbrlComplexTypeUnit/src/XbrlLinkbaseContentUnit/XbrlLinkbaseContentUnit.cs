using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using XbrlLinkbaseItemUnit;
using XbrlTaxonomyUnit;
using XbrlLocatorUnit;
using XbrlReferenceUnit;
using XbrlLabelUnit;
using XbrlMiscLinkItemUnit;
using XbrlPackageTypes;

namespace XbrlLinkbaseContentUnit
    {
    //-----------------------------------------------------------------------------------
    //
    //  List of Linkbase Content
    //
    [Borland.Delphi.TUnitName ("XbrlLinkbaseContentUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlLinkbaseContentList : IDisposable
        {
        }
    //-----------------------------------------------------------------------------------
    //
    //  XbrlLinkbaseContent Implementation
    //
    [Borland.Delphi.TUnitName ("XbrlLinkbaseContentUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlLinkbaseContent : TXbrlBaseObject, XbrlPackageTypes.IXbrlLinkbaseContent, IDisposable
        {
        }
    }
