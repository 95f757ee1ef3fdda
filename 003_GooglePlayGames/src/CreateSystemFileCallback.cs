/// <summary>
/// Told of every file the updater writes. On iOS such files are kept out of the device backup.
/// </summary>
public class CreateSystemFileCallback
{
    private static readonly CreateSystemFileCallback INSTANCE = new CreateSystemFileCallback();

    public static CreateSystemFileCallback Instance { get { return INSTANCE; } }

    public void AddFile(string path)
    {
#if UNITY_IOS
        UnityEngine.iOS.Device.SetNoBackupFlag(path);
#endif
    }
}
