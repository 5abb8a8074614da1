using Borland.Vcl;
using ReTypes;

namespace OwnReportOptionsFormUnit
{
    /// <summary>
    /// The own report's options dialog: which kinds of text the forms give the report (the notes). The options are
    /// kept in the document's root property (they were kept in its metadata before). Execute shows the dialog and,
    /// when it is confirmed, keeps the options and shows the own report of the document in the preview.
    /// </summary>
    public partial class TOwnReportOptionsForm
    {
        /// <summary>The id of the root property (a text model right under the models' root) that holds the options' XML.</summary>
        public const string cRootPropertyId = "own-report-options";

        public partial class MetaTOwnReportOptionsForm
        {
            public static MetaTOwnReportOptionsForm Instance;
        }

        public TCheckBox IncludeNotesCheckBox;
        public TButton OkButton;
        public TButton CancelButton;

        public TOwnReportOptionsForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        public TOwnReportOptionsForm(System.ComponentModel.Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 a) : base(AOwner, Dummy, a)
        {
        }

        /// <summary>Keeps the options in the document's root property.</summary>
        public static void SaveToRootProperty(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TOwnReportOptions Options)
        {
            IXMLDocument Document = new TXMLDocument((System.ComponentModel.Component)null);
            Document.SetActive(true);
            IXMLNode Element = Document.AddChild(cRootPropertyId);
            Options.Save(Element);
            MvModelUnit.TModelManager Models = AppStorageUnit.ModelManager;
            if (Models.Model == null)
                Models.Model = new MvModelUnit.TMd("root");
            MvModelUnit.TStrMd Property = Models.Model.FindModel(cRootPropertyId, false) as MvModelUnit.TStrMd;
            if (Property == null)
                Property = (MvModelUnit.TStrMd)Models.Model.AddModel(new MvModelUnit.TStrMd(cRootPropertyId, ""), true);
            Property.Value = Element.GetXML();
        }

        /// <summary>Reads the options kept in the document's root property; a document that keeps none leaves Options as they are.</summary>
        public static void LoadFromRootProperty(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TOwnReportOptions Options)
        {
            MvModelUnit.TMd Root = AppStorageUnit.ModelManager.Model;
            MvModelUnit.TStrMd Property = Root == null ? null : Root.FindModel(cRootPropertyId, false) as MvModelUnit.TStrMd;
            if (Property == null || Property.Value.Trim() == "")
                return;
            IXMLDocument Document = new TXMLDocument((System.ComponentModel.Component)null);
            Document.LoadFromXML(Property.Value);
            Options.Load(Document.GetDocumentElement());
        }

        /// <summary>
        /// Shows the options of the document's own report; when they are confirmed, keeps them and shows the own
        /// report (ReportCaption) in the preview. False when the dialog is cancelled.
        /// </summary>
        public static bool Execute(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string ReportCaption)
        {
            TOwnReportOptions Options = new TOwnReportOptions();
            LoadFromRootProperty(AppStorageUnit, Options);
            TOwnReportOptionsForm Form = new TOwnReportOptionsForm(null);
            try
            {
                Form.IncludeNotesCheckBox.Checked = Options.Includes(TReportIncludeNCOption.ncNotes);
                if (Form.ShowModal() != TModalResult.mrOk)
                    return false;
                Options.Options = Form.IncludeNotesCheckBox.Checked ? TReportIncludeNCOptions.ncsNotes : TReportIncludeNCOptions.ncsNone;
            }
            finally
            {
                Form.Free();
            }
            SaveToRootProperty(AppStorageUnit, Options);
            PrintOwnReportUnit.TOwnReportData Data = new PrintOwnReportUnit.TOwnReportData();
            Data.Collect(AppStorageUnit, Options);
            ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance(AppStorageUnit).Preview(new PrintOwnReportUnit.TOwnReport(AppStorageUnit, ReportCaption, "", Data));
            return true;
        }
    }
}
