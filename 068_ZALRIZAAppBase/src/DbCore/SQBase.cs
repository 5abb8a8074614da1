/*
 * Holds a database path and an SQLite connection that derived classes open through CreateDbConn.
 * The constructor only stores the path, so Conn stays null until that call.
 */
using SQLite;

namespace ZALRIZA.AppBase.DbCore
{
    public class SQBase
    {
        protected SQLiteConnection _dbConn;

        public string dbPath { get; private set; } //数据源路径
        public SQLiteConnection Conn => _dbConn;


        public SQBase(string dbPath)
        {
            this.dbPath = dbPath;
        }


        /// <summary>
        /// 创建SqlliteConn
        /// </summary>
        /// <param name="dbPath">数据源路径</param>
        public void CreateDbConn(string dbPath)
        {
            _dbConn = new SQLiteConnection(dbPath, true);
        }
    }
}
