/*
 * Gives TLocalizationSearchForm two constructors that only hand their arguments to the base form
 * constructor and add nothing.
 */
namespace LocalizationSearchFormUnit
{
    using System.ComponentModel;
    using Borland.Delphi;
    using Borland.Vcl;

    public partial class TLocalizationSearchForm
    {
        public TLocalizationSearchForm(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// The overload tagged with the CreateNew identifier.
        /// </summary>
        [TIdentifier("CreateNew")]
        public TLocalizationSearchForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 AName) : base(AOwner, Dummy, AName)
        {
        }
    }
}
