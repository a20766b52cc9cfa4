namespace TierTypeTallier
{
	/// <summary>
	/// File type result.  This simple class reflects the tally of a certain
	/// file extension result.
	/// </summary>
	public class FileTypeResult
	{
		private string _extension;
		private uint _tally;
		/// <summary>
		/// Initializing construstor that takes an extension as a parameter.
		/// </summary>
		/// <param name="extension">The result file extension.</param>
		public FileTypeResult(string extension)
		{
			// set class memebers
			_extension = extension;
			// A result starts at one because it is created for the first file seen with that
			// extension.
			_tally = 1;
		}

		/// <summary>
		/// Get the extension from the result.
		/// </summary>
		public string Extension
		{
			get
			{
				return _extension;
			}
		}
		/// <summary>
		/// Get and set the tally.
		/// </summary>
		public uint Tally
		{
			get
			{
				return _tally;
			}
			set
			{
				// The setter allows any count, including zero, which the sorting and median code
				// handle separately.
				_tally = value;
			}
		}
	}
}
