/*
 * Debug form for a TExternalDocumentManager: the constructor keeps the manager and fills the list
 * box, and UpdateList rebuilds it with each document's text and the document itself as the item
 * object. The button handlers read the selected item's object back as a TExternalDocument and
 * either pass it to the manager or call it directly. Adding embeds a chosen file with an XML
 * metadata document whose info node carries the edit box text, which ListBoxClick reads back into
 * the same edit. Show wraps creation, modal display and freeing of the form.
 */
using System;
#pragma warning disable 0108
#pragma warning disable 1591

namespace ExternalDocumentDebugUnit
{
    using Borland.Delphi;
    using Borland.Vcl;
    using ExternalDocumentUnit;

    public partial class TExternalDocumentForm : Borland.Vcl.TForm
    {
        public void AddButtonClick(System.Object Sender)
        {
            // The dialog is created without an owner, so the finally block has to free it.
            Borland.Vcl.TOpenDialog OpenDialog = new Borland.Vcl.TOpenDialog((System.ComponentModel.Component)null);
            try
            {
                OpenDialog.Filter = "*.*";
                OpenDialog.DefaultExt = "*.*";
                if(OpenDialog.Execute())
                {
                    Borland.Vcl.IXMLDocument aMetaData;
                    TExternalDocument D;
                    aMetaData = new Borland.Vcl.TXMLDocument((System.ComponentModel.Component)null);
                    // The document is made active before any nodes are added to it.
                    aMetaData.SetActive(true);
                    aMetaData.AddChild("externaldocumentdebug");
                    aMetaData.GetDocumentElement().SetAttribute("sune", "apa");
                    aMetaData.GetDocumentElement().SetAttribute("ronny", "ponny");
                    // The info child holds the edit text as its node value; ListBoxClick and
                    // MetaDataButtonClick find it again by the name info.
                    Borland.Vcl.IXMLNode one = aMetaData.GetDocumentElement().AddChild("info",-1);
                    one.SetNodeValue(MetaDataEdit.Text);
                    one.SetAttribute("conny", "drutten");
                    // Metadata is built every time but passed only when the edit box has text; an
                    // empty edit uses the overload without metadata.
                    if(!string.IsNullOrEmpty(MetaDataEdit.Text))
                    {
                        D = ExternalDocumentManager.AddEmbedded(OpenDialog.FileName, "", aMetaData, false, "");
                    }
                    else D = ExternalDocumentManager.AddEmbedded(OpenDialog.FileName, "", false, "");
                    aMetaData = null;
                    // Rebuilds the list box so it shows the document just added.
                    UpdateList();
                    Borland.Vcl.Units.Windows.OutputDebugString("Added document, tempfile is: " + D.TempFile);
                }
            }
            finally
            {
                OpenDialog.Free();
            }
        }

        public void UpdateButtonClick(System.Object Sender)
        {
            UpdateList();
        }

        public void DeleteButtonClick(System.Object Sender)
        {
            TExternalDocument D;
            // ItemIndex is -1 when nothing is selected, and the handler then does nothing.
            if(ListBox.ItemIndex != -1)
            {
                // Items carry the document as their object (see UpdateList), so the cast recovers
                // it.
                D = ListBox.Items.get_Objects(ListBox.ItemIndex)as TExternalDocument;
                // After the manager deletes the document, the list is rebuilt so no item still
                // refers to it.
                ExternalDocumentManager.Delete(D, true);
                UpdateList();
            }
        }

        public void OpenButtonClick(System.Object Sender)
        {
            TExternalDocument D;
            if(ListBox.ItemIndex != -1)
            {
                D = ListBox.Items.get_Objects(ListBox.ItemIndex)as TExternalDocument;
                D.Open();
            }
        }

        public void ListBoxClick(System.Object Sender)
        {
            TExternalDocument D;
            D = ListBox.Items.get_Objects(ListBox.ItemIndex) as TExternalDocument;
            Image.Picture.Assign(D.Icon);
            SmallImage.Picture.Assign(D.SmallIcon);
            // Printing is gated on CanOpen as well, so both buttons follow the same test.
            OpenButton.Enabled = D.CanOpen();
            PrintButton.Enabled = D.CanOpen();
            // With no metadata the edit is cleared; with metadata that lacks an info child, it is
            // set to an empty string.
            if(D.MetaData != null)
            {
                Borland.Vcl.IXMLNode info = D.MetaData.GetDocumentElement().GetChildNodes().FindNode("info");
                MetaDataEdit.Text = info != null ? info.GetText() : "";
            }
            else MetaDataEdit.Clear();
        }

        public void PrintButtonClick(System.Object Sender)
        {
            TExternalDocument D;
            if(ListBox.ItemIndex != -1)
            {
                D = ListBox.Items.get_Objects(ListBox.ItemIndex)as TExternalDocument;
                ExternalDocumentManager.Print(D);
            }
        }

        public void MetaDataButtonClick(System.Object Sender)
        {
            TExternalDocument D;
            string FileName;
            if(ListBox.ItemIndex != -1)
            {
                D = ListBox.Items.get_Objects(ListBox.ItemIndex) as TExternalDocument;
                // Default name offered in the prompt; InputQuery writes the user's answer back
                // through the ref parameter.
                FileName = "C:\\metadata.xml";
                // InputQuery returns false on cancel, and then nothing is written.
                if(Borland.Vcl.Units.Dialogs.InputQuery("Write metadata to XML",
                    "Type the filename to store data in", 
                    ref FileName))
                {
                    // Documents added with an empty edit box were added without metadata, so
                    // there is nothing to save for them.
                    if(D.MetaData != null)
                        D.MetaData.SaveToFile(FileName);     
                }
            }
        }

        internal void UpdateList()
        {
            ListBox.Clear();
            int i;
            // Indexes run from 0 to Count-1; each item shows the document's ToString and stores
            // the document as its object for the handlers.
            for(i = 0; i <= ExternalDocumentManager.Count - 1; i++)
                ListBox.AddItem(ExternalDocumentManager[i].ToString(), ExternalDocumentManager[i]);
        }

        public static void Show(TExternalDocumentManager ExternalDocumentManager)
        {
            ExternalDocumentDebugUnit.TExternalDocumentForm Form;
            Form = new ExternalDocumentDebugUnit.TExternalDocumentForm(ExternalDocumentManager);
            try
            {
                // ShowModal returns only once the form closes, and the finally block frees the
                // form even if showing it throws.
                IDelphiFormServiceUnit.TDelphiFormServiceHelper.ShowModal(Form, null);
            }
            finally
            {
                IDelphiFormServiceUnit.TDelphiFormServiceHelper.FreeForm(Form);
            }
        }

        public TExternalDocumentForm(TExternalDocumentManager ExternalDocumentManager)
            : base((System.ComponentModel.Component)null)
        {
            // The manager must be stored before UpdateList runs, because UpdateList reads it to
            // fill the list.
            this.ExternalDocumentManager = ExternalDocumentManager;
            UpdateList();
        }
    }
}
