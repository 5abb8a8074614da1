using Borland.Delphi;

namespace MvComponentDateFormatHandlerUnit
{
    public partial class TMvComponentDateFormatHandler
    {
        /// <summary>Class reference of TMvComponentDateFormatHandler (its class methods take it).</summary>
        public class MetaClass : TClass
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() { FInstanceTypeHandle = typeof(TMvComponentDateFormatHandler).TypeHandle; }
        }
    }
}
