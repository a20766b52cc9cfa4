using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TierTypeTallier
{
	/// <summary>
	/// The main window: a folder to tally, the tally and its analysis.
	/// </summary>
	class MainForm : Form
	{
		/// <summary>
		/// The folder whose files are tallied.
		/// </summary>
		internal TextBox folderTextBox = new TextBox();
		/// <summary>
		/// The tally, one row an extension.
		/// </summary>
		internal DataGridView resultsGrid = new DataGridView();
		/// <summary>
		/// The analysis of the tally, one row a name and value.
		/// </summary>
		internal DataGridView analysisGrid = new DataGridView();
		/// <summary>
		/// The grip at the bottom of the results panel that resizes it.
		/// </summary>
		internal ControlExtender resultsGrip = new ControlExtender();
		/// <summary>
		/// Constructor of class MainForm: lays out the controls.
		/// </summary>
		public MainForm()
		{
			Text = Application.ProductName;
			ClientSize = new System.Drawing.Size(480, 480);
			Button tallyButton = new Button();
			tallyButton.Text = "Tally";
			tallyButton.Dock = DockStyle.Right;
			tallyButton.Click += OnTallyClick;
			folderTextBox.Dock = DockStyle.Fill;
			Panel folderPanel = new Panel();
			folderPanel.Dock = DockStyle.Top;
			folderPanel.Height = tallyButton.Height;
			folderPanel.Controls.Add(folderTextBox);
			folderPanel.Controls.Add(tallyButton);
			SetUpGrid(resultsGrid, "Extension", "Tally", "Percent");
			resultsGrip.Dock = DockStyle.Bottom;
			resultsGrip.Height = 6;
			Panel resultsPanel = new Panel();
			resultsPanel.Dock = DockStyle.Top;
			resultsPanel.Height = 200;
			resultsPanel.Controls.Add(resultsGrid);
			resultsPanel.Controls.Add(resultsGrip);
			SetUpGrid(analysisGrid, "Name", "Value");
			// docking goes from the last control added to the first
			Controls.Add(analysisGrid);
			Controls.Add(resultsPanel);
			Controls.Add(folderPanel);
		}
		/// <summary>
		/// Makes a grid read-only and fill its parent, with the columns given.
		/// </summary>
		/// <param name="grid">The grid to set up.</param>
		/// <param name="columns">The names of its columns.</param>
		private static void SetUpGrid(DataGridView grid, params string[] columns)
		{
			grid.Dock = DockStyle.Fill;
			grid.ReadOnly = true;
			// the log methods write every row, and the new-row line has no values
			grid.AllowUserToAddRows = false;
			foreach(string column in columns)
			{
				grid.Columns.Add(column, column);
			}
		}
		/// <summary>
		/// Tally button handler: an unusable folder shows its error.
		/// </summary>
		/// <param name="sender">The button.</param>
		/// <param name="e">Click event args.</param>
		private void OnTallyClick(object sender, EventArgs e)
		{
			try
			{
				Tally(folderTextBox.Text);
			}
			catch(Exception exception)
			{
				MessageBox.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Tallies every file under the folder by extension, shows the tally and its
		/// analysis and writes both to their files.
		/// </summary>
		/// <param name="folder">The folder to tally, subfolders included.</param>
		internal void Tally(string folder)
		{
			List<FileTypeResult> list = new List<FileTypeResult>();
			uint filesProcessed = 0;
			foreach(string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
			{
				string extension = Path.GetExtension(file);
				FileTypeResult result = list.Find(entry => entry.Extension == extension);
				if(null == result)
				{
					// a result starts at one
					list.Add(new FileTypeResult(extension));
				}
				else
				{
					++result.Tally;
				}
				++filesProcessed;
			}
			ResultAnalysis.LoadResultsIntoTable(list, resultsGrid, filesProcessed);
			analysisGrid.Rows.Clear();
			// the analysis needs one entry at least
			if(filesProcessed > 0)
			{
				ResultAnalysis.AddLongestExtension(list, analysisGrid);
				ResultAnalysis.AddShortestExtension(list, analysisGrid);
				ResultAnalysis.AddHighestQuantity(list, analysisGrid);
				ResultAnalysis.AddMeanQuantity(list, analysisGrid);
				ResultAnalysis.AddMedianQuantity(list, analysisGrid);
				ResultAnalysis.AddCompressedFileCount(list, analysisGrid);
			}
			ResultAnalysis.LogTallyResults(list);
			ResultAnalysis.LogAnalysis(analysisGrid);
		}
	}
}
