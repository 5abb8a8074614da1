using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace FinancialYearsManagerUnit
{
    // The class reference a storage unit's InsertModelManager takes (003's text import).
    public partial class TFinancialYearsManager
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() : base(typeof(TFinancialYearsManager).TypeHandle) { }
        }
    }
}
