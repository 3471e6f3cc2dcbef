// Stand-in for iBATIS.NET (not served by any registry): the data source of the SqlMap config,
// reached through MySqlConnector on MariaDB. Written from this project's callers only.
using System.Data.Common;
using MySqlConnector;

namespace IBatisNet.Common
{
    /// <summary>
    /// The database named in the SqlMap config's database/dataSource element.
    /// </summary>
    public class DataSource
    {
        public DataSource(string name, string connectionString)
        {
            Name = name;
            ConnectionString = connectionString;
        }

        public string Name { get; private set; }

        public string ConnectionString { get; private set; }

        /// <summary>
        /// An open connection to the data source.
        /// </summary>
        public DbConnection OpenConnection()
        {
            MySqlConnection connection = new MySqlConnection(ConnectionString);
            connection.Open();
            return connection;
        }
    }
}
