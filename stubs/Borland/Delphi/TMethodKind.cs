// Stand-in for Borland.Delphi's TMethodKind: the method kinds a [TMethod] attribute names (a static class method is kind 4, as MethodKind.ClassProcedure).
namespace Borland.Delphi
{
    public static class TMethodKind
    {
        public const uint Static = MethodKind.ClassProcedure;
    }
}
