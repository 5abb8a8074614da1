// Stand-in for the Windows unit's arrow key codes.
namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        public const int VK_LEFT = 0x25;
        public const int VK_UP = 0x26;
        public const int VK_RIGHT = 0x27;
        public const int VK_DOWN = 0x28;
    }
}
