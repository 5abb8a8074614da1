// Stand-in for Borland.Vcl's TFormatSettings (SysUtils): the separators numbers are written with.
namespace Borland.Vcl
{
    public struct TFormatSettings
    {
        public char DecimalSeparator;
        public char ThousandSeparator;
    }
}
