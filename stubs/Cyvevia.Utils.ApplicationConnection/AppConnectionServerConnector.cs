// Stand-in for the maker's connector to the application connection server: there is no such server here, and the program calls none of its members.
namespace Cyvevia.Utils.ApplicationConnection
{
    public class AppConnectionServerConnector
    {
    }
}
