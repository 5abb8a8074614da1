// Stand-in for TX Text Control's SaveSettings: settings for saving a document.
namespace TXTextControl
{
    public class SaveSettings
    {
    }
}
