// Stand-in for Borland.Vcl.Units.SysUtils' file open modes (the mode word TFileStream takes).
namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public const ushort fmOpenRead = Borland.Vcl.TFileStream.fmOpenRead;
        public const ushort fmShareDenyWrite = 0x0020;
    }
}
