// Stand-in for ADODB.Connection of the ADODB COM library: holds the connection string and its open state only.
namespace ADODB
{
    public class Connection
    {
        public string ConnectionString { get; set; }

        public int State { get; private set; }

        public Connection()
        {
        }

        public Connection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public void Open()
        {
            State = (int)ObjectStateEnum.adStateOpen;
        }

        public void Close()
        {
            State = (int)ObjectStateEnum.adStateClosed;
        }
    }
}
