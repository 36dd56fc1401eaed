// Stand-in for System.Data.SqlClient.SqlCommand (SQL Server client), only the members 005_UnionService uses.
// It hands on to MySqlConnector (MariaDB). A stored procedure run with ExecuteNonQuery is a MariaDB FUNCTION: its result
// goes into the @RETURN_VALUE parameter as an Int32. Run by a data adapter it is a PROCEDURE (CALL). Input parameters
// are passed in declared order, and the "dbo." prefix is dropped. Scalar counts (BIGINT) are narrowed to Int32.
using MySqlConnector;

namespace System.Data.SqlClient
{
	public class SqlCommand
	{
		public string CommandText = "";
		public CommandType CommandType = CommandType.Text;
		public SqlConnection Connection;
		private SqlParameterCollection parameters = new SqlParameterCollection();

		public SqlCommand()
		{
		}

		public SqlCommand(string cmdText, SqlConnection connection)
		{
			CommandText = cmdText;
			Connection = connection;
		}

		public SqlParameterCollection Parameters
		{
			get { return parameters; }
		}

		public int ExecuteNonQuery()
		{
			using (MySqlConnection c = Connection.Connect())
			{
				if (CommandType != CommandType.StoredProcedure)
					return Prepare(c, CommandText).ExecuteNonQuery();
				object result = Prepare(c, "SELECT " + Routine() + ")").ExecuteScalar();
				SqlParameter ret = parameters.Find(p => p.Direction == ParameterDirection.ReturnValue);
				if (ret != null)
					ret.Value = result == null || result == DBNull.Value ? 0 : Convert.ToInt32(result);
				return -1;
			}
		}

		public object ExecuteScalar()
		{
			using (MySqlConnection c = Connection.Connect())
			{
				object result = Prepare(c, CommandText).ExecuteScalar();
				if (result is long && (long)result >= int.MinValue && (long)result <= int.MaxValue)
					return (int)(long)result;
				return result;
			}
		}

		// Opens a reader for a data adapter; the caller disposes the connection.
		internal MySqlDataReader ExecuteReader(MySqlConnection c)
		{
			if (CommandType != CommandType.StoredProcedure)
				return Prepare(c, CommandText).ExecuteReader();
			return Prepare(c, "CALL " + Routine() + ")").ExecuteReader();
		}

		// "name(@p0,@p1" for the input parameters in declared order.
		private string Routine()
		{
			string name = CommandText.Trim();
			if (name.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase))
				name = name.Substring(4);
			string args = "";
			int n = 0;
			foreach (SqlParameter p in parameters)
				if (p.Direction != ParameterDirection.ReturnValue)
					args += (n == 0 ? "@p" : ",@p") + n++;
			return name + "(" + args;
		}

		private MySqlCommand Prepare(MySqlConnection c, string text)
		{
			MySqlCommand cmd = new MySqlCommand(text, c);
			int n = 0;
			foreach (SqlParameter p in parameters)
			{
				if (p.Direction == ParameterDirection.ReturnValue)
					continue;
				string name = CommandType == CommandType.StoredProcedure ? "@p" + n++ : p.ParameterName;
				cmd.Parameters.AddWithValue(name, p.Value ?? DBNull.Value);
			}
			return cmd;
		}
	}
}
