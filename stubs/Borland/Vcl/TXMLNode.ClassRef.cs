// Stand-in for Borland.Vcl.XMLDoc's class reference of TXMLNode (the type bound node classes are registered with).
using System;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
    public partial class TXMLNode
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __n17bedd6b75175d1b5022f6ee : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            /// <summary>The class reference of TXMLNode itself.</summary>
            public static readonly __n17bedd6b75175d1b5022f6ee __nb235c1e93c71e7796b98d39c = new __n17bedd6b75175d1b5022f6ee(typeof(TXMLNode).TypeHandle);

            public __n17bedd6b75175d1b5022f6ee() { }

            public __n17bedd6b75175d1b5022f6ee(RuntimeTypeHandle Handle) : base(Handle) { }
        }
    }
}
