/*
 * Declares a dialog form derived from TForm and a dummy subclass of the abstract TFieldNote.
 * Neither class adds members, so all of their behavior is inherited.
 */
using CyveviaSystemUnit;
using FieldNoteListUnit;
using MetafileReaderUnit;
using FindingAidMakerManagerUnit;
using FindingAidDocUnitAlt;
using CommonConstantsAndUtilities;
using FieldNoteUnit;
using Metafile_40_LaserServerUnit;
using SortedFindingAidDocumentManagerUnit;
using MiscSpMigrationCommonMethodsUnit;
using FormMangerUnit;
using DataModelUnit;
using FindingAidLevelUnit;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Classes;
using Borland.Delphi.System;
namespace FieldNotesDlgUnit
{
	/// <summary>
	/// The attribute tags the dialog with its unit name string.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("FieldNotesDlgUnit")]
	public class TFieldNotesDlg : TForm
	{
	}

	// dummy class used in dialog form
	class TDummyFieldNote : TFieldNote
	{
	}
}
