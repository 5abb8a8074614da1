using System;
using Borland.Delphi;
using Borland.Vcl;
namespace FieldNoteUnit
{
	/// <summary>
	/// Abstract, so every note is a subclass; owners must dispose instances through IDisposable.
	/// </summary>
	[TUnitNameAttribute("FieldNoteUnit")]
	public abstract partial class TFieldNote : IFieldNote, System.IDisposable
	{
	}
}
