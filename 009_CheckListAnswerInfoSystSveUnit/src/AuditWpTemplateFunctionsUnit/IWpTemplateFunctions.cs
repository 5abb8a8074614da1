using Borland.Delphi;
using DocumentGeneratorModelManagerUnit;

namespace AuditWpTemplateFunctionsUnit
{
    /// <summary>
    /// The program's word-processing template functions (062's TemplateFunctions): opening templates of an archive for
    /// editing and saving them back.
    /// </summary>
    [TUnitName("AuditWpTemplateFunctionsUnit")]
    public interface IWpTemplateFunctions
    {
        /// <summary>Lets the user pick an archive and its templates and opens them in the manager; false when cancelled.</summary>
        bool LoadEditableDgdTemplate(TDocumentGeneratorModelManager templateDgdModelManager);

        void SaveEditableDgdTemplate(TDocumentGeneratorModelManager templateDgdModelManager);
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
