// Stand-in for the maker's recent-files list as the Delphi units reach it: it adds an opened file to MruList.
namespace Cyvevia.Storage.Mru
{
    public class DelphiMruList
    {
        public void AddFile(string AFileName)
        {
            MruList.Add(AFileName);
        }
    }
}
