/*
 * Runs a modal dialog that edits the advanced header rows held by a table settings model manager,
 * binding each control to a path inside that model. Init first writes the settings into an
 * in-memory snapshot, fills the two style combo boxes, attaches the settings as the view's model
 * manager and binds the controls to header 1. Selecting a row in RowMvEndless rebinds the column
 * controls to that header, and the Add, Insert and Delete buttons call the model manager. Execute
 * returns true only for an OK result. On any other result it reloads the snapshot into the
 * settings, and it frees the form in every case.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using DGDTableSettingsMvModelManagerUnit;
using IDelphiFormServiceUnit;
using MvEndlessControlUnit;
using MvModelUnit;
using MvModelViewControlsUnit;
using MvViewUnit;
using NjXMLStyleManagerUnit;

namespace DGDTableAdvancedHeaderGuideFormUnit
{
    [TUnitName("DGDTableAdvancedHeaderGuideFormUnit")]
    public class TDGDTableAdvancedHeaderGuideForm : TForm
    {
        public TMvEndless RowMvEndless;
        public TButton AddButton;
        public TButton InsertButton;
        public TButton DeleteButton;
        public TIntMvEdit RowIntMvEdit;
        public TIntMvEdit ColCountIntMvEdit;
        public TFloatMvEdit TotalWidthFloatMvEdit;
        public TMvEndless ColumnsMvEndless;
        public TLabel Label1;
        public TLabel HeaderRowLabel;
        public TIntMvComboBox ColCountIntMvComboBox;
        public TButton CancelButton;
        public TButton OkButton;
        public TIntMvEdit ColIntMvEdit;
        public TFloatMvEdit WidthFloatMvEdit;
        public TStrMvEdit TextStrMvEdit;
        public TStrMvComboBox FontStyleStrMvComboBox;
        public TStrMvComboBox CellStyleStrMvComboBox;
        public TView View;
        public TMvCheckBox RightAlignedMvCheckBox;
        TNjXMLStyleManager FStyleManager;
        TStream FCancelStream;
        /// <summary>
        /// Format template taken from the label's design-time caption in the constructor, because
        /// SetupHeaderAddresses overwrites the caption with the filled-in text.
        /// </summary>
        string FHeaderRowLabelCaption;

        public void RowMvEndlessSelectCell(object Sender, int ACol, int ARow, ref bool CanSelect)
        {
            // ARow counts the fixed rows, so this gives a 1-based header number, e.g. FixedRows 1
            // and ARow 1 select header 1.
            SetupHeaderAddresses(ARow - RowMvEndless.FixedRows + 1);
        }

        public void AddButtonClick(object Sender)
        {
            if (View.ModelManager != null)
                ((TDGDTableSettingsMvModelManager)(object)View.ModelManager).AddAdvancedHeader();
        }

        public void InsertButtonClick(object Sender)
        {
            if (View.ModelManager != null)
                ((TDGDTableSettingsMvModelManager)(object)View.ModelManager).InsertAdvancedHeader(RowMvEndless.Row - RowMvEndless.FixedRows);
        }

        public void DeleteButtonClick(object Sender)
        {
            if (View.ModelManager != null)
                ((TDGDTableSettingsMvModelManager)(object)View.ModelManager).DeleteAdvancedHeader(RowMvEndless.Row - RowMvEndless.FixedRows);
        }

        void Init(TDGDTableSettingsMvModelManager aSettings, TNjXMLStyleManager aStyleManager)
        {
            FStyleManager = aStyleManager;
            // The snapshot is taken before the view is attached and before any edit, so Execute
            // can rewind and reload it on cancel.
            aSettings.SaveToStream("1", FCancelStream);
            aStyleManager.FillStringList(FontStyleStrMvComboBox.Items, TXMLParagraphStyle.an.lk);
            aStyleManager.FillStringList(CellStyleStrMvComboBox.Items, TXMLCellStyle.aq.ln);
            // Must come before SetupHeaderAddresses, which casts View.ModelManager and reads
            // AdvancedHeaderCount from it.
            View.ModelManager = (TModelManager)(object)aSettings;
            SetupHeaderAddresses();
        }

        void SetupHeaderAddresses(int aHeader = 1)
        {
            // A header number above the count falls back to 1. With a count of 0, 1 is still above
            // the count, so the else branch unbinds the controls.
            if (aHeader > ((TDGDTableSettingsMvModelManager)(object)View.ModelManager).AdvancedHeaderCount)
                aHeader = 1;
            if (aHeader <= ((TDGDTableSettingsMvModelManager)(object)View.ModelManager).AdvancedHeaderCount)
            {
                HeaderRowLabel.Caption = SysUtils.Format(FHeaderRowLabelCaption, new object[] { aHeader });
                // Paths use the 1-based header number, e.g. header 2 gives
                // "base/rowColumns[2]/columnCount".
                ColCountIntMvComboBox.Address = SysUtils.Format("base/rowColumns[%d]/columnCount", new object[] { aHeader });
                ColIntMvEdit.Address = SysUtils.Format("base/rowColumns[%d]/columnData/col", new object[] { aHeader });
                WidthFloatMvEdit.Address = SysUtils.Format("base/rowColumns[%d]/columnData/width", new object[] { aHeader });
                TextStrMvEdit.Address = SysUtils.Format("base/rowColumns[%d]/columnData/text", new object[] { aHeader });
                RightAlignedMvCheckBox.Address = SysUtils.Format("base/rowColumns[%d]/columnData/rightAligned", new object[] { aHeader });
                FontStyleStrMvComboBox.Address = SysUtils.Format("base/rowColumns[%d]/columnData/fontStyle", new object[] { aHeader });
                CellStyleStrMvComboBox.Address = SysUtils.Format("base/rowColumns[%d]/columnData/cellStyle", new object[] { aHeader });
                ColumnsMvEndless.Address = SysUtils.Format("base/rowColumns[%d]/columnData", new object[] { aHeader });
                // The grid is reconnected after its Address changes so that it reads rows from the
                // new path.
                ColumnsMvEndless.ReconnectToView();
            }
            else
            {
                HeaderRowLabel.Caption = "";
                ColIntMvEdit.Address = "";
                WidthFloatMvEdit.Address = "";
                TextStrMvEdit.Address = "";
                RightAlignedMvCheckBox.Address = "";
                FontStyleStrMvComboBox.Address = "";
                CellStyleStrMvComboBox.Address = "";
                ColumnsMvEndless.Address = "";
                ColumnsMvEndless.ReconnectToView();
            }
        }

        public TDGDTableAdvancedHeaderGuideForm(System.ComponentModel.Component AOwner)
          : base(AOwner)
        {
            FCancelStream = new TMemoryStream();
            // Reads the label after the base constructor has created the form's controls.
            FHeaderRowLabelCaption = HeaderRowLabel.Caption;
        }

        public override void Destroy()
        {
            // The Disposed_ flag makes repeated Destroy calls harmless, and the snapshot stream is
            // freed before the base teardown.
            if (!Disposed_)
            {
                FCancelStream.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }

        public static bool Execute(TDGDTableSettingsMvModelManager aSettings, TNjXMLStyleManager aStyleManager)
        {
            TDGDTableAdvancedHeaderGuideForm form = new TDGDTableAdvancedHeaderGuideForm(null);
            bool isCompleted;
            try
            {
                form.Init(aSettings, aStyleManager);
                isCompleted = TDelphiFormServiceHelper.ShowModal(form) == TModalResult.mrOk;
                if (!isCompleted)
                {
                    // Writing in Init moved the stream position to the end, so it is rewound
                    // before loading.
                    form.FCancelStream.Position = 0;
                    // Observers are removed for the reload and added back afterwards.
                    aSettings.RemoveObservers();
                    aSettings.LoadFromStream("1", form.FCancelStream);
                    aSettings.AddObservers();
                }
            }
            finally
            {
                // Runs whether Init, ShowModal or the restore throws.
                TDelphiFormServiceHelper.FreeForm(form);
            }
            return isCompleted;
        }
    }
}
