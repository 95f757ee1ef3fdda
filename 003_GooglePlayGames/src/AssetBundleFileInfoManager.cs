/*
 * Keeps a bundle-name-to-size table that Update rebuilds from the single .ndb listing in the local
 * system directory. Get reads the table and returns 1000 for any name not found, so every lookup
 * gets that value until Update has run.
 */
using System;
using System.Collections.Generic;
using System.IO;

using UnityDI;
using UnityEngine;

// Manager and DB for storing AssetBundle size info

public class AssetBundleFileInfoManager : IDependent
{
    // DATA
    
    private readonly IDictionary<string, int> _assetBundleSizes = new Dictionary<string, int>();
    
    // IDEPENDENT
    
    public void OnInjected()
    {
    }
    
    // POLLING
    
    public void Update()
    {
        // Clearing first means a skipped or failed read leaves an empty table rather than stale
        // entries.
        _assetBundleSizes.Clear();
        
        try
        {
            var files = Directory.GetFiles(FileLocationConsts.LOCAL_SYSTEM_DIRECTORY, "*.ndb", SearchOption.TopDirectoryOnly);
            // With zero or several .ndb files the method returns and the table stays empty.
            if (files.Length != 1)
            {
                return;
            }
    
            var lines = File.ReadAllLines(files[0]);
            foreach (var line in lines)
            {
                var kvp = line.Split(' ');
                var name = kvp[0];
                if (name.EndsWith(".assetbundle", StringComparison.Ordinal))
                {
                    // Strips the 12-character suffix, so a listed "ui.assetbundle" is stored as
                    // "ui".
                    name = name.Remove(name.Length - 12);
                }
                // The third space-separated field is the size; a short line or non-numeric field
                // throws, and lines read before it stay in the table.
                _assetBundleSizes[name] = int.Parse(kvp[2]);
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);   
        }
    }

    // Получить размер AssetBundle в килобайтах (1024 байта)
    public int Get(string assetName)
    {
        int size;
        if (!_assetBundleSizes.TryGetValue(assetName, out size))
        {
            return 1000;
        }
        return size;
    }
}
