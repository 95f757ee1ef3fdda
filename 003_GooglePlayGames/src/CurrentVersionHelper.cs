/*
 * Reads and writes the installed version string kept in version.txt under the local version
 * directory. Reading returns the trimmed text, or null when the file does not exist. Writing
 * creates the directory when needed, overwrites the file and registers its path with
 * CreateSystemFileCallback.
 */
using System.IO;

public static class CurrentVersionHelper
{
    const string CURRENT_GLOBAL_VERSION_NAME = "version.txt";

    public static string ReadCurrentVersion()
    {
        string path = Path.Combine(FileLocationConsts.LOCAL_VERSION_DIRECTORY, CURRENT_GLOBAL_VERSION_NAME);
        return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
    }

    public static void WriteCurrentVersion(string newCurrentVersion)
    {
        string path = Path.Combine(FileLocationConsts.LOCAL_VERSION_DIRECTORY, CURRENT_GLOBAL_VERSION_NAME);

        string directory = Path.GetDirectoryName(path);
        if (directory != null && !Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }
        File.WriteAllText(path, newCurrentVersion);
        CreateSystemFileCallback.Instance.AddFile(path);
    }
}
