namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Delegate invoked during <see cref="ZipFile.TestArchive(bool, TestStrategy, ZipTestResultHandler)">testing
	/// zip entries</see>
	/// </summary>
	public delegate void ZipTestResultHandler(TestStatus status, string message);
}
