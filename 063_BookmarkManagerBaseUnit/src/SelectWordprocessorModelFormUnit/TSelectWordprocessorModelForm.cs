/*
 * Modal dialog for picking, creating, renaming or removing word processor models held by a storage
 * unit's model manager. Execute builds the form, and Init loads the models, optionally filtered by
 * FOnOkToAddWPDocument, into FDocuments and the list box, whose rows match FDocuments by index.
 * After an OK close, GetData yields the newly created model's id or the selected model's
 * Identifier, with -1 meaning none. Removals are only queued in FDeletedDocuments.
 * DeleteRemovedDocuments deletes them from the manager after the dialog closes, whether it was
 * accepted or not.
 */
using System ;

using Borland.Delphi ;
using Borland.Vcl ;
using HelpSystemUnit;
using IDelphiFormServiceUnit;
namespace SelectWordprocessorModelFormUnit
{
    using Units;
    [TUnitName( "SelectWordprocessorModelFormUnit" )]
    public class TSelectWordprocessorModelForm : TForm
    {
        public TListBox ListBox;
        public TPanel SimplePanel;
        public TButton HelpButton;
        public TButton CancelButton;
        public TButton OkButton;
        public TPanel ComplexPanel;
        public TButton Button1;
        public TButton Button2;
        public TButton Button3;
        public TButton Button4;
        public TButton Button5;
        public TButton Button6;
        /// <summary>
        /// Supplies the model manager through InsertModelManager.
        /// </summary>
        internal PelviZo.TMEPStorageUnit FStorageUnit;
        /// <summary>
        /// Optional filter; when null, every model is listed.
        /// </summary>
        internal TOkToAddWPDocumentEvent FOnOkToAddWPDocument;
        internal string FHelpKeyStr;
        /// <summary>
        /// Non-owning list whose order matches the list box rows.
        /// </summary>
        internal TObjectList FDocuments;
        /// <summary>
        /// Models the user removed, deleted from the manager only by DeleteRemovedDocuments.
        /// </summary>
        internal TObjectList FDeletedDocuments;
        /// <summary>
        /// -1 until NewButtonClick creates a model. Otherwise it holds that model's identifier.
        /// </summary>
        internal int FNewDocument;
        /// <summary>
        /// Double-click accepts the current selection.
        /// </summary>
        public void ListBoxDblClick(object Sender)
        {
            this.ModalResult = TModalResult.mrOk;
        }
        public void RemoveButtonClick(object Sender)
        {
            this.RemoveDocument();
        }
        /// <summary>
        /// Renames the selected model and leaves ModalResult unchanged, so the dialog stays open.
        /// </summary>
        public void OkButtonClick(object Sender)
        {
            this.ChangeDocumentTitle();
        }
        public void HelpButtonClick(object Sender)
        {
            HelpSystemUnit.THelpSystem.ShowHelp(this.FHelpKeyStr);
        }
        /// <summary>
        /// CreateDocument returns -1 when the title prompt is cancelled or left empty; the dialog
        /// then stays open.
        /// </summary>
        public void NewButtonClick(object Sender)
        {
            this.FNewDocument = this.CreateDocument();
            if ( this.FNewDocument != -1 )
            {
                this.ModalResult = TModalResult.mrOk;
            }
        }
        /// <summary>
        /// Key 13 is Enter. With an empty list it creates a new model instead of accepting.
        /// </summary>
        public void ListBoxKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
            if ( Key == 13 )
            {
                if ( this.ListBox.Items.Count == 0 )
                {
                    this.NewButtonClick(this);
                }
                else
                {
                    this.ModalResult = TModalResult.mrOk;
                }
            }
        }
        /// <summary>
        /// GetDocuments must run before FillList, which reads FDocuments. FNewDocument is reset so
        /// a previous creation is not reported.
        /// </summary>
        internal void Init(PelviZo.TMEPStorageUnit aStorageUnit, string aHelpKeyStr, TOkToAddWPDocumentEvent aOkToAddDocument, bool aSimpleButtons)
        {
            this.FNewDocument = -1;
            this.FStorageUnit = aStorageUnit;
            this.FOnOkToAddWPDocument = aOkToAddDocument;
            this.FHelpKeyStr = aHelpKeyStr;
            this.SimplePanel.Visible = aSimpleButtons;
            this.ComplexPanel.Visible = !aSimpleButtons;
            this.GetDocuments();
            this.FillList();
        }
        /// <summary>
        /// A newly created model takes precedence over the list selection.
        /// </summary>
        internal void GetData(ref int aIdentifier)
        {
            if ( this.FNewDocument != -1 )
            {
                aIdentifier = this.FNewDocument;
            }
            else
            {
                WordProcessorModelUnit.TWordProcessorModel b = this.GetSelectedDocument();
                if ( b != null )
                {
                    aIdentifier = b.Identifier;
                }
                else
                {
                    aIdentifier = -1;
                }
            }
        }
        /// <summary>
        /// Walks models 0..ModelsCount-1 through the manager's indexer and keeps only those the
        /// filter accepts.
        /// </summary>
        internal void GetDocuments()
        {
            this.FDocuments.Clear();
            int e,h;
            WordProcessorModelManagerUnit.TWordProcessorModelManager f = (WordProcessorModelManagerUnit.TWordProcessorModelManager) ( object ) this.FStorageUnit.InsertModelManager(typeof( WordProcessorModelManagerUnit.TWordProcessorModelManager ));
            int j = 0;
            h = 0 + f.ModelsCount - 1;
            e = j;
            if ( h >= e )
            {
                h = h + 1;
                do
                {
                    if ( this.FOnOkToAddWPDocument == null || this.FOnOkToAddWPDocument(f[e]) )
                    {
                        this.FDocuments.Add(f[e]);
                    }
                    e++;
                }
                while ( e != h );
            }
        }
        /// <summary>
        /// Rebuilds the rows and tries to keep the selection. E.g. with 4 rows and row 1 removed,
        /// row 1 is reselected and now shows the next model. With row 3 removed, 3 is no longer a
        /// valid row, so nothing is selected.
        /// </summary>
        internal void FillList()
        {
            this.ListBox.Items.BeginUpdate();
            try
            {
                int d,g;
                // Maps "no selection" (-1) to 0, so the first row gets selected after a refresh.
                int f = Math.Max(0,this.ListBox.ItemIndex);
                this.ListBox.Items.Clear();
                int i = 0;
                d = 0 + this.FDocuments.Count - 1;
                g = i;
                if ( d >= g )
                {
                    d = d + 1;
                    do
                    {
                        this.ListBox.Items.Add(((WordProcessorModelUnit.TWordProcessorModel) this.FDocuments[g]).Title);
                        g++;
                    }
                    while ( g != d );
                }
                if ( f < this.ListBox.Items.Count )
                {
                    this.ListBox.ItemIndex = f;
                }
            }
            finally
            {
                this.ListBox.Items.EndUpdate();
            }
        }
        /// <summary>
        /// Returns null when nothing is selected. It relies on row indices matching FDocuments.
        /// </summary>
        internal WordProcessorModelUnit.TWordProcessorModel GetSelectedDocument()
        {
            int c = this.ListBox.ItemIndex;
            WordProcessorModelUnit.TWordProcessorModel f;
            if ( c >= 0 && c < this.FDocuments.Count )
            {
                f = (WordProcessorModelUnit.TWordProcessorModel) this.FDocuments[c];
            }
            else
            {
                f = null;
            }
            return f;
        }
        /// <summary>
        /// The prompt counts as accepted only when InputBox returns 1. An accepted empty title
        /// shows an error and is treated as cancelled.
        /// </summary>
        internal bool GetDocumentTitle(ref string aTitle)
        {
            bool c = UiInput.Units.UiInput.InputBox(Borland.Vcl.Units.Forms.Application.Title,Borland.Delphi.Units.System.LoadResString(typeof( WordProcessorStrings.Units.WordProcessorStrings ),"WordProcessorStrings:ChangeDocumentNameTitleStr"),ref aTitle,35, (byte)0, null, 0) == 1;
            if ( c && string.IsNullOrEmpty(aTitle) )
            {
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 0,Borland.Delphi.Units.System.LoadResString(typeof( WordProcessorStrings.Units.WordProcessorStrings ),"WordProcessorStrings:ChangeDocumentNameErrorStr"),"","");
                c = false;
            }
            return c;
        }
        /// <summary>
        /// Picks the lowest unused identifier counting up from 0, e.g. with models 0, 1 and 3 it
        /// picks 2. The model is inserted into the manager and titled at once; the method returns
        /// its identifier, or -1 if cancelled.
        /// </summary>
        internal int CreateDocument()
        {
            int c;
            WordProcessorModelManagerUnit.TWordProcessorModelManager d;
            int e = -1;
            WordProcessorModelUnit.TWordProcessorModel f;
            string g = "";
            if ( this.GetDocumentTitle(ref g) )
            {
                d = (WordProcessorModelManagerUnit.TWordProcessorModelManager) ( object ) this.FStorageUnit.InsertModelManager(typeof( WordProcessorModelManagerUnit.TWordProcessorModelManager ));
                c = 0;
                while ( d.FindModel(c) != null )
                {
                    c++;
                }
                f = d.InsertModel(c);
                f.Title = g;
                e = c;
            }
            return e;
        }
        /// <summary>
        /// Asks for confirmation with the model's title formatted into the prompt. On Yes it moves
        /// the model from FDocuments to FDeletedDocuments without deleting it from the manager yet.
        /// </summary>
        internal void RemoveDocument()
        {
            WordProcessorModelUnit.TWordProcessorModel c = this.GetSelectedDocument();
            if ( c != null )
            {
                int d = 0;
                string e = Borland.Delphi.Units.System.LoadResString(typeof( WordProcessorStrings.Units.WordProcessorStrings ),"WordProcessorStrings:RemoveDocumentStr");
                object[] f = new object[1];
                f[0] = c.Title;
                if ( CYVEVIAMessagesUnit.TMEPMessages.AskMsg(d,Borland.Vcl.Units.SysUtils.Format(e,f),CYVEVIAMessagesUnit.TAskMsgBtn.ambBtnYesNo) == CYVEVIAMessagesUnit.TAskMsgResult.amrYes )
                {
                    this.FDeletedDocuments.Add(c);
                    this.FDocuments.Extract(c);
                    this.FillList();
                }
            }
        }
        /// <summary>
        /// Empties FDocuments first, then deletes each removed model by Identifier, walking from
        /// the last to the first.
        /// </summary>
        internal void DeleteRemovedDocuments()
        {
            this.FDocuments.Clear();
            int b;
            WordProcessorModelManagerUnit.TWordProcessorModelManager d = (WordProcessorModelManagerUnit.TWordProcessorModelManager) ( object ) this.FStorageUnit.InsertModelManager(typeof( WordProcessorModelManagerUnit.TWordProcessorModelManager ));
            b = this.FDeletedDocuments.Count - 1;
            if ( b >= 0 )
            {
                do
                {
                    d.DeleteModel(((WordProcessorModelUnit.TWordProcessorModel) this.FDeletedDocuments[b]).Identifier);
                    b--;
                }
                while ( b != -1 );
            }
        }
        /// <summary>
        /// Offers the current title as the default text and applies a rename immediately to the
        /// model.
        /// </summary>
        internal void ChangeDocumentTitle()
        {
            WordProcessorModelUnit.TWordProcessorModel b = this.GetSelectedDocument();
            if ( b != null )
            {
                string c = b.Title;
                if ( this.GetDocumentTitle(ref c) )
                {
                    b.Title = c;
                    this.FillList();
                }
            }
        }
        public TSelectWordprocessorModelForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // Both lists are non-owning, so freeing them leaves the models alive.
            this.FDocuments = new TObjectList(false);
            this.FDeletedDocuments = new TObjectList(false);
        }
        /// <summary>
        /// The flag makes a repeated Destroy do nothing.
        /// </summary>
        public override void Destroy()
        {
            if ( !this.Disposed_ )
            {
                this.FDeletedDocuments.Free();
                this.FDocuments.Free();
                base.Destroy();
                this.Disposed_ = true;
            }
        }
        /// <summary>
        /// Returns true only for an OK close that yields an identifier other than -1. On any other
        /// close Identifier is left as passed in. Queued removals are applied either way, and the
        /// form is freed even if something throws.
        /// </summary>
        public static bool Execute(PelviZo.TMEPStorageUnit aStorageUnit, ref int Identifier, string aHelpKeyStr, TOkToAddWPDocumentEvent aOkToAddDocument, bool aSimpleButtons)
        {
            TSelectWordprocessorModelForm b = new TSelectWordprocessorModelForm(null);
            bool c;
            try
            {
                b.Init(aStorageUnit,aHelpKeyStr,aOkToAddDocument,aSimpleButtons);
                c = IDelphiFormServiceUnit.TDelphiFormServiceHelper.ShowModal(b, null) == TModalResult.mrOk;
                if ( c )
                {
                    b.GetData(ref Identifier);
                    c = !(Identifier == -1);
                }
                b.DeleteRemovedDocuments();
            }
            finally
            {
                IDelphiFormServiceUnit.TDelphiFormServiceHelper.FreeForm(b);
            }
            return c;
        }
    }
}
