// Stand-in for Borland.Delphi.Units.System's ShortString routines (copy in, assign, read out), one-byte characters.
namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>Delphi's string to ShortString copy: Dest becomes S as a length byte and at most MaxLen one-byte characters.</summary>
        public static void __nf957b88e6f47dace8bdf982e(ref byte[] Dest, int MaxLen, string S)
        {
            S = S ?? "";
            int Len = global::System.Math.Min(global::System.Math.Min(S.Length, MaxLen), 255);
            if (Dest == null || Dest.Length < Len + 1)
                Dest = new byte[Len + 1];
            Dest[0] = (byte)Len;
            for (int I = 0; I < Len; I++)
                Dest[I + 1] = (byte)S[I];
        }

        /// <summary>Delphi's ShortString assignment: Target takes Source's length byte and characters.</summary>
        public static void __n09688b0716ad84475c4fbc4d(ref byte[] Target, byte[] Source)
        {
            int Len = Source == null || Source.Length == 0 ? 0 : global::System.Math.Min((int)Source[0], Source.Length - 1);
            if (Target == null || Target.Length < Len + 1)
                Target = new byte[Len + 1];
            Target[0] = (byte)Len;
            for (int I = 1; I <= Len; I++)
                Target[I] = Source[I];
        }

        /// <summary>Delphi's ShortString to string: the characters after the length byte (ReadOf).</summary>
        public static string __n433a4fb8f6cf7cb9320e9275(byte[] Data)
        {
            return ReadOf(Data);
        }
    }
}
