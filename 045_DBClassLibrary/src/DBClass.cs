/*
 * Static wrappers over ADOX, JRO and ADODB COM libraries: create a new database, compact one into
 * another, and expose adPromptNever as an int.
 */
using ADODB;
using ADOX;
using JRO;

namespace DBClassLibrary
{
    public class DBClass
    {
        public static void CreateDatabase(string connectionString)
        {
            Catalog catalog = new Catalog();
            // Create returns an open connection to the new database; it is closed at once.
            Connection cnn = (Connection)catalog.Create(connectionString);
            cnn.Close();
            cnn = null;
            catalog = null;
        }

        public static void CompactDatabase(string sourceConnection, string destConnection)
        {
            IJetEngine engine = new JetEngine();
            engine.CompactDatabase(sourceConnection, destConnection);
        }

        public static int ADODB_ConnectPromptEnum_adPromptNever()
        {
            return ((int)ConnectPromptEnum.adPromptNever);
        }
    }
}
