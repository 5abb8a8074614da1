// Stand-in for Borland.Vcl's TColor: BGR values, with the system colours as the VCL's high-bit indexes.
namespace Borland.Vcl
{
    public enum TColor
    {
        clBlack = 0x000000,
        clMaroon = 0x000080,
        clGreen = 0x008000,
        clNavy = 0x800000,
        clGray = 0x808080,
        clSilver = 0xC0C0C0,
        clRed = 0x0000FF,
        clBlue = 0xFF0000,
        clWhite = 0xFFFFFF,
        clWindow = unchecked((int)0xFF000005),
        clWindowText = unchecked((int)0xFF000008),
        clBtnFace = unchecked((int)0xFF00000F),
        clNone = 0x1FFFFFFF
    }
}
