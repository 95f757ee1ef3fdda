/*
 * Tracks one batch of assets queued for loading and reports byte-weighted progress and a
 * completion callback to the caller. The constructor sums each asset's file size into a total, but
 * only when a progress callback is given. UpdateAssetsLoadProgress later turns the finished sizes,
 * plus a time-based estimate for the asset in flight, into a fraction of that total. Setting
 * Cancel silences both callbacks.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssetLoadResults
{
    /// <summary>
    /// Number of progress ticks after which the estimate for an in-flight asset reaches that
    /// asset's full share.
    /// </summary>
    private const float STEP = 30f;
    private readonly IList<AssetData> _assets;
    private readonly AssetsLoaded _assetsLoadedCallback;
    private readonly AssetsLoadProgress _assetsLoadProgressCallback;
    private readonly float _progressTotal;
    /// <summary>
    /// Sum of the sizes of assets already reported done; it only grows.
    /// </summary>
    private float _progressCurrent;

    private readonly AssetBundleFileInfoManager _assetBundleFileInfoManager;

    public AssetLoadResults(IList<AssetData> assets, AssetsLoaded assetsLoadedCallback, AssetsLoadProgress assetsLoadProgressCallback)
    {
        _assets = assets;
        _assetsLoadedCallback = assetsLoadedCallback;
        _assetsLoadProgressCallback = assetsLoadProgressCallback;

        _progressTotal = 0.0f;
        _progressCurrent = 0.0f;

        if (_assetsLoadProgressCallback != null) //LOAD PROGRESS IS UPDATED
        {
            _assetBundleFileInfoManager = (AssetBundleFileInfoManager)DependencyContainer.GetContainer().Resolve<AssetBundleFileInfoManager>();
            foreach (AssetData assetData in _assets)
            {
                var fileSize = _assetBundleFileInfoManager.Get(assetData.AssetName);
                _progressTotal += fileSize;
            }
        }
    }

    /// <summary>
    /// Returns false as soon as any asset has a main asset or is not flagged Empty, so an empty
    /// list gives true.
    /// </summary>
    public bool IsEmpty()
    {
        foreach (AssetData assetData in _assets)
        {
            if (assetData.MainAsset != null || !assetData.Empty)
                return false;
        }
        return true;
    }

    public IList<AssetData> Assets
    {
        get { return _assets; }
    }

    public void FireAssetsLoadedEvent()
    {
        if (_assetsLoadedCallback != null && !Cancel)
            _assetsLoadedCallback(this);
    }

    /// <summary>
    /// Worked example: sizes 100 and 300 give a total of 400. After the first asset is done the
    /// value is 100/400 = 0.25. At timeCounter 15 on the second, the estimate adds min(15*0.75/30,
    /// 0.75) = 0.375, giving 0.625. A null assetData reports 0.
    /// </summary>
    public void UpdateAssetsLoadProgress(AssetData assetData, int timeCounter, bool isDone)
    {
        if (_assetsLoadProgressCallback != null && !Cancel)
        {
            if (assetData != null)
            {
                var value = 0.0f;
                var assetSize = _assetBundleFileInfoManager.Get(assetData.AssetName);
                if (isDone)
                {
                    _progressCurrent += assetSize;
                    value = _progressCurrent/_progressTotal;
                }
                else
                {
                    value = _progressCurrent/_progressTotal;
                    var floatingSize = assetSize/_progressTotal;
                    value += Mathf.Min(timeCounter*floatingSize/STEP, floatingSize);
                }
                _assetsLoadProgressCallback(value);
            }
            else
            {
                _assetsLoadProgressCallback(0.0f);
            }
        }
    }

    public bool Cancel { get; set; }
}
