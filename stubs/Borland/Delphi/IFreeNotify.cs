// Stand-in for Borland.Delphi's IFreeNotify: an object told just before it is freed (BeforeFree).
namespace Borland.Delphi
{
    public interface IFreeNotify
    {
        void BeforeFree();
    }
}
