/*
 * Drives NoteController and WplistController on freshly reset tables through insert, fetch by key,
 * fetch by query, in-memory Where and Filter, update and delete. Fetching a missing key gives an
 * empty collection. An update replaces every column, so values passed as null read back as null.
 * Deleting a row that is already gone returns false.
 */
using System;
using System.Linq;
using SubSonic;
using WordPressDB;
using Xunit;

public class WordPressTests
{
	/// <summary>
	/// xUnit makes a new instance per test, so each test starts from empty tables and its inserts
	/// get keys 1 and 2.
	/// </summary>
	public WordPressTests()
	{
		Databases.Reset();
	}

	[Fact]
	public void NoteControllerInsertsFetchesUpdatesAndDeletes()
	{
		NoteController notes = new NoteController();
		notes.Insert("first", 0, new DateTime(2026, 1, 2), "p", "news", "text", 7);
		notes.Insert("second", 1, null, null, "news", null, null);
		Assert.Equal(new[] { "first", "second" }, notes.FetchAll().Select(n => n.Name));
		Note second = notes.FetchByID(2L).Single();
		Assert.Equal(new object[] { 1L, null, "news", null }, new object[] { second.Parent, second.Timee, second.Tag, second.Blogid });
		Assert.Empty(notes.FetchByID(9L));
		Assert.Equal("first", notes.FetchByQuery(new Query(Note.Schema).AddWhere("parent", 0L)).Single().Name);
		Assert.Equal("second", notes.FetchAll().Where("Name", "second").Filter().Single().Name);
		Assert.Equal("first", notes.FetchAll().Where("txt", "text").Filter().Single().Name);

		notes.Update("renamed", 1, 2, null, "p", "news", "text", 8);
		Note first = notes.FetchByID(1L).Single();
		Assert.Equal(new object[] { "renamed", 2L, null, 8L }, new object[] { first.Name, first.Parent, first.Timee, first.Blogid });
		Assert.Equal("second", notes.FetchByID(2L).Single().Name);

		Assert.True(notes.Delete(1L));
		Assert.True(notes.Destroy(2L));
		Assert.False(notes.Destroy(2L));
		Assert.Empty(notes.FetchAll());
	}

	[Fact]
	public void WplistControllerInsertsFetchesUpdatesAndDeletes()
	{
		WplistController sites = new WplistController();
		sites.Insert("blog", "secret", "http://localhost/blog");
		sites.Insert("wiki", "secret", "http://localhost/wiki");
		Assert.Equal(new[] { "blog", "wiki" }, sites.FetchAll().Select(w => w.Namee));
		Assert.Equal("http://localhost/wiki", sites.FetchByID(2L).Single().Url);
		Assert.Empty(sites.FetchByID(9L));
		Assert.Equal("blog", sites.FetchByQuery(new Query(Wplist.Schema).AddWhere("url", "http://localhost/blog")).Single().Namee);
		Assert.Equal("wiki", sites.FetchAll().Where("Namee", "wiki").Filter().Single().Namee);

		sites.Update(1, "blog2", null, "http://localhost/blog2");
		Wplist first = sites.FetchByID(1L).Single();
		Assert.Equal(new object[] { "blog2", null }, new object[] { first.Namee, first.Pwd });
		// The update set row 1's password to null, so only the wiki row still matches.
		Assert.Equal("wiki", sites.FetchAll().Where("pwd", "secret").Filter().Single().Namee);
		Assert.Equal("wiki", sites.FetchByID(2L).Single().Namee);

		Assert.True(sites.Delete(1L));
		Assert.True(sites.Destroy(2L));
		Assert.False(sites.Delete(2L));
		Assert.Empty(sites.FetchAll());
	}
}
