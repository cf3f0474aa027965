// Stand-in for SubSonic 2 (not served by NuGet): table schemas and a record's column values.
using System;
using System.Collections.Generic;
using System.Data;

namespace SubSonic
{
	public enum TableType
	{
		Table
	}

	public static class TableSchema
	{
		public class Table
		{
			public Table(string tableName, TableType tableType, DataProvider dataProvider)
			{
				Name = tableName;
				Provider = dataProvider;
			}

			public string Name { get; private set; }
			public DataProvider Provider { get; private set; }
			public string SchemaName { get; set; }
			public TableColumnCollection Columns { get; set; }

			public string QualifiedName
			{
				get { return SchemaName + "." + Name; }
			}

			public TableColumn PrimaryKey
			{
				get { return Columns.Find(c => c.IsPrimaryKey); }
			}
		}

		public class TableColumn
		{
			public TableColumn(Table tableSchema)
			{
			}

			public string ColumnName { get; set; }
			public DbType DataType { get; set; }
			public int MaxLength { get; set; }
			public bool AutoIncrement { get; set; }
			public bool IsNullable { get; set; }
			public bool IsPrimaryKey { get; set; }
			public bool IsForeignKey { get; set; }
			public bool IsReadOnly { get; set; }
			public string DefaultSetting { get; set; }
			public string ForeignKeyTableName { get; set; }
		}

		public class TableColumnCollection : List<TableColumn>
		{
		}

		/// <summary>
		/// A record's column values by column name, with the names of the columns changed since load or save.
		/// </summary>
		public class TableColumnSettingCollection : Dictionary<string, object>
		{
			public TableColumnSettingCollection() : base(StringComparer.OrdinalIgnoreCase) { }

			public HashSet<string> DirtyColumns { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		}
	}
}
