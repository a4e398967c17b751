namespace ICSharpCode.SharpZipLib.Zip
{
	
	/// <summary>
	/// The strategy for <see cref="ZipFile.TestArchive(bool, TestStrategy, ZipTestResultHandler)"/>.
	/// </summary>
	public enum TestStrategy
	{
		/// <summary>
		/// Find the first error only.
		/// </summary>
		FindFirstError,
		/// <summary>
		/// Find all possible errors.
		/// </summary>
		FindAllErrors,
	}
}
