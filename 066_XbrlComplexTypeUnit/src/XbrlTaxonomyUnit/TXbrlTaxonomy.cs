/*
 * Declares the disposable taxonomy class on the shared base object and taxonomy interface, with
 * two nested classes derived from the iterate-callbacks base.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using XbrlPackageTypes;
using Borland.Vcl;

namespace XbrlTaxonomyUnit
    {
    [Borland.Delphi.TUnitName ("XbrlTaxonomyUnit")]
    [System.CLSCompliant (false)]
    [System.Runtime.InteropServices.ComVisible (false)]
    public partial class TXbrlTaxonomy : TXbrlBaseObject, XbrlPackageTypes.IXbrlTaxonomy, IDisposable
        {
        internal partial class TGetlanguagesCallbacks : TXbrlIterateCallbacks, IDisposable
            {
            }
        /// <summary>
        /// Unlike the sibling callback class above, this one does not implement IDisposable.
        /// </summary>
        internal class TGetLinkbaseKindsCallbacks : TXbrlIterateCallbacks
            {
            }
        }
    }
