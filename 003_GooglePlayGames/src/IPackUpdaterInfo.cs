/// <summary>
/// GetExpansionFileVersion takes a path, so it can read the path that GetExpansionFilePath returns.
/// </summary>
public interface IPackUpdaterInfo {
	/// <summary>
	/// Gets the expansion file path.
	/// </summary>
	/// <returns>The expansion file path.</returns>
	string GetExpansionFilePath();

	/// <summary>
	/// Gets the expansion file version.
	/// </summary>
	/// <returns>The expansion file version.</returns>
	/// <param name="expansionFilePath">Expansion file path.</param>
	string GetExpansionFileVersion(string expansionFilePath);

	/// <summary>
	/// Determines whether this instance is need download expansion file.
	/// </summary>
	/// <returns><c>true</c> if this instance is need download expansion file; otherwise, <c>false</c>.</returns>
	bool IsNeedDownloadExpansionFile();

	/// <summary>
	/// Fetchs the expansion file from google play.
	/// </summary>
	void FetchExpansionFile();

	/// <summary>
	/// Afters the unpack.
	/// </summary>
	void AfterUnpack();
}
