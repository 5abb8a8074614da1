using Borland.Delphi;

namespace MvCyveviaAddressFactoryUnit
{
    public partial class TMvCyveviaAddressPlugin
    {
        /// <summary>Class reference of TMvCyveviaAddressPlugin (its class methods take it).</summary>
        public class MetaClass : TClass
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() { FInstanceTypeHandle = typeof(TMvCyveviaAddressPlugin).TypeHandle; }
        }
    }
}
