// Stand-in for System.Data.SqlClient.SqlConnection (SQL Server client), only the members 005_UnionService uses.
// It hands on to MySqlConnector (MariaDB). The connection string is only stored when set (the designer's SQL Server
// string is replaced by AppSettings["DSN"] before Open); each command opens and closes its own pooled connection.
using MySqlConnector;

namespace System.Data.SqlClient
{
	public class SqlConnection
	{
		private string connectionString = "";

		public string ConnectionString
		{
			get { return connectionString; }
			set { connectionString = value ?? ""; }
		}

		public void Open()
		{
			using (MySqlConnection c = Connect())
			{
			}
		}

		// Every command opens and closes its own connection, so none is held here to close.
		public void Close()
		{
		}

		internal MySqlConnection Connect()
		{
			MySqlConnection c = new MySqlConnection(connectionString);
			c.Open();
			return c;
		}
	}
}
