// Stand-in for TX Text Control's LoadSettings: settings for loading a document.
namespace TXTextControl
{
    public class LoadSettings
    {
        public ApplicationFieldFormat ApplicationFieldFormat { get; set; }
    }
}
