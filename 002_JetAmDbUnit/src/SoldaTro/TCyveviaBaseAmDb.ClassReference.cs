using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace SoldaTro
{
    // The class reference that TCyveviaBaseAmDb's class methods take as Self.
    public abstract partial class TCyveviaBaseAmDb
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class el : __na21253d601aa31a4612b438b
        {
            public static readonly el Instance = new el();

            public el() : base(typeof(TCyveviaBaseAmDb).TypeHandle) { }
        }
    }
}
