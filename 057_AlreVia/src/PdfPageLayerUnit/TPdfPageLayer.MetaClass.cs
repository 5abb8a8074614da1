using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace PdfPageLayerUnit
{
    public partial class TPdfPageLayer
    {
        /// <summary>The class reference of TPdfPageLayer (the factory makes and handles this class only).</summary>
        [ComVisible(false), CLSCompliant(false)]
        public new class MetaClass : PageLayerUnit.TPageLayer.MetaClass
        {
            public static readonly new MetaClass Instance = new MetaClass();

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TPdfPageLayer).TypeHandle;
                FClassParent = PageLayerUnit.TPageLayer.MetaClass.Instance;
            }
        }
    }
}
