using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using XbrlRoleTypeUnit;
using XbrlLinkbaseUnit;
using XbrlRoleRefUnit;
using XbrlArcRoleRefUnit;
using XbrlElementUnit;
using XbrlComplexTypeUnit;
using XbrlPackageTypes;
using XbrlTaxonomyUnit;

namespace XbrlSchemaUnit
    {
    [Borland.Delphi.TUnitName ("XbrlSchemaUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlSchemaList : IDisposable
        {
        }

    [Borland.Delphi.TUnitName ("XbrlSchemaUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlSchema : TXbrlBaseObject, XbrlPackageTypes.IXbrlSchema, IDisposable
        {
        }

    /// <summary>
    /// Internal search helper, visible only inside this assembly. It implements IDisposable, so
    /// dispose of each instance after the search.
    /// </summary>
    internal partial class TFindElement : IDisposable
        {
        }

    /// <summary>
    /// Internal and disposable, like TFindElement, so the same disposal rule applies after each
    /// lookup.
    /// </summary>
    internal partial class TFindLabel : IDisposable
        {
        }
    
    /// <summary>
    /// Internal and disposable, like the other find helpers, so dispose of it after use.
    /// </summary>
    internal partial class TFindRoleType : IDisposable
        {
        }
    }
