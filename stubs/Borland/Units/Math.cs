// Stand-in for Borland.Vcl.Units.Math: the Delphi Math routines the units call.
namespace Borland.Vcl.Units
{
    public sealed class Math
    {
        public static double Max(double A, double B) { return A > B ? A : B; }
        public static int Max(int A, int B) { return A > B ? A : B; }
        public static int Min(int A, int B) { return A < B ? A : B; }
        public static int IfThen(bool AValue, int ATrue, int AFalse) { return AValue ? ATrue : AFalse; }
        public static bool InRange(int AValue, int AMin, int AMax) { return AValue >= AMin && AValue <= AMax; }

        /// <summary>-1, 0 or 1 as A is less than, equal to or greater than B.</summary>
        public static int CompareValue(int A, int B) { return A < B ? -1 : A > B ? 1 : 0; }

        /// <summary>Base raised to the whole power Exponent (a negative exponent gives 1 / Base^-Exponent).</summary>
        public static double IntPower(double Base, int Exponent) { return global::System.Math.Pow(Base, Exponent); }
    }
}
