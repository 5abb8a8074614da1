// Stand-in for Borland.Vcl's TPrinterOrientation (Printers unit).
namespace Borland.Vcl
{
    public enum TPrinterOrientation
    {
        poPortrait,
        poLandscape
    }
}
