/*
 * Gives THostForm two constructors that only pass their arguments on to the base form constructor.
 */
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace HostFormUnit
{
    public partial class THostForm
    {
        public THostForm(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Tagged with the CreateNew identifier.
        /// </summary>
        [TIdentifier("CreateNew")]
        public THostForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 PrintScale) : base(AOwner, Dummy, PrintScale)
        {
        }
    }
}
