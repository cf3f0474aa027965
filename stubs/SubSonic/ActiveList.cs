// Stand-in for SubSonic 2 (not served by NuGet): a list of records loaded from their table.
using System;
using System.Collections.Generic;
using System.Data;

namespace SubSonic
{
	[Serializable]
	public abstract class ActiveList<T, ListType> : List<T> where T : ActiveRecord<T>, new() where ListType : ActiveList<T, ListType>
	{
		protected List<Where> wheres = new List<Where>();

		/// <summary>
		/// Adds only an Equals condition; the library also has Where overloads taking a Comparison.
		/// </summary>
		public ListType Where(string columnName, object value)
		{
			wheres.Add(new SubSonic.Where { ColumnName = columnName, Comparison = Comparison.Equals, ParameterValue = value });
			return (ListType)this;
		}

		public ListType Load()
		{
			Query qry = new Query(new T().GetSchema());
			foreach (SubSonic.Where w in wheres)
				qry.AddWhere(w.ColumnName, w.ParameterValue);
			LoadAndCloseReader(qry.ExecuteReader());
			return (ListType)this;
		}

		public void LoadAndCloseReader(IDataReader rdr)
		{
			using (rdr)
			{
				while (rdr.Read())
				{
					T item = new T();
					item.Load(rdr);
					Add(item);
				}
			}
		}
	}
}
