// Stand-in for Borland.Vcl's TCustomForm.TCreateMode: the mode argument of a form's CreateNew constructor (a form without a view).
using System.ComponentModel;

namespace Borland.Vcl
{
    public partial class TCustomForm
    {
        public enum TCreateMode { cmNormal }

        /// <summary>CreateNew with the create mode: a form without a view.</summary>
        public TCustomForm(Component AOwner, int Dummy, TCreateMode CreateMode) : this(AOwner, Dummy, __n0be0df517a220723ab663310.None)
        {
        }
    }
}
