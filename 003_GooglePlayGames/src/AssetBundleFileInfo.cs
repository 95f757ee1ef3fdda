/*
 * Holds a version and a size, both set once by the constructor and then exposed read-only.
 */
using System;

public class AssetBundleFileInfo
{
    private readonly int _version;
    private readonly int _size;

    public AssetBundleFileInfo(int version, int size)
    {
        _version = version;
        _size = size;
    }

    public int Version
    {
        get { return _version; }
    }

    public int Size
    {
        get { return _size; }
    }
}
