// Stand-in for Borland.Delphi's SystemObj: the System unit's ExceptObject as the units name it there.
namespace Borland.Delphi.Units
{
    public static class SystemObj
    {
        public static object ExceptObject
        {
            get { return System.ExceptObject; }
            set { System.ExceptObject = value; }
        }
    }
}
