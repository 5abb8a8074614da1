// Stand-in for JRO.IJetEngine of the JRO COM library.
namespace JRO
{
    public interface IJetEngine
    {
        void CompactDatabase(string SourceConnection, string Destconnection);
    }
}
