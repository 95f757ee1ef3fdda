using System.Collections.Generic;
using Transport.Messages.Common;
using Transport.Messages.Common.List;
using Transport.Messages.Common.Single;
using Transport.Messages.Responses.Gui.Logon.Chests;
using UnityDI;
using UnityEngine;

/// <summary>
/// The daily bonus: when the server offers it (443), a chest button with a five-minute timer shows
/// and stays over every scene. Once open, a click shows the chest window and asks for the reward
/// (442); its answer (444) fills the chests. Closing the window takes the current day's chest
/// (347), and the things received (374) are announced. The day (1 to 5) comes in 373.
/// </summary>
public class DailyBonusWindowController : IDependent
{
    private const string DAILY_BONUS_ASSETBUNDLE = "/scenes/daily_bonus/daily_bonus_scene.assetbundle";
    private const string OPEN_CHEST_BUTTON_ASSET = "OpenDailyChestButton";

    [Dependency]
    public ThingNamesTextAssetBundleManager ThingNames { private get; set; }

    private int _currentDay = 1;

    private OpenDailyChestButton _openChestButton;

    private DailyBonusWindow _dailyBonusWindow;

    private AssetData _dailyBonusAssetData;

    public void OnInjected()
    {
        NetworkConnection.Instance.AddMessageListener(ResponseConsts.UNITY3D_SHOW_DAILY_REWARD_SCENE_RESPONSE, OnShowDailyRewardResponse);
        NetworkConnection.Instance.AddMessageListener(ResponseConsts.UNITY3D_GET_DAILY_REWARD_RESPONSE, OnGetDailyRewardResponse);
        NetworkConnection.Instance.AddMessageListener(ResponseConsts.LOGON_CONTINUOS_DAY_RESPONSE, OnLogonContinuosDayResponse);
        NetworkConnection.Instance.AddMessageListener(ResponseConsts.SELECT_LOGON_CHEST_RESPONSE, OnSelectLogonChestResponse);
    }

    private void OnLogonContinuosDayResponse(object msg)
    {
        // The window has five chests, one per day.
        _currentDay = Mathf.Clamp(((SingleIntMessage)msg).Value, 1, 5);
    }

    private void OnShowDailyRewardResponse(object msg)
    {
        if (((BooleanStringMessage)msg).Success && _openChestButton == null && _dailyBonusWindow == null)
        {
            LoadDailyBonusAssets(delegate
            {
                GameObject buttonObject = _dailyBonusAssetData.LoadAsset<GameObject>(OPEN_CHEST_BUTTON_ASSET);
                if (buttonObject != null && _openChestButton == null)
                {
                    buttonObject = Object.Instantiate(buttonObject);
                    Object.DontDestroyOnLoad(buttonObject);
                    _openChestButton = buttonObject.AddComponent<OpenDailyChestButton>();
                    _openChestButton.OnClick.AddListener(OnOpenChestButtonClick);
                }
            });
        }
    }

    /// <summary>
    /// The button takes clicks only after its timer has run out.
    /// </summary>
    private void OnOpenChestButtonClick()
    {
        if (!OpenDailyChestButton.IsOpened() || _dailyBonusWindow != null)
        {
            return;
        }
        Object.Destroy(_openChestButton.gameObject);
        _openChestButton = null;

        LoadDailyBonusAssets(delegate
        {
            if (!_dailyBonusAssetData.EmptyMainAsset)
            {
                GameObject windowObject = (GameObject)Object.Instantiate(_dailyBonusAssetData.MainAsset);
                _dailyBonusWindow = windowObject.AddComponent<DailyBonusWindow>();
                _dailyBonusWindow.CurrentDay = _currentDay;
                _dailyBonusWindow.DialogCloseEvent += OnDailyBonusWindowClose;
                // The chests keep turning until the reward arrives.
                NetworkConnection.Instance.SendRequest(new Unity3DGetDailyRewardRequest());
            }
        });
    }

    private void OnGetDailyRewardResponse(object msg)
    {
        if (_dailyBonusWindow != null)
        {
            var response = (GetDailyRewardResponseMessage)msg;
            _dailyBonusWindow.PreviewChestThings = ToChestThings(response.PreviewItems);
            _dailyBonusWindow.CurrentChestThings = ToChestThings(response.CurrentChestItems);
        }
    }

    private void OnDailyBonusWindowClose()
    {
        NetworkConnection.Instance.SendRequest(new SelectLogonChestRequest(_dailyBonusWindow.CurrentDay));
        _dailyBonusWindow = null;
    }

    /// <summary>
    /// Each item is a thing id and a count.
    /// </summary>
    private void OnSelectLogonChestResponse(object msg)
    {
        foreach (TwoIntMessage item in ((TwoIntMessageList)msg).Item)
        {
            AirMessageScript.ShowSuccessNotification("messages.dailybonuswindow.received", ThingNames.GetThingName(item.Value1), item.Value2);
        }
    }

    /// <summary>
    /// Each item is a thing id and a count; the thing's model is the bundle asset that the chest
    /// things table names for it.
    /// </summary>
    private List<ChestThingData> ToChestThings(IList<TwoIntMessage> items)
    {
        var result = new List<ChestThingData>(items.Count);
        foreach (TwoIntMessage item in items)
        {
            string prefabName = ChessThingDatabase.Instance.GetData(item.Value1);
            GameObject model = prefabName != null ? _dailyBonusAssetData.LoadAsset<GameObject>(prefabName) : null;
            result.Add(new ChestThingData(item.Value1, item.Value2, model));
        }
        return result;
    }

    private void LoadDailyBonusAssets(System.Action onLoaded)
    {
        IList<AssetData> assets = new List<AssetData>();
        assets.Add(new AssetData(DAILY_BONUS_ASSETBUNDLE, AssetData.EAssetType.Asset));
        AssetLoader.Instance.LoadAssets(assets, delegate(AssetLoadResults results)
        {
            _dailyBonusAssetData = results.Assets[0];
            if (!_dailyBonusAssetData.Empty)
            {
                onLoaded();
            }
        });
    }

    public void Clear()
    {
        if (_openChestButton != null)
        {
            Object.Destroy(_openChestButton.gameObject);
            _openChestButton = null;
        }
        if (_dailyBonusWindow != null)
        {
            _dailyBonusWindow.DialogCloseEvent -= OnDailyBonusWindowClose;
            _dailyBonusWindow.Close();
            _dailyBonusWindow = null;
        }
        _dailyBonusAssetData = null;
        _currentDay = 1;
    }
}
