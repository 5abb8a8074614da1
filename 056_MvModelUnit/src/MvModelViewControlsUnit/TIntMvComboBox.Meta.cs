using Borland.Delphi;

namespace MvModelViewControlsUnit
{
    public partial class TIntMvComboBox
    {
        /// <summary>Class reference of TIntMvComboBox (its class methods take it).</summary>
        public class MetaClass : TClass
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() { FInstanceTypeHandle = typeof(TIntMvComboBox).TypeHandle; }
        }
    }
}
