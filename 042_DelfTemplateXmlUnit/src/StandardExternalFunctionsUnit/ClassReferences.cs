/*
 * Class references for TGotoPageExternalFunction and TDelfStandardExternalFunctions, each nested
 * in its type and both named TMetaClass. Each one hands its type's handle to the base constructor
 * and keeps one shared Instance.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace StandardExternalFunctionsUnit
{
    public partial class TGotoPageExternalFunction
    {
        /// <summary>Class reference of TGotoPageExternalFunction (its class methods take it).</summary>
        [ComVisible(false), CLSCompliant(false)]
        public class TMetaClass : __na21253d601aa31a4612b438b
        {
            public static readonly TMetaClass Instance = new TMetaClass();

            public TMetaClass() : base(typeof(TGotoPageExternalFunction).TypeHandle) { }
        }
    }

    public partial class TDelfStandardExternalFunctions
    {
        /// <summary>Class reference of TDelfStandardExternalFunctions.</summary>
        [ComVisible(false), CLSCompliant(false)]
        public class TMetaClass : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// This class shares the name TMetaClass with the one in TGotoPageExternalFunction, so
            /// code outside must qualify it by its enclosing class.
            /// </summary>
            public static readonly TMetaClass Instance = new TMetaClass();

            public TMetaClass() : base(typeof(TDelfStandardExternalFunctions).TypeHandle) { }
        }
    }
}
