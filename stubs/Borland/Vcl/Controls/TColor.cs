// Stand-in for Borland.Vcl's TColor: BGR values, with the system colours as the VCL's high-bit indexes.
namespace Borland.Vcl
{
    public enum TColor
    {
        clBlack = 0x000000,
        clRed = 0x0000FF,
        clBlue = 0xFF0000,
        clWhite = 0xFFFFFF,
        clBtnFace = unchecked((int)0xFF00000F)
    }
}
