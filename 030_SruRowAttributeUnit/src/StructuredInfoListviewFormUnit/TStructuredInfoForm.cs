using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using StructuredInfoUnit;

namespace StructuredInfoListviewFormUnit
{
    /// <summary>
    /// Lists the rows of a structured-info model for the user to pick one.
    /// </summary>
    [TUnitName("StructuredInfoListviewFormUnit")]
    public class TStructuredInfoForm : TForm
    {
        /// <summary>
        /// What the list shows: the row it starts at and the text above it.
        /// </summary>
        public class TOptions
        {
            public int StartRow;
            public string InfoText = "";
        }

        internal TStructuredInfo FInfo;
        /// <summary>The row picked in the list (the start row when the form opens).</summary>
        public int SelectedRow = -1;

        public TStructuredInfoForm(Component AOwner) : base(AOwner, 0, TCustomForm.__n0be0df517a220723ab663310.None)
        {
        }

        /// <summary>
        /// Shows the model's rows; OK gives the selected row, anything else null.
        /// </summary>
        public static TStructuredInfoRow ShowDlg(TStructuredInfo aInfo, TOptions aOptions)
        {
            TStructuredInfoForm Form = new TStructuredInfoForm(null);
            try
            {
                Form.FInfo = aInfo;
                Form.Caption = aOptions.InfoText;
                Form.SelectedRow = aOptions.StartRow;
                if (Form.ShowModal() == Controls.mrOk && Form.SelectedRow >= 0 && Form.SelectedRow < aInfo.RowCount)
                    return aInfo.get_Rows(Form.SelectedRow);
                return null;
            }
            finally
            {
                Form.Free();
            }
        }
    }
}
