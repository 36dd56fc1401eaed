// Stand-in for System.Data.SqlClient.SqlDataAdapter (SQL Server client), only the members 005_UnionService uses.
// Table mappings and paging (Fill with start and count) come from System.Data's DbDataAdapter; the rows come from
// the typed SelectCommand, run through MySqlConnector (MariaDB).
using System.Data.Common;
using MySqlConnector;

namespace System.Data.SqlClient
{
	public class SqlDataAdapter : DbDataAdapter
	{
		public new SqlCommand SelectCommand;

		protected override int Fill(DataSet dataSet, int startRecord, int maxRecords, string srcTable, IDbCommand command, CommandBehavior behavior)
		{
			using (MySqlConnection c = SelectCommand.Connection.Connect())
			using (MySqlDataReader reader = SelectCommand.ExecuteReader(c))
				return Fill(dataSet, srcTable, reader, startRecord, maxRecords);
		}
	}
}
