/*
 * Hosts the 3D player preview for the inventory through CharacterWearEngine. The first UpdateWear
 * creates a PlayerCharacter with a fresh id. Later calls send wear straight to the engine, or
 * defer it until GameObjectChanged if the character is not initialized yet. Each GameObjectChanged
 * re-dresses if wear was deferred. One frame later the model is parented under this object,
 * rotated and moved to the window layer. Start also sizes the camera rect and removes two layers
 * from tagged scene lights' culling masks.
 */
using System.Collections;
using System.Collections.Generic;
using Transport.Messages.Common.User.Wear;
using UnityEngine;

public class UserMenuSlotsPanel3DCharacter : MonoBehaviour
{
    #region Properties

    [SerializeField]
    protected Camera CharacterCamera;
    
    [SerializeField]
    protected SpriteRenderer Background;
    #endregion
    /// <summary>
    /// A static counter shared by all instances. Post-decrement hands out ids 0, -1, -2 and so on.
    /// </summary>
    private static int _characterId;
    private CharacterWearEngine _wearEngine;
    private PlayerCharacter _character;
    private int _currentCharacterId = _characterId;
    /// <summary>
    /// Last list passed to UpdateWear, replayed when a deferred update is applied.
    /// </summary>
    private IList<InventorySlotMessage> _slots;
    private bool _needRecreateCharacter;
    private bool _characterCreated;

    /// <summary>
    /// Forwards to the wear engine, which is assigned in Awake, so subscribing before Awake throws
    /// NullReferenceException.
    /// </summary>
    public event OnCharacterLoaded OnCharacterLoaded
    {
        add { _wearEngine.OnCharacterLoaded += value; }
        remove{ _wearEngine.OnCharacterLoaded -= value;}
    }
    
    #region Unity methods
    
    protected void Awake()
    {
        _wearEngine = DependencyContainer.GetContainer().Resolve<CharacterWearEngine>();
        Background.sprite = AtlasUtils.GetInventoryBackgroundImageSprite();
        // Alpha 0 keeps the background invisible until ShowBackground.
        Background.color = new Color32(255, 255, 255, 0);
    }

    protected void Start()
    {

        DisableSceneLights();
        CharacterCamera.pixelRect = GetCameraPixelRect();
    }

    private static Rect GetCameraPixelRect()
    {
        var managerLargeInventoryPanelSize = new Vector2(Screen.width, Screen.height);
        var globalResizeFactor = Unity3DHelper.CalculateDefaultScaleFactor();
        var screenPixelSize = new Vector2(Screen.width, Screen.height);
        // For example, with a scale factor of 2 on a 1920x1080 screen, the rect starts at x 40
        // with width min(1040, 1920) = 1040 and height 1080.
        var offestX = 20 * globalResizeFactor;
        var width = Mathf.Min(520 * globalResizeFactor, managerLargeInventoryPanelSize.x);
        var height = managerLargeInventoryPanelSize.y;
        var rect = new Rect(offestX, 0, width, height);
        return rect;
    }

    //спрятать все основные источники света на сцене потому что отрисовка отсечения которое 3д модель хоть и быстрая но заметная.
    private void DisableSceneLights()
    {
        //все основные источники света или светильники помечены тэгом SceneLight.
        GameObject[] dirLights = GameObject.FindGameObjectsWithTag("SceneLight");
        foreach (GameObject dirLight in dirLights)
        {
           Light lightComponent = dirLight.GetComponent<Light>();
            if (lightComponent != null)
            {
#pragma warning disable 0618
                int layerMask = lightComponent.cullingMask;
                // ReSharper disable once RedundantAssignment
                layerMask &= ~(1 << 8) & ~(1 << 31);
                lightComponent.cullingMask = layerMask;
#pragma warning restore 0618
            }
        }
    }


    protected void OnDestroy()
    {
        if (_character != null)
        {
            _character.GameObjectChanged -= HandleGameObjectChanged;
            // Lets the engine drop the character created by ShowCharacterModel.
            _wearEngine.RemoveCharacter(_character);
        }
    }

    #endregion

    public void ShowBackground()
    {
        Background.color = new Color32(255, 255, 255, 255);
    }

    public void ShowCharacterModel(ERaces race, EGender gender, List<InventorySlotMessage> slots)
    {
        // Takes the current counter value as this character's id, then lowers the counter for the
        // next instance.
        _currentCharacterId = _characterId--;
        _character = new PlayerCharacter(_currentCharacterId, string.Empty, 1, gender, race, string.Empty, 1, string.Empty);
        _character.GameObjectChanged += HandleGameObjectChanged;
        // Passes the _slots field, which UpdateWear assigns before calling here.
        _wearEngine.AddCharacter(_character, EPriority.HIGH, _slots);
    }

    public void UpdateWear(List<InventorySlotMessage> slots)
    {
        _slots = slots;
        // After creation, wear goes to the engine at once only when the character is initialized;
        // otherwise the flag defers it to HandleGameObjectChanged.
        if (_characterCreated)
        {
            if (_character != null && _character.Initialized)
            {
                _wearEngine.UpdateWear(_currentCharacterId, slots, EPriority.HIGH, false);
            }
            else
            {
                _needRecreateCharacter = true;
            }
        }
        else
        {
            var userData = DependencyContainer.GetContainer().Resolve<IUserData>();
            ShowCharacterModel(userData.UserInfo.Race, userData.UserInfo.Gender, slots);
            _characterCreated = true;
        }
    }

    private void HandleGameObjectChanged()
    {
        if (_needRecreateCharacter)
        {
            _needRecreateCharacter = false;
            // Replays the latest stored slots, so only the last deferred update is applied.
            _wearEngine.UpdateWear(_currentCharacterId, _slots, EPriority.HIGH, false);
        }
        StartCoroutine(SetCharacterPosition());
    }

    private void SetCharacterCameraLayer()
    {
        // Weapon objects are set to the same named layer as the body below.
        _character.SetGameObjectLayer(LayerMask.NameToLayer(SystemConsts.WINDOW_GAMEOBJECT_LAYER));

        if (_character.LeftHandWeapon != null && _character.LeftHandWeapon.WeaponGameObjects != null)
        {
            foreach (var weaponGameObject in _character.LeftHandWeapon.WeaponGameObjects)
            {
                weaponGameObject.layer = LayerMask.NameToLayer(SystemConsts.WINDOW_GAMEOBJECT_LAYER);
            }
        }

        if (_character.RightHandWeapon != null && _character.RightHandWeapon.WeaponGameObjects != null)
        {
            foreach (var weaponGameObject in _character.RightHandWeapon.WeaponGameObjects)
            {
                weaponGameObject.layer = LayerMask.NameToLayer(SystemConsts.WINDOW_GAMEOBJECT_LAYER);
            }
        }
    }

    private IEnumerator SetCharacterPosition()
    {
        // Waits one frame before parenting the model.
        yield return null;
        // worldPositionStays false makes the zero position and 155-degree yaw relative to this
        // object.
        _character.SetParent(transform, worldPositionStays: false);
        _character.localPosition = new Vector3(0f, 0f, 0f);
        var ox = _character.rotation;
        ox.eulerAngles = new Vector3(0f, 155f, 0f);
        _character.rotation = ox;
        SetCharacterCameraLayer();
    }
}
