// Stand-in for SubSonic 2 (not served by NuGet): the base of a generated record. It keeps the record's
// column values with their dirty flags, and loads and saves them through its table's provider.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using SubSonic.Utilities;

namespace SubSonic
{
	[Serializable]
	public abstract class ActiveRecord<T> : IActiveRecord where T : ActiveRecord<T>, new()
	{
		private readonly TableSchema.TableColumnSettingCollection columnSettings = new TableSchema.TableColumnSettingCollection();
		private readonly List<string> errors = new List<string>();

		#region Schema

		protected static TableSchema.Table BaseSchema { get; set; }

		protected static bool IsSchemaInitialized
		{
			get { return BaseSchema != null; }
		}

		public TableSchema.Table GetSchema() { return BaseSchema; }
		public string TableName { get { return BaseSchema.Name; } }
		public string ProviderName { get { return BaseSchema.Provider.Name; } }

		public DbType GetDBType(string columnName)
		{
			return BaseSchema.Columns.Find(c => String.Equals(c.ColumnName, columnName, StringComparison.OrdinalIgnoreCase)).DataType;
		}

		#endregion

		#region State

		public bool IsNew { get; set; }
		public bool IsLoaded { get; set; }
		public bool IsDirty { get { return columnSettings.DirtyColumns.Count > 0; } }

		public void MarkNew() { IsNew = true; }
		public void MarkOld() { IsNew = false; }
		public void MarkClean() { columnSettings.DirtyColumns.Clear(); }

		protected void SetDefaults()
		{
			foreach (TableSchema.TableColumn col in BaseSchema.Columns)
			{
				if (!String.IsNullOrEmpty(col.DefaultSetting))
					SetColumnValue(col.ColumnName, col.DefaultSetting);
			}
		}

		protected void ForceDefaults() { SetDefaults(); }

		#endregion

		#region Column values

		public TableSchema.TableColumnSettingCollection GetColumnSettings() { return columnSettings; }

		public object GetColumnValue(string columnName)
		{
			object value;
			columnSettings.TryGetValue(columnName, out value);
			return value;
		}

		public CT GetColumnValue<CT>(string columnName)
		{
			object value = Utility.ChangeType(GetColumnValue(columnName), typeof(CT));
			return value == null ? default(CT) : (CT)value;
		}

		public void SetColumnValue(string columnName, object value)
		{
			object oldValue;
			if (!columnSettings.TryGetValue(columnName, out oldValue) || !Equals(oldValue, value))
				columnSettings.DirtyColumns.Add(columnName);
			columnSettings[columnName] = value;
		}

		public object GetPrimaryKeyValue() { return GetColumnValue(BaseSchema.PrimaryKey.ColumnName); }

		#endregion

		#region Load

		protected void LoadByKey(object keyID)
		{
			LoadByParam(BaseSchema.PrimaryKey.ColumnName, keyID);
		}

		protected void LoadByParam(string columnName, object paramValue)
		{
			LoadAndCloseReader(new Query(BaseSchema).AddWhere(columnName, paramValue).ExecuteReader());
		}

		public void LoadAndCloseReader(IDataReader rdr)
		{
			using (rdr)
			{
				if (rdr.Read())
					Load(rdr);
			}
		}

		internal void Load(IDataRecord rdr)
		{
			for (int i = 0; i < rdr.FieldCount; i++)
				columnSettings[rdr.GetName(i)] = rdr.IsDBNull(i) ? null : rdr.GetValue(i);
			MarkOld();
			MarkClean();
			IsLoaded = true;
		}

		public void LoadFromPost() { LoadFromPost(false); }

		public void LoadFromPost(bool useSessionKeyID)
		{
			HttpContext context = HttpContext.Current;
			foreach (TableSchema.TableColumn col in BaseSchema.Columns)
			{
				object value = useSessionKeyID && col.IsPrimaryKey ? context.Session[col.ColumnName] : context.Request.Form[col.ColumnName];
				if (value != null)
					SetColumnValue(col.ColumnName, value);
			}
		}

		#endregion

		#region Save and Delete

		public void Save() { Save(String.Empty); }
		public void Save(int userId) { Save(userId.ToString()); }
		public void Save(Guid userId) { Save(userId.ToString()); }

		/// <summary>
		/// userName is ignored in this stub, whereas the library's Save writes it into CreatedBy
		/// and ModifiedBy audit columns when the table has them.
		/// </summary>
		public void Save(string userName)
		{
			if (IsNew)
				SetColumnValue(BaseSchema.PrimaryKey.ColumnName, BaseSchema.Provider.ExecuteScalar(GetInsertCommand(userName)));
			else if (IsDirty)
				BaseSchema.Provider.ExecuteQuery(GetUpdateCommand(userName));
			MarkOld();
			MarkClean();
		}

		public QueryCommand GetSaveCommand() { return GetSaveCommand(String.Empty); }

		public QueryCommand GetSaveCommand(string userName)
		{
			if (IsNew)
				return GetInsertCommand(userName);
			return IsDirty ? GetUpdateCommand(userName) : null;
		}

		public QueryCommand GetInsertCommand(string userName)
		{
			QueryCommand cmd = new QueryCommand(null);
			List<string> columnNames = AddColumnParameters(cmd, c => !c.AutoIncrement && columnSettings.ContainsKey(c.ColumnName));
			// The new key is always read with SQLite's last_insert_rowid(), whatever the provider;
			// the library builds this key query per database provider.
			cmd.CommandSql = "INSERT INTO " + BaseSchema.QualifiedName + " (" + String.Join(", ", columnNames) + ") VALUES (@" + String.Join(", @", columnNames) + "); SELECT last_insert_rowid();";
			return cmd;
		}

		public QueryCommand GetUpdateCommand(string userName)
		{
			QueryCommand cmd = new QueryCommand(null);
			List<string> columnNames = AddColumnParameters(cmd, c => !c.IsPrimaryKey && columnSettings.DirtyColumns.Contains(c.ColumnName));
			string key = BaseSchema.PrimaryKey.ColumnName;
			cmd.AddParameter("@" + key, GetPrimaryKeyValue());
			cmd.CommandSql = "UPDATE " + BaseSchema.QualifiedName + " SET " + String.Join(", ", columnNames.ConvertAll(n => n + " = @" + n)) + " WHERE " + key + " = @" + key;
			return cmd;
		}

		public QueryCommand GetSelectCommand()
		{
			return new Query(BaseSchema).AddWhere(BaseSchema.PrimaryKey.ColumnName, GetPrimaryKeyValue()).BuildSelectCommand();
		}

		private List<string> AddColumnParameters(QueryCommand cmd, Predicate<TableSchema.TableColumn> include)
		{
			List<string> columnNames = new List<string>();
			foreach (TableSchema.TableColumn col in BaseSchema.Columns)
			{
				if (include(col))
				{
					columnNames.Add(col.ColumnName);
					cmd.AddParameter("@" + col.ColumnName, GetColumnValue(col.ColumnName));
				}
			}
			return columnNames;
		}

		/// <summary>
		/// Delete here always removes the row, the same as Destroy; the library's Delete instead
		/// marks the row deleted when the table has a Deleted or IsDeleted column.
		/// </summary>
		public static int Delete(object keyID) { return Destroy(keyID); }

		public static int Destroy(object keyID)
		{
			TableSchema.Table schema = new T().GetSchema();
			QueryCommand cmd = new QueryCommand("DELETE FROM " + schema.QualifiedName + " WHERE " + schema.PrimaryKey.ColumnName + " = @key");
			cmd.AddParameter("@key", keyID);
			return schema.Provider.ExecuteQuery(cmd);
		}

		#endregion

		#region Validation

		public string NullExceptionMessage { get { return "{0} requires a value"; } }
		public string InvalidTypeExceptionMessage { get { return "{0} is not a valid {1}"; } }
		public string LengthExceptionMessage { get { return "{0} is longer than {1} characters"; } }

		public void ValidateColumnSettings()
		{
			errors.Clear();
			foreach (TableSchema.TableColumn col in BaseSchema.Columns)
			{
				object value = GetColumnValue(col.ColumnName);
				if (value == null)
				{
					if (!col.IsNullable && !col.AutoIncrement)
						errors.Add(String.Format(NullExceptionMessage, col.ColumnName));
				}
				else if (col.DataType == DbType.String && value.ToString().Length > col.MaxLength)
					errors.Add(String.Format(LengthExceptionMessage, col.ColumnName, col.MaxLength));
				else
				{
					try
					{
						Utility.ChangeType(value, Utility.GetSystemType(col.DataType));
					}
					catch (Exception)
					{
						errors.Add(String.Format(InvalidTypeExceptionMessage, col.ColumnName, col.DataType));
					}
				}
			}
		}

		public bool HasErrors() { return errors.Count > 0; }

		#endregion

		#region Copy, XML and Inspect

		public void CopyTo(DataTable dataTable)
		{
			foreach (TableSchema.TableColumn col in BaseSchema.Columns)
			{
				if (!dataTable.Columns.Contains(col.ColumnName))
					dataTable.Columns.Add(col.ColumnName, Utility.GetSystemType(col.DataType));
			}
			DataRow row = dataTable.NewRow();
			foreach (TableSchema.TableColumn col in BaseSchema.Columns)
				row[col.ColumnName] = GetColumnValue(col.ColumnName) ?? DBNull.Value;
			dataTable.Rows.Add(row);
		}

		public void CopyFrom(DataRow dataRow)
		{
			foreach (TableSchema.TableColumn col in BaseSchema.Columns)
			{
				if (dataRow.Table.Columns.Contains(col.ColumnName))
					SetColumnValue(col.ColumnName, dataRow.IsNull(col.ColumnName) ? null : dataRow[col.ColumnName]);
			}
		}

		public string ToXML()
		{
			StringWriter writer = new StringWriter();
			new XmlSerializer(typeof(T)).Serialize(writer, this);
			return writer.ToString();
		}

		public object NewFromXML(string xmlString)
		{
			return new XmlSerializer(typeof(T)).Deserialize(new StringReader(xmlString));
		}

		public string Inspect() { return Inspect(false); }

		public string Inspect(bool deep)
		{
			StringBuilder text = new StringBuilder(TableName);
			foreach (TableSchema.TableColumn col in BaseSchema.Columns)
			{
				text.AppendLine().Append(col.ColumnName).Append(": ").Append(GetColumnValue(col.ColumnName));
				if (deep)
					text.Append(columnSettings.DirtyColumns.Contains(col.ColumnName) ? " (dirty)" : " (clean)");
			}
			return text.ToString();
		}

		#endregion
	}
}
