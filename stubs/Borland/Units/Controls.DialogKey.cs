// Stand-in for Borland.Vcl.Units.Controls' component message CM_DIALOGKEY (CM_BASE + 5).
namespace Borland.Vcl.Units
{
    public sealed partial class Controls
    {
        public const int CM_DIALOGKEY = 0xB000 + 5;
    }
}
