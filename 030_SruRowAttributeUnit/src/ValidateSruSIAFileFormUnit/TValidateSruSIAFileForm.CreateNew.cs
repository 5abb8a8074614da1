using System.ComponentModel;
using Borland.Vcl;

namespace ValidateSruSIAFileFormUnit
{
    public partial class TValidateSruSIAFileForm
    {
        /// <summary>
        /// CreateNew: the form without its view, as its class reference makes it.
        /// </summary>
        public TValidateSruSIAFileForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 aCreateNewMarker) : base(AOwner, Dummy, aCreateNewMarker)
        {
        }
    }
}
