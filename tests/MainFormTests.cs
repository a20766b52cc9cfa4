using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TierTypeTallier.Tests
{
	/// <summary>
	/// The jobs of the main window, on a folder of ten files tallied in a working folder of
	/// its own.
	/// </summary>
	public class MainFormTests : IDisposable
	{
		private readonly string _root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		private readonly string _startFolder = Directory.GetCurrentDirectory();
		private readonly MainForm _form = new MainForm();
		/// <summary>
		/// Makes four .zip, three .gz in a subfolder, two .html and a Makefile, and tallies them.
		/// </summary>
		public MainFormTests()
		{
			string[] names = { "a.zip", "b.zip", "c.zip", "d.zip", "sub/a.gz", "sub/b.gz", "sub/c.gz", "a.html", "b.html", "Makefile" };
			Directory.CreateDirectory(Path.Combine(_root, "files", "sub"));
			Directory.CreateDirectory(Path.Combine(_root, "work"));
			foreach(string name in names)
			{
				File.WriteAllText(Path.Combine(_root, "files", name), name);
			}
			Directory.SetCurrentDirectory(Path.Combine(_root, "work"));
			_form.Tally(Path.Combine(_root, "files"));
		}
		/// <summary>
		/// Goes back to the first working folder and removes the test's folders.
		/// </summary>
		public void Dispose()
		{
			Directory.SetCurrentDirectory(_startFolder);
			_form.Dispose();
			Directory.Delete(_root, true);
		}
		/// <summary>
		/// A grid's rows, each with its cells joined by spaces.
		/// </summary>
		private static string[] Lines(DataGridView grid)
		{
			return grid.Rows.Cast<DataGridViewRow>().Select(row => string.Join(" ", row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value))).ToArray();
		}
		/// <summary>
		/// Calls one of the grip's mouse handlers.
		/// </summary>
		private void Mouse(string handler, MouseButtons button, int y)
		{
			typeof(ControlExtender).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_form.resultsGrip, new object[] { new MouseEventArgs(button, 1, 0, y, 0) });
		}
		/// <summary>
		/// Each extension shows with its count and percent, a file without one as No Extension.
		/// </summary>
		[Fact]
		public void TallyFillsResults()
		{
			string[] expected = { ".gz 3 30.0", ".html 2 20.0", ".zip 4 40.0", "No Extension 1 10.0" };
			Assert.Equal(expected, Lines(_form.resultsGrid).OrderBy(line => line, StringComparer.Ordinal));
		}
		/// <summary>
		/// The six analysis rows with their values.
		/// </summary>
		[Fact]
		public void TallyFillsAnalysis()
		{
			string[] expected = { "Longest Extension (5 chars) .html", "Shortest Extension .gz", "Highest Quantity .zip (4)", "Mean Quantity 2", "Median Quantity 3 (.gz)", "Compressed Files 7" };
			Assert.Equal(expected, Lines(_form.analysisGrid));
		}
		/// <summary>
		/// The raw results file holds a line "extension-without-dot count" per entry.
		/// </summary>
		[Fact]
		public void TallyWritesRawResults()
		{
			string[] expected = { "No Extension 1", "gz 3", "html 2", "zip 4" };
			Assert.Equal(expected, File.ReadAllLines(Properties.Resources.TallyResultsFileName).OrderBy(line => line, StringComparer.Ordinal));
		}
		/// <summary>
		/// The analysis file holds a line "name value" per analysis row.
		/// </summary>
		[Fact]
		public void TallyWritesAnalysis()
		{
			Assert.Equal(Lines(_form.analysisGrid), File.ReadAllLines(Properties.Resources.AnalysisFileName));
		}
		/// <summary>
		/// A left-button drag on the grip changes its panel's height by the distance moved; a move with no button leaves it.
		/// </summary>
		[Fact]
		public void DragResizesPanel()
		{
			Control panel = _form.resultsGrip.Parent;
			int height = panel.Height;
			Mouse("OnMouseDown", MouseButtons.Left, 2);
			Mouse("OnMouseMove", MouseButtons.None, 40);
			Assert.Equal(height, panel.Height);
			Mouse("OnMouseMove", MouseButtons.Left, 32);
			Assert.Equal(height + 30, panel.Height);
		}
		/// <summary>
		/// A folder with no files clears both grids and adds no analysis rows.
		/// </summary>
		[Fact]
		public void EmptyFolderGivesNoAnalysis()
		{
			Directory.Delete(Path.Combine(_root, "files"), true);
			Directory.CreateDirectory(Path.Combine(_root, "files"));
			_form.Tally(Path.Combine(_root, "files"));
			Assert.Empty(_form.resultsGrid.Rows);
			Assert.Empty(_form.analysisGrid.Rows);
		}
	}
}
