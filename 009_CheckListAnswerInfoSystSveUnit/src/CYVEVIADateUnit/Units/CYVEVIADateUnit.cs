/*
 * Running this class's static constructor first runs the static constructors of the Delphi System
 * unit and then of SysUtils.
 */
using System.Runtime.CompilerServices;

namespace CYVEVIADateUnit.Units
{
    public sealed class CYVEVIADateUnit
    {
        static CYVEVIADateUnit()
        {
            // TCyveviaDate's static constructor triggers this one, so SysUtils has started before
            // dates are encoded.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
        }
    }
}
