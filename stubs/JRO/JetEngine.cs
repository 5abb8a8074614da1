// Stand-in for JRO.JetEngine of the JRO COM library: with no Jet engine here, compacting copies the source file to the destination.
using System;
using System.Data.Common;
using System.IO;

namespace JRO
{
    public class JetEngine : IJetEngine
    {
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            string source = DataSource(SourceConnection);
            string dest = DataSource(Destconnection);
            if (!File.Exists(source))
                throw new FileNotFoundException("Database not found: " + source, source);
            if (File.Exists(dest))
                throw new IOException("Database already exists: " + dest);
            File.Copy(source, dest);
        }

        /// <summary>
        /// Only Data Source is read; Provider and Jet OLEDB settings are ignored, which JRO applies
        /// when it compacts a database.
        /// </summary>
        private static string DataSource(string connectString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectString;
            object dataSource;
            if (!builder.TryGetValue("Data Source", out dataSource) || string.IsNullOrEmpty(dataSource as string))
                throw new ArgumentException("The connection string names no Data Source.");
            return (string)dataSource;
        }
    }
}
