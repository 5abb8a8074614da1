// Stand-in for ADOX.Catalog of the ADOX COM library: Create makes the (empty) file named by Data Source, there is no Jet engine here.
using System;
using System.Data.Common;
using System.IO;

namespace ADOX
{
    public class Catalog
    {
        public object ActiveConnection { get; set; }

        public object Create(string connectString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectString;
            object dataSource;
            if (!builder.TryGetValue("Data Source", out dataSource) || string.IsNullOrEmpty(dataSource as string))
                throw new ArgumentException("The connection string names no Data Source.");
            string path = (string)dataSource;
            if (File.Exists(path))
                throw new IOException("Database already exists: " + path);
            using (File.Create(path))
            {
            }
            ADODB.Connection connection = new ADODB.Connection(connectString);
            connection.Open();
            ActiveConnection = connection;
            return connection;
        }
    }
}
