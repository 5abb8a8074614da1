/*
 * Holds the four IDs that ReadHeader accepts. They come in a new and an old form, each with a
 * plain and a compressed variant, and each is a String6 built from a length-prefixed byte array.
 */
using Borland.Delphi;
using Borland.Vcl;
using PKWareExtractUnit;

namespace PKWareExtractUnit.Units
{
	public sealed class PKWareExtractUnit
	{
		internal static readonly String6 NewPosId = new byte[] { 6, 91, 200, 200, 200, 200, 93 };
		internal static readonly String6 NewCompressPosId = new byte[] { 6, 91, 201, 201, 201, 201, 93 };

		internal static readonly String6 OldPosId = new byte[] { 6, 91, 225, 225, 225, 225, 93 };
		internal static readonly String6 OldCompressPosId = new byte[] { 6, 91, 226, 226, 226, 226, 93 };
	}
}
