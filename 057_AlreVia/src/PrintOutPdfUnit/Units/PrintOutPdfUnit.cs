/*
 * The static constructor runs the class constructors of the System and DelphiUnityUnit units in
 * that order, then calls InitializeUnit, which is empty.
 */
using System.Runtime.CompilerServices;

namespace PrintOutPdfUnit.Units
{
    public sealed class PrintOutPdfUnit
    {
        public static void InitializeUnit()
        {
        }

        static PrintOutPdfUnit()
        {
            var usedUnits = new[]
            {
                typeof(Borland.Delphi.Units.System),
                typeof(DelphiUnityUnit.Units.DelphiUnityUnit)
            };
            foreach (var unit in usedUnits)
            {
                RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
            }
            InitializeUnit();
        }
    }
}
