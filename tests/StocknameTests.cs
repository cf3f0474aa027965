/*
 * Exercises Stockname and StocknameCollection on a freshly reset database with two rows: key 1
 * with code 600000 and F10 "bank", and key 2 with code 600036 and F10 null. The tests cover
 * loading, static insert and update, change tracking and saving through IActiveRecord, in-memory
 * filtering, XML and DataTable copies, validation, a posted form and Inspect. The asserted keys
 * rely on each test starting from empty tables.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;
using SubSonic;
using TDXStockDB;
using Xunit;

public class StocknameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset and these two inserts run before
	/// every test.
	/// </summary>
	public StocknameTests()
	{
		Databases.Reset();
		Stockname.Insert("600000", "PFYH", "bank");
		Stockname.Insert("600036", "ZSYH", null);
	}

	[Fact]
	public void InsertStoresEachStockUnderANewId()
	{
		Stockname second = new Stockname(2L);
		Assert.True(second.IsLoaded);
		Assert.Equal("600036", second.Codee);
		Assert.Equal("ZSYH", second.Namee);
		Assert.Null(second.F10);
		Assert.Equal("bank", new Stockname(1L).F10);
	}

	[Fact]
	public void UpdateChangesOnlyThatRow()
	{
		Stockname.Update(1, "600001", "HGGF", null);
		Stockname first = new Stockname(1L);
		Assert.Equal("600001", first.Codee);
		Assert.Equal("HGGF", first.Namee);
		Assert.Null(first.F10);
		Assert.Equal("ZSYH", new Stockname(2L).Namee);
	}

	[Fact]
	public void LoadsByKeyOrByColumnAndMissesQuietly()
	{
		Assert.Equal(2L, new Stockname("codee", "600036").Id);
		Stockname missing = new Stockname(9L);
		Assert.False(missing.IsLoaded);
		Assert.Null(missing.Codee);
	}

	[Fact]
	public void CollectionLoadsAllAndFiltersInMemory()
	{
		Stockname.Insert("600016", "ZSYH", null);
		StocknameCollection stocks = new StocknameCollection().Load();
		Assert.Equal(3, stocks.Count);
		// The next assertion reads stocks itself, so Filter is expected to narrow this list in
		// place, leaving the two ZSYH rows, 600036 then 600016.
		stocks.Where("Namee", "ZSYH").Filter();
		Assert.Equal(new[] { "600036", "600016" }, stocks.ConvertAll(s => s.Codee));
		Assert.Equal("600000", Assert.Single(new StocknameCollection().Load().Where("f10", "bank").Filter()).Codee);
	}

	[Fact]
	public void SavesThroughIActiveRecordAndTracksChanges()
	{
		IActiveRecord record = new Stockname();
		record.SetColumnValue("codee", "601398");
		record.SetColumnValue("Namee", "GSYH");
		Assert.True(record.IsDirty);
		Assert.StartsWith("INSERT", record.GetSaveCommand().CommandSql);
		record.Save();
		Assert.False(record.IsNew);
		Assert.False(record.IsDirty);
		Assert.Null(record.GetSaveCommand());
		// SetColumnValue marks a column dirty only when the value differs by Equals from the one
		// it holds, so writing GSYH again leaves the record clean.
		record.SetColumnValue("Namee", "GSYH");
		Assert.False(record.IsDirty);
		record.SetColumnValue("Namee", "ICBC");
		Assert.StartsWith("UPDATE", record.GetSaveCommand().CommandSql);
		record.Save();
		Assert.Equal("ICBC", new Stockname(record.GetPrimaryKeyValue()).Namee);
		// Save stored the key returned by the insert in the record; it is 3 because the
		// constructor already inserted keys 1 and 2.
		Assert.Equal(3L, record.GetPrimaryKeyValue());
	}

	[Fact]
	public void XmlRoundTripKeepsTheValues()
	{
		Stockname stock = new Stockname(1L);
		Stockname copy = (Stockname)stock.NewFromXML(stock.ToXML());
		Assert.Equal(new object[] { 1L, "600000", "PFYH", "bank" }, new object[] { copy.Id, copy.Codee, copy.Namee, copy.F10 });
	}

	[Fact]
	public void CopiesToAndFromADataTable()
	{
		DataTable table = new DataTable();
		new Stockname(1L).CopyTo(table);
		new Stockname(2L).CopyTo(table);
		Assert.Equal("ZSYH", table.Rows[1]["Namee"]);
		Assert.Equal(DBNull.Value, table.Rows[1]["f10"]);
		Stockname copy = new Stockname();
		copy.CopyFrom(table.Rows[0]);
		Assert.Equal(new object[] { 1L, "600000", "PFYH", "bank" }, new object[] { copy.Id, copy.Codee, copy.Namee, copy.F10 });
	}

	[Fact]
	public void ValidationFindsMissingOverlongAndMistypedValues()
	{
		Assert.False(Validated(s => { }).HasErrors());
		Assert.True(Validated(s => s.Codee = null).HasErrors());
		// The base record has 50 characters in Namee and passes, so 51 is the first length
		// expected to exceed the column's limit.
		Assert.True(Validated(s => s.Namee = new string('x', 51)).HasErrors());
		// ValidateColumnSettings records an error when a value cannot be converted to its column's
		// system type, as abc is expected to fail for ID.
		Assert.True(Validated(s => s.SetColumnValue("ID", "abc")).HasErrors());
	}

	static IActiveRecord Validated(Action<Stockname> change)
	{
		Stockname stock = new Stockname { Codee = "600000", Namee = new string('x', 50) };
		change(stock);
		IActiveRecord record = stock;
		record.ValidateColumnSettings();
		return record;
	}

	[Fact]
	public void LoadFromPostTakesTheFormValues()
	{
		HttpContext.Current = new HttpContext(new FormPost("ID=5&codee=600519&Namee=GZMT"));
		try
		{
			Stockname stock = new Stockname();
			stock.LoadFromPost();
			Assert.Equal(new object[] { 5L, "600519", "GZMT", null }, new object[] { stock.Id, stock.Codee, stock.Namee, stock.F10 });
		}
		finally
		{
			// Cleared in finally so that later tests run without a current context even when an
			// assertion above fails.
			HttpContext.Current = null;
		}
	}

	/// <summary>
	/// A worker request that reports a POST with the given url-encoded body, enough for HttpRequest
	/// to parse Request.Form without a web server.
	/// </summary>
	class FormPost : SimpleWorkerRequest
	{
		readonly byte[] body;

		public FormPost(string form) : base("/", Environment.CurrentDirectory, "default.aspx", "", TextWriter.Null)
		{
			body = Encoding.ASCII.GetBytes(form);
		}

		public override string GetHttpVerbName() { return "POST"; }
		public override byte[] GetPreloadedEntityBody() { return body; }

		public override string GetKnownRequestHeader(int index)
		{
			if (index == HeaderContentType)
				return "application/x-www-form-urlencoded";
			return index == HeaderContentLength ? body.Length.ToString() : base.GetKnownRequestHeader(index);
		}
	}

	[Fact]
	public void InspectListsTheColumnsAndDeepTheirDirtyFlags()
	{
		Stockname stock = new Stockname(1L);
		Assert.Equal(string.Join(Environment.NewLine, "stockname", "ID: 1", "codee: 600000", "Namee: PFYH", "f10: bank"), stock.Inspect());
		stock.Namee = "PFYH2";
		Assert.Contains("Namee: PFYH2 (dirty)", stock.Inspect(true));
		Assert.Contains("codee: 600000 (clean)", stock.Inspect(true));
	}
}
