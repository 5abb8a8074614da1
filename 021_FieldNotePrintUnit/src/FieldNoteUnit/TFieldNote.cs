using System;
using CyveviaSystemUnit;
using CommonConstantsAndUtilities;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Vcl;
namespace FieldNoteUnit
{
	/// <summary>
	/// Abstract, so every note is a subclass; owners must dispose instances through IDisposable.
	/// </summary>
	[TUnitNameAttribute("FieldNoteUnit")]
	public abstract class TFieldNote : IFieldNote, System.IDisposable
	{
	}
}
