/*
 * Checks that DayLine's static Insert and Update store each column, and that loading by key reads
 * nullable columns back as null. The second row, inserted with null for its last two values, loads
 * with null Nums and ClosePri, and updating row 1 leaves row 2's OpenPri of 2000 unchanged.
 */
using System;
using TDXStockDB;
using Xunit;

public class DayLineTests
{
	[Fact]
	public void InsertUpdateAndLoadKeepNullableColumns()
	{
		Databases.Reset();
		DateTime day = new DateTime(2026, 12, 10);
		DayLine.Insert(day, 1000, 1100, 990, 500000, 0, "600000", "sh600000.day", 4200, 1050);
		DayLine.Insert(day, 2000, 2100, 1990, 600000, 0, "600036", "sh600036.day", null, null);
		DayLine first = new DayLine(1L);
		Assert.Equal(day, first.Timee);
		Assert.Equal(new long?[] { 1100, 4200, 1050 }, new[] { first.HiPri, first.Nums, first.ClosePri });
		DayLine second = new DayLine(2L);
		Assert.Null(second.Nums);
		Assert.Null(second.ClosePri);

		DayLine.Update(1, day.AddDays(1), 1001, 1101, 991, 500001, 1, "600000", "sh600000.day", null, 1060);
		first = new DayLine(1L);
		Assert.Equal(new object[] { day.AddDays(1), 1101L, 1L, null, 1060L }, new object[] { first.Timee, first.HiPri, first.Rev, first.Nums, first.ClosePri });
		Assert.Equal(2000, new DayLine(2L).OpenPri);
	}
}
