using System;

namespace SieFileSelectionUnit
{
	/// <summary>The programs whose SIE files the file selection recognises by file extension (a set; none is named in the program).</summary>
	[Flags]
	[Borland.Delphi.TUnitName("SieFileSelectionUnit")]
	public enum TSieFileCreationProgramsWhenLookingAtFileExtension : int
	{
	}
}
