/*
 * Pairs TiXbrlMetadata with a nested metadata object: its one shared static Instance stores
 * TiXbrlMetadata's runtime type handle in the field it inherits.
 */
namespace XbrlInstanceUnit
{
    public partial class TiXbrlMetadata
    {
        /// <summary>
        /// Class reference of TiXbrlMetadata.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTiXbrlMetadata : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly MetaTiXbrlMetadata Instance = new MetaTiXbrlMetadata();

            public MetaTiXbrlMetadata()
            {
                // The handle is that of the outer type, not of this nested class.
                this.FInstanceTypeHandle = typeof(TiXbrlMetadata).TypeHandle;
            }
        }
    }
}
