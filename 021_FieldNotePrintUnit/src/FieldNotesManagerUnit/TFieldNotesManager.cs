/*
 * Declares a manager class with no members, tagged with its unit name.
 */
using CyveviaSystemUnit;
using FieldNoteListUnit;
using AllFieldNotesFormUnit;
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
using Borland.Delphi.System;
using Borland.Delphi.Classes;
namespace FieldNotesManagerUnit
{
	/// <summary>
	/// No constructor is declared, so C# supplies a public parameterless default constructor, and
	/// the class derives directly from object.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("FieldNotesManagerUnit")]
	public class TFieldNotesManager
	{
	}
}
