// Stand-in for Borland.Vcl's TFloatFormat (SysUtils): the formats FloatToStrF writes a number in.
namespace Borland.Vcl
{
    public enum TFloatFormat { ffGeneral, ffExponent, ffFixed, ffNumber, ffCurrency }
}
