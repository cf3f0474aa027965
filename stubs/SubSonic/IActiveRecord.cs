// Stand-in for SubSonic 2 (not served by NuGet): the interfaces of a generated record.
using System;
using System.Data;

namespace SubSonic
{
	public interface IRecordBase
	{
		void MarkNew();
		void MarkClean();
		void MarkOld();
		string Inspect();
		string Inspect(bool deep);
		DbType GetDBType(string columnName);
		object GetPrimaryKeyValue();
		void SetColumnValue(string columnName, object value);
		CT GetColumnValue<CT>(string columnName);
		object GetColumnValue(string columnName);
		TableSchema.Table GetSchema();
		string ToXML();
		object NewFromXML(string xmlString);
		void LoadAndCloseReader(IDataReader rdr);
		TableSchema.TableColumnSettingCollection GetColumnSettings();
		void CopyTo(DataTable dataTable);
		void CopyFrom(DataRow dataRow);
		bool HasErrors();
		void ValidateColumnSettings();
		void LoadFromPost();
		void LoadFromPost(bool useSessionKeyID);
		bool IsLoaded { get; set; }
		bool IsNew { get; set; }
		bool IsDirty { get; }
		string TableName { get; }
		string ProviderName { get; }
	}

	public interface IActiveRecord : IRecordBase
	{
		void Save();
		void Save(int userId);
		void Save(Guid userId);
		void Save(string userName);
		QueryCommand GetSaveCommand();
		QueryCommand GetSaveCommand(string userName);
		QueryCommand GetInsertCommand(string userName);
		QueryCommand GetUpdateCommand(string userName);
		QueryCommand GetSelectCommand();
		string NullExceptionMessage { get; }
		string InvalidTypeExceptionMessage { get; }
		string LengthExceptionMessage { get; }
	}
}
