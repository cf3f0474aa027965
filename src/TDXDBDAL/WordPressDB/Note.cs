/*
 * Maps the note table of the WordPressDB provider to an active-record class with eight columns.
 * The table schema is built lazily and once. The constructor or the Schema getter calls
 * SetSQLProps, which calls GetTableSchema. That method describes every column, stores the result
 * in BaseSchema and registers it with the provider under "note", so table-name queries can find
 * it. Each property reads and writes its value through GetColumnValue and SetColumnValue, keyed by
 * the matching name in Columns, so those strings must stay equal to the ColumnName values in the
 * schema.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;
using SubSonic;

namespace WordPressDB
{
	/// <summary>
	/// This is an ActiveRecord class which wraps the note table.
	/// </summary>
	[Serializable]
	public partial class Note : ActiveRecord<Note>, IActiveRecord
	{
		#region .ctors and Default Settings
		
		/// <summary>
		/// SetSQLProps runs first because InitSetDefaults works from the schema it puts in place.
		/// MarkNew flags the object as not yet stored, so a later save inserts a row instead of
		/// updating one.
		/// </summary>
		public Note()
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
				// Static access to Schema builds the schema even when no instance has been
				// constructed.
				if (BaseSchema == null)
					SetSQLProps();
				return BaseSchema;
			}
		}
		
		private static void GetTableSchema() 
		{
			// This guard keeps the schema from being rebuilt and registered again with the
			// provider on every construction.
			if(!IsSchemaInitialized)
			{
				//Schema declaration
				TableSchema.Table schema = new TableSchema.Table("note", TableType.Table, DataService.GetInstance("WordPressDB"));
				schema.Columns = new TableSchema.TableColumnCollection();
				schema.SchemaName = @"main";
				//columns
				
				TableSchema.TableColumn colvarName = new TableSchema.TableColumn(schema);
				colvarName.ColumnName = "name";
				colvarName.DataType = DbType.String;
				// 2147483647 is int.MaxValue, so text columns carry no practical length limit. The
				// Int64 columns use 8, the size of a long in bytes.
				colvarName.MaxLength = 2147483647;
				colvarName.AutoIncrement = false;
				colvarName.IsNullable = true;
				colvarName.IsPrimaryKey = false;
				colvarName.IsForeignKey = false;
				colvarName.IsReadOnly = false;
				colvarName.DefaultSetting = @"";
				colvarName.ForeignKeyTableName = "";
				schema.Columns.Add(colvarName);
				
				// The id column is the auto-incrementing primary key, so the store assigns it on
				// insert. Controller calls such as Update and Delete identify a note by this
				// value.
				TableSchema.TableColumn colvarId = new TableSchema.TableColumn(schema);
				colvarId.ColumnName = "id";
				colvarId.DataType = DbType.Int64;
				colvarId.MaxLength = 8;
				colvarId.AutoIncrement = true;
				colvarId.IsNullable = false;
				colvarId.IsPrimaryKey = true;
				colvarId.IsForeignKey = false;
				colvarId.IsReadOnly = false;
				colvarId.DefaultSetting = @"";
				colvarId.ForeignKeyTableName = "";
				schema.Columns.Add(colvarId);
				
				TableSchema.TableColumn colvarParent = new TableSchema.TableColumn(schema);
				colvarParent.ColumnName = "parent";
				colvarParent.DataType = DbType.Int64;
				colvarParent.MaxLength = 8;
				colvarParent.AutoIncrement = false;
				// parent is the only non-key column that is not nullable. This is why the Parent
				// property is a plain long, while the nullable blogid maps to long? and timee maps
				// to DateTime?.
				colvarParent.IsNullable = false;
				colvarParent.IsPrimaryKey = false;
				colvarParent.IsForeignKey = false;
				colvarParent.IsReadOnly = false;
				colvarParent.DefaultSetting = @"";
				colvarParent.ForeignKeyTableName = "";
				schema.Columns.Add(colvarParent);
				
				TableSchema.TableColumn colvarTimee = new TableSchema.TableColumn(schema);
				colvarTimee.ColumnName = "timee";
				colvarTimee.DataType = DbType.DateTime;
				colvarTimee.MaxLength = 48;
				colvarTimee.AutoIncrement = false;
				colvarTimee.IsNullable = true;
				colvarTimee.IsPrimaryKey = false;
				colvarTimee.IsForeignKey = false;
				colvarTimee.IsReadOnly = false;
				colvarTimee.DefaultSetting = @"";
				colvarTimee.ForeignKeyTableName = "";
				schema.Columns.Add(colvarTimee);
				
				TableSchema.TableColumn colvarP = new TableSchema.TableColumn(schema);
				colvarP.ColumnName = "p";
				colvarP.DataType = DbType.String;
				colvarP.MaxLength = 2147483647;
				colvarP.AutoIncrement = false;
				colvarP.IsNullable = true;
				colvarP.IsPrimaryKey = false;
				colvarP.IsForeignKey = false;
				colvarP.IsReadOnly = false;
				colvarP.DefaultSetting = @"";
				colvarP.ForeignKeyTableName = "";
				schema.Columns.Add(colvarP);
				
				TableSchema.TableColumn colvarTag = new TableSchema.TableColumn(schema);
				colvarTag.ColumnName = "tag";
				colvarTag.DataType = DbType.String;
				colvarTag.MaxLength = 2147483647;
				colvarTag.AutoIncrement = false;
				colvarTag.IsNullable = true;
				colvarTag.IsPrimaryKey = false;
				colvarTag.IsForeignKey = false;
				colvarTag.IsReadOnly = false;
				colvarTag.DefaultSetting = @"";
				colvarTag.ForeignKeyTableName = "";
				schema.Columns.Add(colvarTag);
				
				TableSchema.TableColumn colvarTxt = new TableSchema.TableColumn(schema);
				colvarTxt.ColumnName = "txt";
				colvarTxt.DataType = DbType.String;
				colvarTxt.MaxLength = 2147483647;
				colvarTxt.AutoIncrement = false;
				colvarTxt.IsNullable = true;
				colvarTxt.IsPrimaryKey = false;
				colvarTxt.IsForeignKey = false;
				colvarTxt.IsReadOnly = false;
				colvarTxt.DefaultSetting = @"";
				colvarTxt.ForeignKeyTableName = "";
				schema.Columns.Add(colvarTxt);
				
				TableSchema.TableColumn colvarBlogid = new TableSchema.TableColumn(schema);
				colvarBlogid.ColumnName = "blogid";
				colvarBlogid.DataType = DbType.Int64;
				colvarBlogid.MaxLength = 8;
				colvarBlogid.AutoIncrement = false;
				colvarBlogid.IsNullable = true;
				colvarBlogid.IsPrimaryKey = false;
				colvarBlogid.IsForeignKey = false;
				colvarBlogid.IsReadOnly = false;
				colvarBlogid.DefaultSetting = @"";
				colvarBlogid.ForeignKeyTableName = "";
				schema.Columns.Add(colvarBlogid);
				
				
				// BaseSchema is assigned before the schema is registered, so later constructions
				// and the Schema getter reuse this object instead of rebuilding it.
				BaseSchema = schema;
				//add this schema to the provider
				//so we can query it later
				DataService.Providers["WordPressDB"].AddSchema("note",schema);
			}
		}
		#endregion
		#region Props
		
		  
		[XmlAttribute("Name")]
		[Bindable(true)]
		public string Name 
		{
			get { return GetColumnValue<string>(Columns.Name); }
			set { SetColumnValue(Columns.Name, value); }
		}
		  
		[XmlAttribute("Id")]
		[Bindable(true)]
		public long Id 
		{
			get { return GetColumnValue<long>(Columns.Id); }
			set { SetColumnValue(Columns.Id, value); }
		}
		  
		[XmlAttribute("Parent")]
		[Bindable(true)]
		public long Parent 
		{
			get { return GetColumnValue<long>(Columns.Parent); }
			set { SetColumnValue(Columns.Parent, value); }
		}
		  
		[XmlAttribute("Timee")]
		[Bindable(true)]
		public DateTime? Timee 
		{
			// A nullable type argument lets a missing stored time come back as null instead of a
			// default DateTime.
			get { return GetColumnValue<DateTime?>(Columns.Timee); }
			set { SetColumnValue(Columns.Timee, value); }
		}
		  
		[XmlAttribute("P")]
		[Bindable(true)]
		public string P 
		{
			get { return GetColumnValue<string>(Columns.P); }
			set { SetColumnValue(Columns.P, value); }
		}
		  
		[XmlAttribute("Tag")]
		[Bindable(true)]
		public string Tag 
		{
			get { return GetColumnValue<string>(Columns.Tag); }
			set { SetColumnValue(Columns.Tag, value); }
		}
		  
		[XmlAttribute("Txt")]
		[Bindable(true)]
		public string Txt 
		{
			get { return GetColumnValue<string>(Columns.Txt); }
			set { SetColumnValue(Columns.Txt, value); }
		}
		  
		[XmlAttribute("Blogid")]
		[Bindable(true)]
		public long? Blogid 
		{
			get { return GetColumnValue<long?>(Columns.Blogid); }
			set { SetColumnValue(Columns.Blogid, value); }
		}
		
		#endregion
		#region Columns Struct
		/// <summary>
		/// These names are static strings, not constants. Every property accessor passes them as
		/// column keys, so renaming a column means changing both the schema and this struct.
		/// </summary>
		public struct Columns
		{
			 public static string Name = @"name";
			 
			 public static string Id = @"id";
			 
			 public static string Parent = @"parent";
			 
			 public static string Timee = @"timee";
			 
			 public static string P = @"p";
			 
			 public static string Tag = @"tag";
			 
			 public static string Txt = @"txt";
			 
			 public static string Blogid = @"blogid";
		}
		#endregion
	}
}
