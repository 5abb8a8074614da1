using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace CYVEVIACryptUnit
{
	/// <summary>
	/// Text scrambling for the program's data files.
	/// </summary>
	[TUnitName("CYVEVIACryptUnit")]
	public class TCrypt
	{
		/// <summary>
		/// Scrambles with Key; scrambling the result again with the same key gives the source back.
		/// Printable ASCII (32..126) maps onto printable ASCII, each character mirrored around the
		/// key character at its position; other bytes pass unchanged, so the text stays valid in
		/// any code page.
		/// </summary>
		[TMethod(4u)]
		public static AnsiString ScrambleCrypt(TCrypt.TCryptClass Self, [In] AnsiString Source, [In] AnsiString Key)
		{
			byte[] S = Source.Data ?? new byte[0];
			byte[] K = Key.Data ?? new byte[0];
			byte[] R = new byte[S.Length];
			for (int I = 0; I < S.Length; I++)
			{
				int C = S[I];
				if (K.Length == 0 || C < 32 || C > 126)
				{
					R[I] = (byte)C;
					continue;
				}
				int Shift = K[I % K.Length] % 95;
				R[I] = (byte)(32 + (((Shift - (C - 32)) % 95) + 95) % 95);
			}
			AnsiString Result;
			Result.Data = R;
			return Result;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TCryptClass : TClass
		{
			public static readonly TCrypt.TCryptClass Instance = new TCrypt.TCryptClass();

			public TCryptClass()
			{
				FInstanceTypeHandle = typeof(TCrypt).TypeHandle;
			}
		}
	}
}
