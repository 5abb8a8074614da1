// Stand-in for Borland.Delphi.Units.System: other names its callers use for members the stand-in holds.
namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>Another name of LoadResString.</summary>
        public static string GetString(global::System.Type UnitType, string Ident)
        {
            return LoadResString(UnitType, Ident);
        }

        /// <summary>The class reference of a type (as its handle names it).</summary>
        public static __na21253d601aa31a4612b438b __nd4cd7ea24a2e75b168225417(global::System.RuntimeTypeHandle Handle)
        {
            return new __na21253d601aa31a4612b438b(Handle);
        }

        /// <summary>Another name of __na72c6c8fc57917a5275fac75 (a unit's finalization, run when the program ends).</summary>
        public static void AddExitProc(_FinalizeHandler Handler) { __na72c6c8fc57917a5275fac75(Handler); }

        public static void _AddFinalization(_FinalizeHandler Handler)
        {
            __na72c6c8fc57917a5275fac75(Handler);
        }
    }
}
