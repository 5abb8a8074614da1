// Stand-in for Borland.Delphi.Units.System (part): the text file and ShortString routines as the decompiled units name them, and the range error.
namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>AssignFile.</summary>
        public static void __na044272106ae1f054dd32890(ref Text F, string FileName) { AssignFile(ref F, FileName); }

        /// <summary>Rewrite.</summary>
        public static void __n7dd30df0ee08fa2fa5829c2f(Text F) { Rewrite(F); }

        /// <summary>Append.</summary>
        public static void __n35bc455062a619f2579e4bdf(Text F) { Append(F); }

        /// <summary>CloseFile.</summary>
        public static void __nd73bff9837e11f3bfecdee3e(Text F) { CloseFile(F); }

        /// <summary>The I/O check after a file routine ({$I+}); I/O errors raise exceptions here, so there is nothing left to check.</summary>
        public static void __n59b97438b7f5db8dad1b3afd() { }

        /// <summary>ShortString assignment with a maximum length: Dest takes at most MaxLen characters of Source.</summary>
        public static void __n11de0bb93e63e39de11bec31(ref byte[] Dest, byte[] Source, int MaxLen)
        {
            int Len = Source == null || Source.Length == 0 ? 0 : global::System.Math.Min(global::System.Math.Min((int)Source[0], Source.Length - 1), MaxLen);
            if (Dest == null || Dest.Length < Len + 1)
                Dest = new byte[MaxLen + 1];
            Dest[0] = (byte)Len;
            for (int I = 1; I <= Len; I++)
                Dest[I] = Source[I];
        }

        /// <summary>The range check error ({$R+}) that a value out of its type's range raises.</summary>
        public static object __na1153d6ed83f190856326b55()
        {
            return new global::System.OverflowException("Range check error");
        }
    }
}
