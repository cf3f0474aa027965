// Stand-in for SubSonic 2 (not served by NuGet): providers that run commands on the database
// named by the connection string of the provider's name, through its DbProviderFactory.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace SubSonic
{
	public static class DataService
	{
		public static readonly Dictionary<string, DataProvider> Providers = new Dictionary<string, DataProvider>();

		/// <summary>
		/// Makes a provider on first request from the connection string of that name and keeps it;
		/// the library instead reads its providers from the SubSonicService configuration section.
		/// </summary>
		public static DataProvider GetInstance(string providerName)
		{
			DataProvider provider;
			if (!Providers.TryGetValue(providerName, out provider))
			{
				provider = new DataProvider(providerName);
				Providers.Add(providerName, provider);
			}
			return provider;
		}
	}

	public class DataProvider
	{
		private readonly string connectionString;
		private readonly DbProviderFactory factory;
		private readonly Dictionary<string, TableSchema.Table> schemas = new Dictionary<string, TableSchema.Table>();

		public DataProvider(string name)
		{
			ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
			Name = name;
			connectionString = settings.ConnectionString;
			factory = DbProviderFactories.GetFactory(settings.ProviderName);
		}

		public string Name { get; private set; }

		public void AddSchema(string tableName, TableSchema.Table table)
		{
			schemas[tableName] = table;
		}

		public IDataReader ExecuteReader(QueryCommand cmd)
		{
			return CreateCommand(cmd).ExecuteReader(CommandBehavior.CloseConnection);
		}

		public int ExecuteQuery(QueryCommand cmd)
		{
			using (DbCommand command = CreateCommand(cmd))
			using (command.Connection)
				return command.ExecuteNonQuery();
		}

		public object ExecuteScalar(QueryCommand cmd)
		{
			using (DbCommand command = CreateCommand(cmd))
			using (command.Connection)
				return command.ExecuteScalar();
		}

		private DbCommand CreateCommand(QueryCommand cmd)
		{
			DbConnection connection = factory.CreateConnection();
			connection.ConnectionString = connectionString;
			connection.Open();
			DbCommand command = connection.CreateCommand();
			command.CommandText = cmd.CommandSql;
			foreach (KeyValuePair<string, object> parameter in cmd.Parameters)
			{
				DbParameter dbParameter = command.CreateParameter();
				dbParameter.ParameterName = parameter.Key;
				dbParameter.Value = parameter.Value ?? DBNull.Value;
				command.Parameters.Add(dbParameter);
			}
			return command;
		}
	}
}
