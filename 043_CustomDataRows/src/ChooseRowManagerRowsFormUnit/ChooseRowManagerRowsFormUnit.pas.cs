using System;
using Borland.Delphi;
using Borland.Vcl;
namespace ChooseRowManagerRowsFormUnit
{
	/// <summary>
	/// A form that allows users to selected which row they want measured.
	/// </summary>
	[TUnitName("ChooseRowManagerRowsFormUnit")]
	public partial class TChooseRowManagerRowsForm : TForm
	{
		#region TOptions type

		/// <summary>
		/// Options to define which rows are displayed.
		/// </summary>
		public partial class TOptions : IDisposable
		{
		} ;
		#endregion
	} ;
}
