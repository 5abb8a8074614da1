using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using FinancialYearsManagerUnit;

namespace UpdateFinancialYearFormUnit
{
    /// <summary>
    /// Asks for one more financial year (its first and last day) of an audit file, under a message telling why. The year
    /// offered is the one before the file's oldest year (or this calendar year when the file has none); OK adds it.
    /// </summary>
    [TUnitName("UpdateFinancialYearFormUnit")]
    public class TUpdateFinancialYearForm : TForm
    {
        public TLabel MessageLabel;
        public TDateTimePicker BeginDatePicker;
        public TDateTimePicker EndDatePicker;
        public TButton OkButton;
        public TButton CancelButton;
        internal TFinancialYearsManager FFinancialYears;

        public TUpdateFinancialYearForm(Component AOwner, TFinancialYearsManager FinancialYears, string Msg)
            : base(AOwner, 0, TCustomForm.__n0be0df517a220723ab663310.None)
        {
            FFinancialYears = FinancialYears;
            MessageLabel = new TLabel(this);
            MessageLabel.Parent = this;
            MessageLabel.Caption = Msg;
            BeginDatePicker = new TDateTimePicker(this);
            BeginDatePicker.Parent = this;
            EndDatePicker = new TDateTimePicker(this);
            EndDatePicker.Parent = this;
            OkButton = new TButton(this);
            OkButton.Parent = this;
            OkButton.ModalResult = TModalResult.mrOk;
            OkButton.Default = true;
            CancelButton = new TButton(this);
            CancelButton.Parent = this;
            CancelButton.ModalResult = TModalResult.mrCancel;
            CancelButton.Cancel = true;
            DateTime Begin, End;
            if (FinancialYears.Count > 0)
            {
                Begin = ((DateTime)FinancialYears.get_FinancialYears(FinancialYears.Count - 1).GetStartDate()).AddYears(-1);
                End = ((DateTime)FinancialYears.get_FinancialYears(FinancialYears.Count - 1).GetStartDate()).AddDays(-1);
            }
            else
            {
                Begin = new DateTime(DateTime.Today.Year, 1, 1);
                End = new DateTime(DateTime.Today.Year, 12, 31);
            }
            BeginDatePicker.DateTime = Begin;
            EndDatePicker.DateTime = End;
        }

        /// <summary>Shows the dialog; true when a year was added. The two flags are handed on by the caller and read nowhere here.</summary>
        public static bool ShowDlg(TFinancialYearsManager FinancialYears, bool AllowChange, bool AllowDelete, string Msg)
        {
            TUpdateFinancialYearForm Form = new TUpdateFinancialYearForm(null, FinancialYears, Msg);
            try
            {
                bool Result = IDelphiFormServiceUnit.TDelphiFormServiceHelper.ShowModal(Form, null) == TModalResult.mrOk;
                if (Result)
                    FinancialYears.AddFinancialYear(Form.BeginDatePicker.DateTime, Form.EndDatePicker.DateTime);
                return Result;
            }
            finally
            {
                IDelphiFormServiceUnit.TDelphiFormServiceHelper.FreeForm(Form);
            }
        }
    }
}
