using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace TierTypeTallier
{
	/// <summary>
	/// This is the helper class for all of the results analysis methods.
	/// They are seperated as individual methods so that they can be
	/// customized and used for specific analysis purposes, or
	/// combined to form a complete results analysis.  
	/// </summary>
	static class ResultAnalysis
	{
		/// <summary>
		/// This method returns the file extension that is the longest in the
		/// provided list of file extentions.
		/// </summary>
		/// <param name="list">List of file extentions.</param>
		/// <param name="dgv">DataGridView to put the results in.</param>
		public static void AddLongestExtension(List<FileTypeResult> list, DataGridView dgv)
		{
			// Starting empty means any non-empty extension wins; ties keep the first one found,
			// and an empty list reports zero chars.
			string ext = string.Empty;
			//find the largest file extention
			foreach(FileTypeResult entry in list)
			{
				if(!string.IsNullOrEmpty(entry.Extension))
				{
					if(entry.Extension.Length > ext.Length)
					{
						ext = entry.Extension;
					}
				}
			}
			string result = String.Format("({0} chars) {1}", ext.Length, ext);
			dgv.Rows.Add("Longest Extension", result);
		}
		/// <summary>
		/// This method returns the file extension that is shortest in the
		/// provided list of file extensions.
		/// </summary>
		/// <param name="list">List of file extensions.</param>
		/// <param name="dgv">DataGridView to put the results in.</param>
		public static void AddShortestExtension(List<FileTypeResult> list, DataGridView dgv)
		{
			// Starting empty means the first non-empty extension is taken, then any shorter one;
			// if no entry has an extension, the empty one is shown.
			string ext = string.Empty;
			foreach(FileTypeResult entry in list)
			{
				if(!string.IsNullOrEmpty(entry.Extension))
				{
					if(ext.Length == 0 || entry.Extension.Length < ext.Length)
					{
						ext = entry.Extension;
					}
				}
			}
			dgv.Rows.Add("Shortest Extension", ext);
		}
		/// <summary>
		/// This method finds the file extension that occurs the most times in the 
		/// provided list of file extentions.
		/// </summary>
		/// <param name="list">List of file extensions.</param>
		/// <param name="dgv">DataGridView to put the results in.</param>
		public static void AddHighestQuantity(List<FileTypeResult> list, DataGridView dgv)
		{
			// Using >= against the stub's tally of one, as the sort does, means the last entry with
			// the highest tally is taken, so the stub never stays.
			FileTypeResult highest = new FileTypeResult("stub");
			foreach(FileTypeResult entry in list)
			{
				if(entry.Tally >= highest.Tally)
				{
					highest = entry;
				}
			}
			string result = String.Format("{0} ({1})", highest.Extension, highest.Tally);
			dgv.Rows.Add("Highest Quantity", result);
		}
		/// <summary>
		/// This method computes the mean (average) of file extentions in
		/// the file extension list provided.
		/// </summary>
		/// <param name="list">List of file extensions.</param>
		/// <param name="dgv">DataGridView to put the results in.</param>
		public static void AddMeanQuantity(List<FileTypeResult> list, DataGridView dgv)
		{
			uint totalFiles = 0;
			foreach(FileTypeResult entry in list)
			{
				totalFiles += entry.Tally;
			}
			// Integer division truncates, e.g. 7 files over 2 extensions gives 3; an empty list
			// divides by zero.
			uint average = totalFiles/ (uint)list.Count;
			dgv.Rows.Add("Mean Quantity", average);
		}
		/// <summary>
		/// This method comupet the amount of compressed files in the list of
		/// file extentsions provided.
		/// </summary>
		/// <param name="list">List of file extensions.</param>
		/// <param name="dgv">DataGridView to put the results in.</param>
		public static void AddCompressedFileCount(List<FileTypeResult> list, DataGridView dgv)
		{
			// put the extensions in an array
			string[] compressedFileExtensionTypes = Properties.Resources.CompressedExtensions.Split(' ');
			// determine the amount of compressed files we found
			uint count = 0;
			// check each extension for a match
			foreach(FileTypeResult entry in list)
			{
				// this is the one we are after, so check it against our list.
				for(int i = 0; i < compressedFileExtensionTypes.Length; ++i)
				{
					// Adds the files behind each matching extension; the match is exact and
					// case-sensitive against the space-separated resource.
					if(entry.Extension == compressedFileExtensionTypes[i])
					{
						// found one, so add its files and exit inner loop
						count += entry.Tally;
						break;
					}
				}
			}
			dgv.Rows.Add("Compressed Files", count);
		}
		/// <summary>
		/// This method sorts the provided file extension list.
		/// </summary>
		/// <param name="list">List of file extensions.</param>
		/// <returns>The sorted list.</returns>
		public static List<FileTypeResult> SortFileTypeListByTally(List<FileTypeResult> list)
		{
			// our sorted result
			List<FileTypeResult> sortedList = new List<FileTypeResult>();
			// copy the actual list to change it to the sorted result
			List<FileTypeResult> ftrList = new List<FileTypeResult>(list);

			// remove all 0 tallys off the actual results
			for(int i = 0; i < ftrList.Count; ++i)
			{
				if(ftrList[i].Tally == 0)
				{
					sortedList.Add(ftrList[i]);
					ftrList.RemoveAt(i--);
				}
			}

			// find the sorted result here
			while(ftrList.Count > 0)
			{
				// find the highest value in the list
				FileTypeResult current = new FileTypeResult("stub");
				for(int i = 0; i < ftrList.Count; ++i)
				{
					// Using >= against the stub's tally of one means the last entry with the
					// highest tally is taken; no zero tally is left here, so the stub never stays.
					if(ftrList[i].Tally >= current.Tally)
					{
						current = ftrList[i];
					}
				}
				// remove the highest value from the list and put it in the sorted list
				sortedList.Add(current);
				// Remove drops the first reference-equal instance, so each chosen entry leaves
				// exactly once and the loop ends.
				ftrList.Remove(current);
			}

			// Zero-tally entries that were moved out first end up at the front, ahead of the
			// descending tallies.
			return sortedList;
		}
		/// <summary>
		/// This method computes the median of the list provided.
		/// </summary>
		/// <param name="list">List of file extensions.</param>
		/// <param name="dgv">DataGridView to put the results in.</param>
		public static void AddMedianQuantity(List<FileTypeResult> list, DataGridView dgv)
		{
			list = SortFileTypeListByTally(list);

			// For an even count this takes the lower middle index, e.g. 4 items gives index 1; an
			// empty list throws.
			int center = (list.Count - 1) / 2;
			string result = String.Format("{0} ({1})", list[center].Tally, list[center].Extension);
			dgv.Rows.Add("Median Quantity", result);
		}
		/// <summary>
		/// This method writes a file to return just the 'raw' results to a file
		/// that can be used for subsequent searches.
		/// </summary>
		/// <param name="list">List of file extensions.</param>
		public static void LogTallyResults(List<FileTypeResult> list)
		{
			TextWriter tallyResultsFile = null;
			try
			{				
				tallyResultsFile = new StreamWriter(Properties.Resources.TallyResultsFileName);
				// get all 
				foreach(FileTypeResult entry in list)
				{
					// get the actual result of 
					string actualResult = string.Empty;
					if(!string.IsNullOrEmpty(entry.Extension))
					{
						// Drops the first character, the leading dot, so ".txt" is written as
						// "txt".
						actualResult = entry.Extension.Remove(0, 1);
					}
					else
					{
						actualResult = "No Extension";
					}
					tallyResultsFile.WriteLine(actualResult + " " + entry.Tally.ToString());
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(null != tallyResultsFile)
				{
					tallyResultsFile.Close();
				}
			}
		}
		/// <summary>
		/// This method writes the analysis file to be used by the 
		/// LogViewer.  I parses the DataGridView and creates
		/// a file to put the analysis in.
		/// </summary>
		/// <param name="dgv">The DataGridView that has the results.</param>
		public static void LogAnalysis(DataGridView dgv)
		{
			TextWriter analysisFile = null;
			try
			{				
				analysisFile = new StreamWriter(Properties.Resources.AnalysisFileName);

				// parse the datagridview now
				foreach(DataGridViewRow row in dgv.Rows)
				{
					// Each row is written as "name value"; a cell with a null value throws and the
					// error is shown to the user.
					analysisFile.WriteLine(row.Cells[0].Value.ToString() + " " + row.Cells[1].Value.ToString());
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(null != analysisFile)
				{
					analysisFile.Close();
				}
			}
		}
		/// <summary>
		/// Puts the results into a table.
		/// </summary>
		/// <param name="list">List of file extensions.</param>
		/// <param name="gridView">The DatagridView to put the results in.</param>
		/// <param name="filesProcessed">The amount of files processed during this start.</param>
		public static void LoadResultsIntoTable(List<FileTypeResult> list, DataGridView gridView, uint filesProcessed)
		{
			gridView.SuspendLayout();
			// clear rows first
			gridView.Rows.Clear();
			decimal percent;
			foreach(FileTypeResult entry in list)
			{
				// The tally's share of all processed files, e.g. 3 of 8 gives 37.5; zero files
				// processed throws DivideByZeroException.
				percent = (decimal)entry.Tally / filesProcessed * 100;
				// round it
				percent = Math.Round(percent, 4);
				if(entry.Extension != string.Empty)
				{
					// just add the entry
					gridView.Rows.Add(entry.Extension, entry.Tally, percent);
				}
				else
				{
					// exception!  no extention
					gridView.Rows.Add("No Extension", entry.Tally, percent);
				}
			}
			gridView.ResumeLayout();
		}
	}
}
