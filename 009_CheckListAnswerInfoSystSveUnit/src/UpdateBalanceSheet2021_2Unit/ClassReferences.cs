using System;
using System.Runtime.InteropServices;

namespace UpdateBalanceSheet2021_2Unit
{
    public partial class TUpdateBalanceSheet2021_2
    {
        /// <summary>The class reference of TUpdateBalanceSheet2021_2 (the class methods take it as Self).</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class act : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public act() : base(typeof(TUpdateBalanceSheet2021_2).TypeHandle)
            {
            }
        }
    }
}
