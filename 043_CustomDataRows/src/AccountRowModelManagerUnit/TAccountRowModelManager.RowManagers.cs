using System.IO;
using Borland.Vcl;
using CustomDataRows;

namespace AccountRowModelManagerUnit
{
    public partial class TAccountRowModelManager
    {
        /// <summary>The main account list the account row managers this manager reads are made over.</summary>
        public MainAccountListUnit.IMainAccountList AccountList;

        internal readonly TemplateMetadataUnit.TTemplateMetadata FTemplateMetaData = new TemplateMetadataUnit.TTemplateMetadata(TemplateMetadataUnit.TTemplateKind.tkTemplate, "");

        /// <summary>The metadata of the row manager template the document's row managers came from.</summary>
        public TemplateMetadataUnit.TTemplateMetadata TemplateMetaData
        {
            get { return FTemplateMetaData; }
        }

        public TCustomDataRowManager get_RowManagers(int Index)
        {
            return (TCustomDataRowManager)get_Models(Index);
        }

        /// <summary>The row manager with the id aId; null when the manager holds none.</summary>
        public TCustomDataRowManager FindRowManager(string aId)
        {
            for (int I = 0; I < ModelsCount; I++)
                if (get_RowManagers(I).Id == aId)
                    return get_RowManagers(I);
            return null;
        }

        public void ClearRowManagers()
        {
            FModels.Clear();
        }

        /// <summary>
        /// The row manager template aName in the first of the host's template folders (OnGetTemplatePaths) that holds it;
        /// "" when none does.
        /// </summary>
        public string FindTemplateFile(string aName)
        {
            if (FOnGetTemplatePaths == null || string.IsNullOrEmpty(aName))
                return "";
            TStringList Paths = new TStringList();
            try
            {
                FOnGetTemplatePaths(this, Paths);
                for (int I = 0; I < Paths.Count; I++)
                {
                    string FileName = Path.Combine(Paths.get_Strings(I), aName);
                    if (File.Exists(FileName))
                        return FileName;
                }
            }
            finally
            {
                Paths.Free();
            }
            return "";
        }
    }
}
