// Stand-in for Borland.Delphi.Units.System: ExceptObject, the exception being handled, under its plain name.
namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        public static object ExceptObject
        {
            get { return __n27183e02080b4dd4d85181a9; }
            set { __n27183e02080b4dd4d85181a9 = value; }
        }
    }
}
