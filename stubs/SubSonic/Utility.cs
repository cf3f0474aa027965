// Stand-in for SubSonic 2 (not served by NuGet): value conversion.
using System;
using System.Data;
using System.Globalization;

namespace SubSonic.Utilities
{
	public static class Utility
	{
		/// <summary>
		/// Converts a stored value to the given type (a nullable type to its underlying type); null and DBNull give null.
		/// </summary>
		public static object ChangeType(object value, Type conversionType)
		{
			if (value == null || value == DBNull.Value)
				return null;
			conversionType = Nullable.GetUnderlyingType(conversionType) ?? conversionType;
			if (conversionType.IsInstanceOfType(value))
				return value;
			return Convert.ChangeType(value, conversionType, CultureInfo.InvariantCulture);
		}

		public static Type GetSystemType(DbType dbType)
		{
			switch (dbType)
			{
				case DbType.Int64:
					return typeof(long);
				case DbType.DateTime:
					return typeof(DateTime);
				default:
					return typeof(string);
			}
		}
	}
}
