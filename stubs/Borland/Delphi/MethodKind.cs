// Stand-in for Borland.Delphi's MethodKind: the kinds a [TMethod] attribute marks (a class method is kind 4, as [TMethod(4u)] elsewhere).
namespace Borland.Delphi
{
    public static class MethodKind
    {
        public const uint ClassProcedure = 4;
    }
}
