// Stand-in for System.Data.SqlClient.SqlParameter and SqlParameterCollection (SQL Server client), only the members
// 005_UnionService uses. Names are looked up without case, as SqlClient does. Values are handed on to MySqlConnector.
using System.Collections.Generic;

namespace System.Data.SqlClient
{
	public class SqlParameter
	{
		public string ParameterName;
		public SqlDbType SqlDbType;
		public ParameterDirection Direction = ParameterDirection.Input;
		public object Value;

		public SqlParameter(string parameterName, object value)
		{
			ParameterName = parameterName;
			Value = value;
		}

		public SqlParameter(string parameterName, SqlDbType dbType, int size, ParameterDirection direction, bool isNullable,
			byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
		{
			ParameterName = parameterName;
			SqlDbType = dbType;
			Direction = direction;
			Value = direction == ParameterDirection.ReturnValue ? (object)0 : value;
		}
	}

	public class SqlParameterCollection : List<SqlParameter>
	{
		public SqlParameter this[string parameterName]
		{
			get { return Find(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)); }
		}

		public new SqlParameter Add(SqlParameter value)
		{
			base.Add(value);
			return value;
		}

		public SqlParameter Add(string parameterName, SqlDbType dbType)
		{
			return Add(new SqlParameter(parameterName, null) { SqlDbType = dbType });
		}
	}
}
