/*
 * Writes log entries: free text messages, or commands with their ids.
 */
namespace Core
{
    public interface ILogService
    {
        void LogMsg(string s);
        void LogCommand(string commandId, string command);
    }
}
