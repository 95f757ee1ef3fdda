/*
 * Fills a top panel with the user's login, level, avatar, life, mana, stamina and experience bars,
 * plus an expower fill image. Start resolves IUserData from the dependency container, then
 * subscribes a handler to each change event and calls it once so the panel is filled immediately.
 * OnDestroy disposes the avatar loader and removes the same handlers. Most handlers read current
 * values from the user data itself rather than from event arguments.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using UnityEngine.Serialization;

/// <summary>
/// Панель сверху, в которой отображается имя пользователя, уровень, ... 
/// </summary>
public class TopPanelView : MonoBehaviour
{
	/// <summary>
	/// These are fill amounts for ExpowerImage, indexed by the bounded expower value. There are 21
	/// entries, so valid indices run from 0 to 20.
	/// </summary>
	private static readonly float[] ChargesIndicatorPositions = {0.37f, 0.388f, 0.417f, 0.444f, 0.476f, 0.507f, 0.555f, 0.586f, 0.63f, 
		0.657f, 0.693f, 0.715f, 0.737f, 0.768f, 0.79f, 0.817f, 0.844f, 0.871f, 0.898f, 0.929f, 0.96f};

    private IUserData _userData;

    private SingleImageLoader _singleImageLoader;

    [SerializeField]
    protected Text LoginText;

    [SerializeField]
    protected Text LevelText;

    [SerializeField]
    protected BarIndicator Life;

    [SerializeField]
    protected BarIndicator Mana;

    [SerializeField]
    protected BarIndicator Stamina;

    [SerializeField]
    protected BarIndicator Exp;

    [SerializeField]
    protected Text LifeText;
    
    [SerializeField]
    protected Text ManaText;
    
    [SerializeField]
    protected Text StaminaText;

    [SerializeField]
    protected Text ExpText;

    [SerializeField]
    protected Image AvatarImage;

    [SerializeField]
    protected Image ExpowerImage;

    public event System.Action<ECurrencyType> OnInvokePaymentDialogEvent;

    public void Start()
    {
        _singleImageLoader = new SingleImageLoader(AvatarImage);

        // OnDestroy relies on this field and the image loader being set, which holds only once
        // Start has run.
        _userData = DependencyContainer.GetContainer().Resolve<IUserData>();
        
        // Subscribe to famous events when data in UserInfo changed
        _userData.UserInfo.LevelChangedEvent += OnLevelChanged;
        OnLevelChanged(_userData.UserInfo.Level);
        _userData.UserInfo.UserInfoChangedEvent += OnUserInfoChanged;
        OnUserInfoChanged();
        _userData.Indicators.IndicatorsChangedEvent += OnIndicatorsChanged;
        OnIndicatorsChanged();
        _userData.UserInfo.ExperienceChangedEvent += OnExpChanged;
        OnExpChanged();
        _userData.UserInfo.AvatarChangedEvent += OnAvatarChanged;
        OnAvatarChanged(_userData.UserInfo);
    }

    private void OnAvatarChanged(GeneralUserInfo info)
    {
        _singleImageLoader.LoadAvatarImage((byte)info.Race, info.Image, null, true);
    }
    
    private void OnLevelChanged(int level)
    {
        LevelText.text = level.ToString();
    }

    private void OnUserInfoChanged()
    {
        var userInfo = _userData.UserInfo;
        LoginText.text = userInfo.Login;
    }

    private void OnExpChanged()
    {
        var userInfo = _userData.UserInfo;
        // SetProgress takes the maximum first and the current value second, the same order as the
        // life, mana and stamina calls below.
        Exp.SetProgress(userInfo.NextLevelExperience, userInfo.Experience);
    }

    private void OnIndicatorsChanged()
    {
        Life.SetProgress(_userData.Indicators.MaxLife, _userData.Indicators.CurrentLife);
        Mana.SetProgress(_userData.Indicators.MaxMana, _userData.Indicators.CurrentMana);
        Stamina.SetProgress(_userData.Indicators.MaxStamina, _userData.Indicators.CurrentStamina);

        // Labels read current over maximum, for example "45 / 120".
        LifeText.text = _userData.Indicators.CurrentLife + " / " + _userData.Indicators.MaxLife;
        ManaText.text = _userData.Indicators.CurrentMana + " / " + _userData.Indicators.MaxMana;
        StaminaText.text = _userData.Indicators.CurrentStamina + " / " + _userData.Indicators.MaxStamina;
        // The bounded value is used directly as an index into the table, so it has to lie between
        // 0 and 20. For example, 0 gives a fill of 0.37 and 20 gives 0.96.
        var boundedExpower = _userData.Indicators.GetBoundedExpower();
        ExpowerImage.fillAmount = ChargesIndicatorPositions[boundedExpower];
    }

    public void OnDestroy()
    {
        // Each -= below removes the delegate added in Start, so later user-data changes no longer
        // call into this destroyed panel's text and image fields.
        _singleImageLoader.Dispose();

        // Unsubscribe from famous events
        _userData.UserInfo.LevelChangedEvent -= OnLevelChanged;
        _userData.UserInfo.UserInfoChangedEvent -= OnUserInfoChanged;
        _userData.Indicators.IndicatorsChangedEvent -= OnIndicatorsChanged;
        _userData.UserInfo.ExperienceChangedEvent -= OnExpChanged;
        _userData.UserInfo.AvatarChangedEvent -= OnAvatarChanged;
    }
}
