using Borland.Delphi;
using DocumentGeneratorModelManagerUnit;

namespace AuditWpTemplateFunctionsUnit
{
    /// <summary>
    /// The program's word-processing template functions (062's TemplateFunctions): the template archives listed, their
    /// templates opened for editing and saved back, or loaded into a document.
    /// </summary>
    [TUnitName("AuditWpTemplateFunctionsUnit")]
    public interface IWpTemplateFunctions
    {
        /// <summary>Lets the user pick an archive and its templates and opens them in the manager; false when cancelled.</summary>
        bool LoadEditableDgdTemplate(TDocumentGeneratorModelManager templateDgdModelManager);

        void SaveEditableDgdTemplate(TDocumentGeneratorModelManager templateDgdModelManager);

        /// <summary>Loads the chosen templates of the archive file into the document (with the documents made from them).</summary>
        void LoadTemplatesFromArchive(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, string templateArchiveFilePath, WpSelectionListUnit.TWpSelectionList docSelect);

        /// <summary>Loads every template of the country's default archive into the document, when it has one.</summary>
        void LoadDefaultTemplate(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit);

        /// <summary>
        /// Adds the template archives of the types (the program's, the office's, the user's) to the list as TWpTemplateItem,
        /// and the numbers of the user's archive files to usedNumbers.
        /// </summary>
        void AddMallToCollection(SortedObjectListUnit.TSortedObjectList selColl, ReSimpleTypesUnit.TTemplateTypes templateTypes, ref byte[] usedNumbers);
    }

    /// <summary>The template functions the program hands in at start (nil until then).</summary>
    [TUnitName("AuditWpTemplateFunctionsUnit")]
    public class TWpTemplateFunctions
    {
        public static IWpTemplateFunctions Instance { get; private set; }

        public static void Init(IWpTemplateFunctions aTemplateFunctions)
        {
            Instance = aTemplateFunctions;
        }
    }
}
