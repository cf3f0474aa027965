/*
 * Maps the wplist table of the WordPressDB provider, with columns id, namee, pwd and url, to an
 * active-record class. It follows the same lazy pattern as the note record. Construction or the
 * Schema getter builds the column descriptions once, keeps them in BaseSchema and registers them
 * with the provider under "wplist". The properties then read and write values by the column names
 * held in Columns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;
using SubSonic;

namespace WordPressDB
{
	/// <summary>
	/// This is an ActiveRecord class which wraps the wplist table.
	/// </summary>
	[Serializable]
	public partial class Wplist : ActiveRecord<Wplist>, IActiveRecord
	{
		#region .ctors and Default Settings
		
		/// <summary>
		/// The schema is set up before defaults are applied from it. MarkNew makes a later save
		/// insert the row.
		/// </summary>
		public Wplist()
		{
		  SetSQLProps();
		  InitSetDefaults();
		  MarkNew();
		}
		
		private void InitSetDefaults() { SetDefaults(); }
		
		protected static void SetSQLProps() { GetTableSchema(); }
		
		#endregion
		#region Schema Accessor
		
		public static TableSchema.Table Schema
		{
			get
			{
				if (BaseSchema == null)
					SetSQLProps();
				return BaseSchema;
			}
		}
		
		private static void GetTableSchema() 
		{
			// Skips the rebuild and the second provider registration once a schema exists.
			if(!IsSchemaInitialized)
			{
				//Schema declaration
				TableSchema.Table schema = new TableSchema.Table("wplist", TableType.Table, DataService.GetInstance("WordPressDB"));
				schema.Columns = new TableSchema.TableColumnCollection();
				schema.SchemaName = @"main";
				//columns
				
				TableSchema.TableColumn colvarId = new TableSchema.TableColumn(schema);
				colvarId.ColumnName = "id";
				colvarId.DataType = DbType.Int64;
				colvarId.MaxLength = 8;
				// id is the auto-incrementing primary key. The store assigns it on insert, and
				// controller calls such as Destroy take this value.
				colvarId.AutoIncrement = true;
				colvarId.IsNullable = false;
				colvarId.IsPrimaryKey = true;
				colvarId.IsForeignKey = false;
				colvarId.IsReadOnly = false;
				colvarId.DefaultSetting = @"";
				colvarId.ForeignKeyTableName = "";
				schema.Columns.Add(colvarId);
				
				TableSchema.TableColumn colvarNamee = new TableSchema.TableColumn(schema);
				colvarNamee.ColumnName = "namee";
				colvarNamee.DataType = DbType.String;
				// Like the other text columns, namee is nullable and limited only by int.MaxValue,
				// so no length check happens at this layer.
				colvarNamee.MaxLength = 2147483647;
				colvarNamee.AutoIncrement = false;
				colvarNamee.IsNullable = true;
				colvarNamee.IsPrimaryKey = false;
				colvarNamee.IsForeignKey = false;
				colvarNamee.IsReadOnly = false;
				colvarNamee.DefaultSetting = @"";
				colvarNamee.ForeignKeyTableName = "";
				schema.Columns.Add(colvarNamee);
				
				TableSchema.TableColumn colvarPwd = new TableSchema.TableColumn(schema);
				colvarPwd.ColumnName = "pwd";
				colvarPwd.DataType = DbType.String;
				colvarPwd.MaxLength = 2147483647;
				colvarPwd.AutoIncrement = false;
				colvarPwd.IsNullable = true;
				colvarPwd.IsPrimaryKey = false;
				colvarPwd.IsForeignKey = false;
				colvarPwd.IsReadOnly = false;
				colvarPwd.DefaultSetting = @"";
				colvarPwd.ForeignKeyTableName = "";
				schema.Columns.Add(colvarPwd);
				
				TableSchema.TableColumn colvarUrl = new TableSchema.TableColumn(schema);
				colvarUrl.ColumnName = "url";
				colvarUrl.DataType = DbType.String;
				colvarUrl.MaxLength = 2147483647;
				colvarUrl.AutoIncrement = false;
				colvarUrl.IsNullable = true;
				colvarUrl.IsPrimaryKey = false;
				colvarUrl.IsForeignKey = false;
				colvarUrl.IsReadOnly = false;
				colvarUrl.DefaultSetting = @"";
				colvarUrl.ForeignKeyTableName = "";
				schema.Columns.Add(colvarUrl);
				
				
				// Storing the schema before registering it means every later access reuses this
				// one instance.
				BaseSchema = schema;
				//add this schema to the provider
				//so we can query it later
				DataService.Providers["WordPressDB"].AddSchema("wplist",schema);
			}
		}
		#endregion
		#region Props
		
		  
		[XmlAttribute("Id")]
		[Bindable(true)]
		public long Id 
		{
			get { return GetColumnValue<long>(Columns.Id); }
			set { SetColumnValue(Columns.Id, value); }
		}
		  
		[XmlAttribute("Namee")]
		[Bindable(true)]
		public string Namee 
		{
			get { return GetColumnValue<string>(Columns.Namee); }
			set { SetColumnValue(Columns.Namee, value); }
		}
		  
		[XmlAttribute("Pwd")]
		[Bindable(true)]
		public string Pwd 
		{
			get { return GetColumnValue<string>(Columns.Pwd); }
			set { SetColumnValue(Columns.Pwd, value); }
		}
		  
		[XmlAttribute("Url")]
		[Bindable(true)]
		public string Url 
		{
			get { return GetColumnValue<string>(Columns.Url); }
			set { SetColumnValue(Columns.Url, value); }
		}
		
		#endregion
		#region Columns Struct
		/// <summary>
		/// These strings must match the ColumnName values above, because the property accessors
		/// pass them as column keys.
		/// </summary>
		public struct Columns
		{
			 public static string Id = @"id";
			 
			 public static string Namee = @"namee";
			 
			 public static string Pwd = @"pwd";
			 
			 public static string Url = @"url";
		}
		#endregion
	}
}
