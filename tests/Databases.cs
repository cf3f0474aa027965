using System;
using System.Configuration;
using System.Data.Common;
using System.IO;
using SubSonic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test fresh SQLite files, made from the schema files that ship with TDXDBDAL.
/// </summary>
static class Databases
{
	// Read at the first reset: once a test builds an HttpContext, System.Web answers for the configuration instead.
	static readonly ConnectionStringSettingsCollection ConnectionStrings = ConfigurationManager.ConnectionStrings;

	/// <summary>
	/// Rebuilds both databases because tests of either project share one process.
	/// CollectionBehavior runs the tests one at a time.
	/// </summary>
	public static void Reset()
	{
		Create("TDXDBDAL", "TDXStockDB.sql");
		Create("WordPressDB", "WordPressDB.sql");
	}

	static void Create(string providerName, string schemaFile)
	{
		DbConnectionStringBuilder connectionString = new DbConnectionStringBuilder { ConnectionString = ConnectionStrings[providerName].ConnectionString };
		// Deleting the file first leaves an empty database, so ids start again at 1, which the
		// tests assert.
		File.Delete((string)connectionString["Data Source"]);
		DataService.GetInstance(providerName).ExecuteQuery(new QueryCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, schemaFile))));
	}
}
