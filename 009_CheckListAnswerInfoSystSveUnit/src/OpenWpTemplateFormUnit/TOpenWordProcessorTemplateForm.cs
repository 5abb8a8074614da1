using Borland.Vcl;
using AuditWpTemplateArchiveUnit;
using SortedObjectListUnit;

namespace OpenWpTemplateFormUnit
{
    /// <summary>
    /// Picks a word-processor template archive of the types asked: the program's, the office's and the user's archives,
    /// as the program's template functions list them, by name.
    /// </summary>
    [Borland.Delphi.TUnitName("OpenWpTemplateFormUnit")]
    public class TOpenWordProcessorTemplateForm : TForm
    {
        public TListBox ListBox;
        public TButton OkButton;
        public TButton CancelButton;

        readonly TSortedObjectList FArchives = new TSortedObjectList(TWpTemplateItem.CompareNames);

        public TOpenWordProcessorTemplateForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        public void ListBoxDblClick(object Sender)
        {
            if (ListBox.ItemIndex >= 0)
                ModalResult = TModalResult.mrOk;
        }

        void Init(string AHeader, ReSimpleTypesUnit.TTemplateTypes ATemplateTypes, string AKeyStr, string ATemplateArchiveName)
        {
            if (AHeader != "")
                Caption = AHeader;
            HelpKeyword = AKeyStr;
            byte[] UsedNumbers = null;
            if (AuditWpTemplateFunctionsUnit.TWpTemplateFunctions.Instance != null)
                AuditWpTemplateFunctionsUnit.TWpTemplateFunctions.Instance.AddMallToCollection(FArchives, ATemplateTypes, ref UsedNumbers);
            for (int i = 0; i < FArchives.Count; i++)
            {
                TWpTemplateItem Item = (TWpTemplateItem)FArchives.get_Items(i);
                ListBox.Items.Add(Item.Name);
                if (string.Equals(Item.Name, ATemplateArchiveName, System.StringComparison.OrdinalIgnoreCase))
                    ListBox.ItemIndex = i;
            }
            if (ListBox.ItemIndex < 0 && FArchives.Count > 0)
                ListBox.ItemIndex = 0;
        }

        /// <summary>
        /// Shows the archives of the types (AHeader the caption, AKeyStr the help page; the archive named
        /// ATemplateArchiveName chosen first); true, with the chosen archive's name and file, when the user confirms one.
        /// </summary>
        public static bool Execute(string AHeader, ReSimpleTypesUnit.TTemplateTypes ATemplateTypes, string AKeyStr, ref string ATemplateArchiveName, ref string AArchiveFileName)
        {
            TOpenWordProcessorTemplateForm Form = new TOpenWordProcessorTemplateForm((System.ComponentModel.Component)null);
            try
            {
                Form.Init(AHeader, ATemplateTypes, AKeyStr, ATemplateArchiveName);
                if (Form.ShowModal() != TModalResult.mrOk || Form.ListBox.ItemIndex < 0)
                    return false;
                TWpTemplateItem Item = (TWpTemplateItem)Form.FArchives.get_Items(Form.ListBox.ItemIndex);
                ATemplateArchiveName = Item.Name;
                AArchiveFileName = Item.FileName;
                return true;
            }
            finally
            {
                Form.Free();
            }
        }
    }
}
