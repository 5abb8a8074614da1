/*
 * Declares three empty classes, TReadArrFile, TWriteArrFile and TFileObj, in the Arrfile unit.
 */
using Borland.Delphi;
using Borland.Vcl;

namespace Arrfile
{
	[TUnitName("Arrfile")]
	public class TReadArrFile
	{
	}

	[TUnitName("Arrfile")]
	public class TWriteArrFile
	{
	}

	internal class TFileObj
	{
	}
}
