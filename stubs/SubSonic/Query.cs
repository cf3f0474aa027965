// Stand-in for SubSonic 2 (not served by NuGet): a SELECT of a table's rows, narrowed by its wheres,
// and the commands the provider runs.
using System.Collections.Generic;
using System.Data;

namespace SubSonic
{
	/// <summary>
	/// Only Equals exists in this stub; the library's Comparison also has values such as NotEquals,
	/// Like, GreaterThan and LessThan.
	/// </summary>
	public enum Comparison
	{
		Equals
	}

	public class Where
	{
		public string ColumnName { get; set; }
		public Comparison Comparison { get; set; }
		public object ParameterValue { get; set; }
	}

	public class QueryCommand
	{
		public QueryCommand(string sql)
		{
			CommandSql = sql;
		}

		public string CommandSql { get; set; }
		public Dictionary<string, object> Parameters { get; } = new Dictionary<string, object>();

		public void AddParameter(string parameterName, object parameterValue)
		{
			Parameters.Add(parameterName, parameterValue);
		}
	}

	public class Query
	{
		private readonly TableSchema.Table table;
		private readonly List<Where> wheres = new List<Where>();

		public Query(TableSchema.Table tableSchema)
		{
			table = tableSchema;
		}

		public Query AddWhere(string columnName, object paramValue)
		{
			wheres.Add(new Where { ColumnName = columnName, Comparison = Comparison.Equals, ParameterValue = paramValue });
			return this;
		}

		public IDataReader ExecuteReader()
		{
			return table.Provider.ExecuteReader(BuildSelectCommand());
		}

		internal QueryCommand BuildSelectCommand()
		{
			QueryCommand cmd = new QueryCommand("SELECT * FROM " + table.QualifiedName);
			for (int i = 0; i < wheres.Count; i++)
			{
				cmd.CommandSql += (i == 0 ? " WHERE " : " AND ") + wheres[i].ColumnName + " = @w" + i;
				cmd.AddParameter("@w" + i, wheres[i].ParameterValue);
			}
			return cmd;
		}
	}
}
