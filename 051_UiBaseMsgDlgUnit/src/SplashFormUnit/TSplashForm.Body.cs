using System.ComponentModel;
using Borland.Vcl;

namespace SplashFormUnit
{
    /// <summary>The program's splash form (its view is not in the tree); the constructors its class reference calls.</summary>
    public partial class TSplashForm
    {
        public TSplashForm(Component AOwner) : base(AOwner)
        {
        }

        public TSplashForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 Dummy2) : base(AOwner, Dummy, Dummy2)
        {
        }

        public partial class MetaTSplashForm
        {
            public static new MetaTSplashForm Instance;
        }
    }
}
