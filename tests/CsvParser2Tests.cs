/*
 * Checks CsvParser2.Parse on inline text: quoted cells keep commas and turn doubled quotes into
 * one, both line endings split rows, blank lines give no row and a trailing comma gives an empty
 * last cell.
 */
using Xunit;

public class CsvParser2Tests
{
	[Fact]
	public void QuotedCellsKeepCommasAndDoubledQuotes()
	{
		string[][] grid = CsvParser2.Parse("item,nome\n1,\"Feijão, carioca\"\n2,\"Pão \"\"francês\"\"\"");

		Assert.Equal(new[] { "1", "Feijão, carioca" }, grid[1]);
		Assert.Equal(new[] { "2", "Pão \"francês\"" }, grid[2]);
	}

	[Fact]
	public void BothLineEndsSplitRowsAndBlankLinesAreSkipped()
	{
		string[][] grid = CsvParser2.Parse("a,b\r\n1,2\n\r\n3,\n");

		Assert.Equal(3, grid.Length);
		Assert.Equal(new[] { "1", "2" }, grid[1]);
		Assert.Equal(new[] { "3", "" }, grid[2]);
	}
}
