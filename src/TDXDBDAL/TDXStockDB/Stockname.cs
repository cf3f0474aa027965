/*
 * Maps the "stockname" table (ID, codee, Namee, f10) to an ActiveRecord class and a matching list
 * type. The table schema is built lazily, once, by GetTableSchema; every constructor and the
 * static Schema accessor go through SetSQLProps to make sure it exists before any column is read
 * or written. Typed properties read and write row values through the column-name strings in the
 * nested Columns struct, while the static IdColumn…F10Column accessors pick schema columns by
 * position. The static Insert and Update helpers fill a fresh instance from arguments and save it
 * under the current web or thread user name, and the explicit interface members simply forward to
 * the base class.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using SubSonic;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace TDXStockDB
{
	/// <summary>
	/// Strongly-typed collection for the Stockname class.
	/// </summary>
	public partial class StocknameCollection : ActiveList<Stockname, StocknameCollection>
	{
	}
	/// <summary>
	/// This is an ActiveRecord class which wraps the stockname table.
	/// </summary>
	[Serializable]
	public partial class Stockname : ActiveRecord<Stockname>, IActiveRecord
	{
		#region .ctors and Default Settings
		
		/// <summary>
		/// Builds the schema first, then applies default values, then marks the record as new, so a
		/// later Save inserts it rather than updating.
		/// </summary>
		public Stockname()
		{
		  SetSQLProps();
		  InitSetDefaults();
		  MarkNew();
		}
		
		/// <summary>
		/// Thin wrapper so constructors share one call to the base SetDefaults.
		/// </summary>
		private void InitSetDefaults() { SetDefaults(); }
		
		/// <summary>
		/// Unlike the parameterless constructor, this one skips SetDefaults; database defaults are
		/// applied through ForceDefaults only when useDatabaseDefaults is true, otherwise no
		/// defaults are set before MarkNew.
		/// </summary>
		public Stockname(bool useDatabaseDefaults)
		{
			SetSQLProps();
			if(useDatabaseDefaults)
				ForceDefaults();
			MarkNew();
		}
        
		/// <summary>
		/// Loads the row whose primary key (the ID column) equals keyID; the record is not marked
		/// new here, unlike the two constructors above.
		/// </summary>
		public Stockname(object keyID)
		{
			SetSQLProps();
			InitSetDefaults();
			LoadByKey(keyID);
		}
		 
		/// <summary>
		/// Loads a row by matching columnName against columnValue; columnName should be one of the
		/// strings in Columns.
		/// </summary>
		public Stockname(string columnName, object columnValue)
		{
			SetSQLProps();
			InitSetDefaults();
			LoadByParam(columnName,columnValue);
		}
		
		/// <summary>
		/// Static so that both constructors and the static Schema getter can trigger schema
		/// creation.
		/// </summary>
		protected static void SetSQLProps() { GetTableSchema(); }
		
		#endregion
		#region Schema and Query Accessor	
	    
		public static Query CreateQuery()
		{
			return new Query(Schema);
		}
		
		/// <summary>
		/// Returns the shared schema, building it on first access if BaseSchema is still null.
		/// </summary>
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
			// Skips the whole build once the schema is initialized, so the column list is not
			// rebuilt on every construction.
			if(!IsSchemaInitialized)
			{
				//Schema declaration
				TableSchema.Table schema = new TableSchema.Table("stockname", TableType.Table, DataService.GetInstance("TDXDBDAL"));
				// The order of the Add calls below fixes column positions 0 to 3, which the typed
				// column accessors depend on.
				schema.Columns = new TableSchema.TableColumnCollection();
				schema.SchemaName = @"main";
				//columns
				
				TableSchema.TableColumn colvarId = new TableSchema.TableColumn(schema);
				colvarId.ColumnName = "ID";
				colvarId.DataType = DbType.Int64;
				// For the Int64 key, MaxLength 8 matches the eight bytes of a 64-bit integer.
				colvarId.MaxLength = 8;
				colvarId.AutoIncrement = true;
				colvarId.IsNullable = false;
				colvarId.IsPrimaryKey = true;
				colvarId.IsForeignKey = false;
				colvarId.IsReadOnly = false;
				colvarId.DefaultSetting = @"";
				colvarId.ForeignKeyTableName = "";
				schema.Columns.Add(colvarId);
				
				TableSchema.TableColumn colvarCodee = new TableSchema.TableColumn(schema);
				colvarCodee.ColumnName = "codee";
				colvarCodee.DataType = DbType.String;
				colvarCodee.MaxLength = 50;
				colvarCodee.AutoIncrement = false;
				colvarCodee.IsNullable = false;
				colvarCodee.IsPrimaryKey = false;
				colvarCodee.IsForeignKey = false;
				colvarCodee.IsReadOnly = false;
				colvarCodee.DefaultSetting = @"";
				colvarCodee.ForeignKeyTableName = "";
				schema.Columns.Add(colvarCodee);
				
				TableSchema.TableColumn colvarNamee = new TableSchema.TableColumn(schema);
				colvarNamee.ColumnName = "Namee";
				colvarNamee.DataType = DbType.String;
				colvarNamee.MaxLength = 50;
				colvarNamee.AutoIncrement = false;
				colvarNamee.IsNullable = false;
				colvarNamee.IsPrimaryKey = false;
				colvarNamee.IsForeignKey = false;
				colvarNamee.IsReadOnly = false;
				colvarNamee.DefaultSetting = @"";
				colvarNamee.ForeignKeyTableName = "";
				schema.Columns.Add(colvarNamee);
				
				TableSchema.TableColumn colvarF10 = new TableSchema.TableColumn(schema);
				colvarF10.ColumnName = "f10";
				colvarF10.DataType = DbType.String;
				// 2147483647 is int.MaxValue, so f10 has no practical length limit, unlike codee
				// and Namee at 50.
				colvarF10.MaxLength = 2147483647;
				colvarF10.AutoIncrement = false;
				// f10 is the only nullable column; codee and Namee must be supplied.
				colvarF10.IsNullable = true;
				colvarF10.IsPrimaryKey = false;
				colvarF10.IsForeignKey = false;
				colvarF10.IsReadOnly = false;
				colvarF10.DefaultSetting = @"";
				colvarF10.ForeignKeyTableName = "";
				schema.Columns.Add(colvarF10);
				
				
				// Stored in BaseSchema before the schema is registered with the "TDXDBDAL"
				// provider under the table name "stockname", which the following statement does.
				BaseSchema = schema;
				//add this schema to the provider
				//so we can query it later
				DataService.Providers["TDXDBDAL"].AddSchema("stockname",schema);
			}
		}
		#endregion
		#region Props
		
		  
		[XmlAttribute("Id")]
		[Bindable(true)]
		public long Id 
		{
			// Each property goes through GetColumnValue or SetColumnValue with a Columns constant,
			// so the string must match the ColumnName given in the schema.
			get { return GetColumnValue<long>(Columns.Id); }
			set { SetColumnValue(Columns.Id, value); }
		}
		  
		[XmlAttribute("Codee")]
		[Bindable(true)]
		public string Codee 
		{
			get { return GetColumnValue<string>(Columns.Codee); }
			set { SetColumnValue(Columns.Codee, value); }
		}
		  
		[XmlAttribute("Namee")]
		[Bindable(true)]
		public string Namee 
		{
			get { return GetColumnValue<string>(Columns.Namee); }
			set { SetColumnValue(Columns.Namee, value); }
		}
		  
		[XmlAttribute("F10")]
		[Bindable(true)]
		public string F10 
		{
			get { return GetColumnValue<string>(Columns.F10); }
			set { SetColumnValue(Columns.F10, value); }
		}
		
		#endregion
		
		
		#region ForeignKey Properties
		
		#endregion
		
		
		
		//no ManyToMany tables defined (0)
		
		
		
		
		
		
		#region Typed Columns
		
		
        public static TableSchema.TableColumn IdColumn
        {
            // Index 0 is ID only because colvarId was added first in GetTableSchema; reordering
            // those Add calls would make these accessors return the wrong columns.
            get { return Schema.Columns[0]; }
        }
        
        
        
        public static TableSchema.TableColumn CodeeColumn
        {
            get { return Schema.Columns[1]; }
        }
        
        
        
        public static TableSchema.TableColumn NameeColumn
        {
            get { return Schema.Columns[2]; }
        }
        
        
        
        public static TableSchema.TableColumn F10Column
        {
            get { return Schema.Columns[3]; }
        }
        
        
        
		#endregion
		#region Columns Struct
		/// <summary>
		/// Column-name strings used as keys by the properties; their casing follows the schema
		/// exactly, e.g. "codee" lowercase but "Namee" capitalized.
		/// </summary>
		public struct Columns
		{
			
			
			
			 public static string Id = @"ID";
			 
			 public static string Codee = @"codee";
			 
			 public static string Namee = @"Namee";
			 
			 public static string F10 = @"f10";
			
			
		}
		#endregion
		
		#region Update PK Collections
		
        #endregion
    
        #region Deep Save
		
        #endregion
	
		#region Methods
		/// <summary>
		/// ID is not set here because the schema marks it auto-increment; the new instance was
		/// marked new by its constructor, so Save inserts a row.
		/// </summary>
		public static void Insert(string varCodee,string varNamee,string varF10)
		{
			Stockname item = new Stockname();
			
            item.Codee = varCodee;
            
			item.Namee = varNamee;
			
			item.F10 = varF10;
			
			
			// Inside a web request the saving user is taken from HttpContext; outside one, such as
			// in a background thread or console host, the thread principal's identity name is used
			// instead.
			if (System.Web.HttpContext.Current != null)
				item.Save(System.Web.HttpContext.Current.User.Identity.Name);
			else
				item.Save(System.Threading.Thread.CurrentPrincipal.Identity.Name);
		}
		
		/// <summary>
		/// No row is loaded first: every column value written comes from the arguments, so the
		/// caller must pass all of them, not only the ones that changed.
		/// </summary>
		public static void Update(long varId,string varCodee,string varNamee,string varF10)
		{
			Stockname item = new Stockname();
			
				item.Id = varId;
			
				item.Codee = varCodee;
			
				item.Namee = varNamee;
			
				item.F10 = varF10;
			
			// The default constructor called MarkNew, so IsNew is reset here to make Save treat
			// the record as an existing row keyed by varId.
			item.IsNew = false;
			if (System.Web.HttpContext.Current != null)
				item.Save(System.Web.HttpContext.Current.User.Identity.Name);
			else
				item.Save(System.Threading.Thread.CurrentPrincipal.Identity.Name);
		}
	
		#endregion
		
		#region IActiveRecord interface methods
	    
		/// <summary>
		/// Explicit IActiveRecord implementations that only forward to the ActiveRecord base
		/// members.
		/// </summary>
		void IActiveRecord.Save() { base.Save(); }
		void IActiveRecord.Save(int userId) { base.Save(userId); }
		void IActiveRecord.Save(Guid userId) { base.Save(userId); }
		void IActiveRecord.Save(string userName) { base.Save(userName); }
		QueryCommand IActiveRecord.GetSaveCommand() { return base.GetSaveCommand(); }
		QueryCommand IActiveRecord.GetSaveCommand(string userName) { return base.GetSaveCommand(userName); }
		QueryCommand IActiveRecord.GetInsertCommand(string userName) { return base.GetInsertCommand(userName); }
		QueryCommand IActiveRecord.GetUpdateCommand(string userName) { return base.GetUpdateCommand(userName); }
		QueryCommand IActiveRecord.GetSelectCommand() { return base.GetSelectCommand(); }
		string IActiveRecord.NullExceptionMessage { get { return base.NullExceptionMessage; } }
		string IActiveRecord.InvalidTypeExceptionMessage { get { return base.InvalidTypeExceptionMessage; } }
		string IActiveRecord.LengthExceptionMessage { get { return base.LengthExceptionMessage; } }
		#endregion
		
        #region IRecordBase interface methods
        /// <summary>
        /// Explicit IRecordBase implementations, likewise plain forwards to the base class,
        /// including the IsNew and IsLoaded setters.
        /// </summary>
        void IRecordBase.MarkNew() { base.MarkNew(); }
        void IRecordBase.MarkClean() { base.MarkClean(); }
        void IRecordBase.MarkOld() { base.MarkOld(); }
        string IRecordBase.Inspect() { return base.Inspect(); }
        string IRecordBase.Inspect(bool deep) { return base.Inspect(deep);  }
        DbType IRecordBase.GetDBType(string columnName) { return base.GetDBType(columnName); }
        object IRecordBase.GetPrimaryKeyValue() { return base.GetPrimaryKeyValue(); }
        void IRecordBase.SetColumnValue(string columnName, object value) { base.SetColumnValue(columnName, value); }
        CT IRecordBase.GetColumnValue<CT>(string columnName) { return base.GetColumnValue<CT>(columnName); }
        object IRecordBase.GetColumnValue(string columnName) { return base.GetColumnValue(columnName); }
        TableSchema.Table IRecordBase.GetSchema() { return base.GetSchema(); }
        string IRecordBase.ToXML() { return base.ToXML(); }        
        object IRecordBase.NewFromXML(string xmlString) { return base.NewFromXML(xmlString); }
        void IRecordBase.LoadAndCloseReader(IDataReader rdr) { base.LoadAndCloseReader(rdr); }
        TableSchema.TableColumnSettingCollection IRecordBase.GetColumnSettings() { return base.GetColumnSettings(); }
        void IRecordBase.CopyTo(DataTable dataTable) { base.CopyTo(dataTable); }
        void IRecordBase.CopyFrom(DataRow dataRow) { base.CopyFrom(dataRow); }
        bool IRecordBase.HasErrors() { return base.HasErrors(); }
        void IRecordBase.ValidateColumnSettings() { base.ValidateColumnSettings(); }
        void IRecordBase.LoadFromPost() { base.LoadFromPost(); }
        void IRecordBase.LoadFromPost(bool useSessionKeyID) { base.LoadFromPost(useSessionKeyID); }
        bool IRecordBase.IsLoaded { get { return base.IsLoaded;} set {base.IsLoaded = value;} }
        bool IRecordBase.IsNew { get { return base.IsNew;} set {base.IsNew = value;} }
        bool IRecordBase.IsDirty { get { return base.IsDirty; } }
        string IRecordBase.TableName { get { return base.TableName;} }
        string IRecordBase.ProviderName { get { return base.ProviderName;} }
        #endregion
	}
}
