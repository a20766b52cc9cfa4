using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace TierTypeTallier.Tests
{
	/// <summary>
	/// The rules of ResultAnalysis, on a grid as the main window has it.
	/// </summary>
	public class ResultAnalysisTests
	{
		/// <summary>
		/// Makes a result with the given tally.
		/// </summary>
		private static FileTypeResult Result(string extension, uint tally)
		{
			FileTypeResult result = new FileTypeResult(extension);
			result.Tally = tally;
			return result;
		}
		/// <summary>
		/// A name and value grid with no new-row line.
		/// </summary>
		private static DataGridView Grid()
		{
			DataGridView grid = new DataGridView();
			grid.Columns.Add("Name", "Name");
			grid.Columns.Add("Value", "Value");
			grid.AllowUserToAddRows = false;
			return grid;
		}
		/// <summary>
		/// The sort puts the highest tally first and of equal tallies the later one first;
		/// the median is the sorted entry at (Count - 1) / 2; zero tallies, first and side by
		/// side, are all moved out first and the sort ends.
		/// </summary>
		[Fact]
		public void SortAndMedian()
		{
			List<FileTypeResult> list = new List<FileTypeResult> { Result(".a", 2), Result(".b", 3), Result(".c", 2), Result(".d", 1) };
			Assert.Equal(new[] { ".b", ".c", ".a", ".d" }, ResultAnalysis.SortFileTypeListByTally(list).Select(entry => entry.Extension));
			DataGridView grid = Grid();
			ResultAnalysis.AddMedianQuantity(list, grid);
			Assert.Equal("Median Quantity", grid.Rows[0].Cells[0].Value);
			Assert.Equal("2 (.c)", grid.Rows[0].Cells[1].Value);
			List<FileTypeResult> zeros = new List<FileTypeResult> { Result(".z", 0), Result(".y", 0), Result(".b", 3) };
			Task<List<FileTypeResult>> sort = Task.Run(() => ResultAnalysis.SortFileTypeListByTally(zeros));
			Assert.True(sort.Wait(5000));
			Assert.Equal(new[] { ".z", ".y", ".b" }, sort.Result.Select(entry => entry.Extension));
		}
		/// <summary>
		/// Highest quantity names an extension when all tallies are one, the shortest extension
		/// skips an empty first one, and compressed files count files, not extensions.
		/// </summary>
		[Fact]
		public void RowsOnGoodInput()
		{
			DataGridView grid = Grid();
			ResultAnalysis.AddHighestQuantity(new List<FileTypeResult> { Result(".a", 1), Result(".bb", 1) }, grid);
			List<FileTypeResult> list = new List<FileTypeResult> { Result("", 1), Result(".zip", 3), Result(".gz", 1), Result(".txt", 2) };
			ResultAnalysis.AddShortestExtension(list, grid);
			ResultAnalysis.AddCompressedFileCount(list, grid);
			Assert.Equal(".bb (1)", grid.Rows[0].Cells[1].Value);
			Assert.Equal(".gz", grid.Rows[1].Cells[1].Value);
			Assert.Equal(4u, grid.Rows[2].Cells[1].Value);
		}
	}
}
