/*
 * Nests a class reference in TRowManagerFieldDataProviderItem that ties the item's runtime type to
 * the shared class-reference base.
 */
namespace UserFieldRowManagerFrameUnit
{
    public partial class TRowManagerFieldDataProviderItem
    {
        /// <summary>The class reference of TRowManagerFieldDataProviderItem.</summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class it : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Hands the base constructor this item's type handle.
            /// </summary>
            public it() : base(typeof(TRowManagerFieldDataProviderItem).TypeHandle) { }
        }
    }
}
