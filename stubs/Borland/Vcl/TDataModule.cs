// Stand-in for Borland.Vcl's TDataModule (Forms unit): a component that holds non-visual components, owned by AOwner.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TDataModule : Component
    {
        public TDataModule() : this(null)
        {
        }

        public TDataModule(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }
    }
}
