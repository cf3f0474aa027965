/*
 * Creates the two databases by running SQL script files that sit beside the executable, then uses
 * each record and controller type once and prints what the store returns. Each section inserts a
 * row, reads it back through another lookup, then changes or removes it.
 */
using System;
using System.IO;
using SubSonic;
using TDXStockDB;
using WordPressDB;

/// <summary>
/// Creates both databases from the shipped schemas and runs each job of the library once, printing what comes back.
/// </summary>
class Program
{
	static void Main()
	{
		// The databases must exist before any record call below. The provider name "WordPressDB"
		// is the same name the note and wplist record classes resolve when they build their
		// schemas.
		CreateDatabase("TDXDBDAL", "TDXStockDB.sql");
		CreateDatabase("WordPressDB", "WordPressDB.sql");

		Stockname.Insert("600000", "PFYH", "Shanghai Pudong Development Bank");
		Stockname.Insert("600036", "ZSYH", null);
		Stockname stock = new Stockname("codee", "600036");
		Console.WriteLine("Stockname 600036: id " + stock.Id + ", " + stock.Namee);
		Stockname.Update(stock.Id, stock.Codee, "CMB", "China Merchants Bank");
		Stockname updated = new Stockname(stock.Id);
		Console.WriteLine("After Update: " + updated.Namee + ", " + updated.F10);
		StocknameCollection stocks = new StocknameCollection().Load();
		// stocks.Count is read before Where and Filter run, because C# evaluates the operands of +
		// from left to right.
		Console.WriteLine(stocks.Count + " stocks, of which named PFYH: " + stocks.Where("Namee", "PFYH").Filter().Count);

		DayLine.Insert(DateTime.Today, 1000, 1100, 990, 500000, 0, "600000", "sh600000.day", 4200, null);
		DayLine day = new DayLine(1L);
		// The ternary prints the word null when ClosePri has no value; plain concatenation would
		// print nothing there.
		Console.WriteLine("DayLine 1: " + day.Codee + " on " + day.Timee.ToString("yyyy-MM-dd") + ", open " + day.OpenPri + ", nums " + day.Nums + ", close " + (day.ClosePri.HasValue ? day.ClosePri.ToString() : "null"));

		NoteController notes = new NoteController();
		notes.Insert("hello", 0, DateTime.Now, null, "news", "First note", null);
		NoteCollection allNotes = notes.FetchAll();
		// Treats the last fetched row as the note just inserted. Indexing needs at least one row,
		// which the insert above supplies.
		Note note = allNotes[allNotes.Count - 1];
		Console.WriteLine(allNotes.Count + " note(s); the last is " + note.Id + ": " + note.Name);
		notes.Update("hello again", note.Id, 0, note.Timee, null, "news", "Edited", null);
		Console.WriteLine("Note " + note.Id + " after Update: " + notes.FetchByID(note.Id)[0].Name);
		Console.WriteLine("Delete note " + note.Id + ": " + notes.Delete(note.Id));

		WplistController sites = new WplistController();
		sites.Insert("blog", "secret", "http://localhost/blog");
		WplistCollection allSites = sites.FetchAll();
		Wplist site = allSites[allSites.Count - 1];
		Console.WriteLine(allSites.Count + " site(s); the last is " + site.Id + ": " + site.Namee + " at " + site.Url);
		Console.WriteLine("Destroy site " + site.Id + ": " + sites.Destroy(site.Id));
	}

	static void CreateDatabase(string providerName, string schemaFile)
	{
		// The script path is built from the application base directory rather than the working
		// directory, and the whole file goes to the provider as a single query command.
		DataService.GetInstance(providerName).ExecuteQuery(new QueryCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, schemaFile))));
	}
}
