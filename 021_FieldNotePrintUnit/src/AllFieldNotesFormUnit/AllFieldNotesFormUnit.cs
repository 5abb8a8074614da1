/*
 * Declares a form class derived from TForm and a separate pair class, neither with members of its
 * own.
 */
using CyveviaSystemUnit;
using FieldNoteListUnit;
using FindingAidMakerManagerUnit;
using FindingAidDocUnitAlt;
using FieldNoteUnit;
using FormMangerUnit;
using FindingAidLevelUnit;
using Borland.Delphi;
using Borland.Vcl;
namespace AllFieldNotesFormUnit
{
	[TUnitNameAttribute("AllFieldNotesFormUnit")]
	public class TAllFieldNotesForm : TForm
	{
	}

	/// <summary>
	/// Without an access modifier, this class is internal to its assembly.
	/// </summary>
	class TFieldNotePair
	{
	}
}
