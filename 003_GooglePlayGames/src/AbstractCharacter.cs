/*
 * Wraps one character in a combat. An empty container GameObject, created in the constructor,
 * holds the character's position, rotation and parent. A model GameObject supplied later through
 * SetCharacterGameObject is parented under that container, and its mover, collider, animator,
 * event handler, audio source and renderer holder are cached; these references stay null until a
 * model is attached, so most members check them first. Death state lives in the
 * CharacterIndicators instance created here, which calls back into PlayDeathAnimation,
 * PlayRiseAnimation and RecalculateCapsuleHeight. CharacterMover moves and turns the character by
 * reading and writing the container through position, rotation and parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractCharacter
{
    /// <summary>
    /// Facing set by SetDefaultCharacterRotation: yaw 270 degrees for containers at positive x, 90
    /// degrees otherwise.
    /// </summary>
    private static readonly Quaternion RIGHT_TEAM_ROTATION = Quaternion.Euler(new Vector3(0, 270, 0));
    private static readonly Quaternion LEFT_TEAM_ROTATION = Quaternion.Euler(new Vector3(0, 90, 0));

    /// <summary>
    /// Model object, null before SetCharacterGameObject and after RemoveCharacterGameObject;
    /// Initialized and the identity helpers compare against this reference.
    /// </summary>
    private GameObject _characterGameObject;
    /// <summary>
    /// Created in the constructor and never replaced, so position, rotation and parent stay usable
    /// while the model is swapped or removed.
    /// </summary>
    private readonly GameObject _containerGameObject;
    private readonly Transform _containerTransform;
    private CharacterMover _characterMover;
    private CapsuleCollider _characterCollider;
    private Animator _characterAnimator;
    private AnimationEventHandler _characterAnimationEventHandler;
    private AudioSource _characterAudioSource;
    private MeshRendererHolder _characterMeshRendererHolder;
    private readonly int _race;
    private readonly EGender _gender;
    private readonly int _userId;
    private readonly int _team;
    private readonly string _assetBundlePath;
    private readonly CharacterIndicators _indicators;
    private readonly CharacterStates _characterStates;
    /// <summary>
    /// Full collider height read when the model is attached; RecalculateCapsuleHeight scales from
    /// this value rather than the current height, so repeated calls never shrink the capsule
    /// further.
    /// </summary>
    private float _originalCapsuleHeight;
    private readonly int _level;
    private readonly CombatSoundManager _combatSounds;

    /// <summary>
    /// Raised after a new model is attached and its components cached, before its idle or death
    /// animation starts.
    /// </summary>
    public event Action GameObjectChanged;

    protected AbstractCharacter(int userId, string login, int team, EGender gender,
        int race, string assetBundlePath, int level)
    {
        _race = race;
        _gender = gender;
        _userId = userId;
        Login = login;
        _team = team;
        _assetBundlePath = assetBundlePath;
        _level = level;
        _indicators = new CharacterIndicators(this);
        _characterStates = new CharacterStates();
        _combatSounds = DependencyContainer.GetContainer().Resolve<CombatSoundManager>();
        // The container exists from construction, before any model; the login only forms its name.
        _containerGameObject = new GameObject("container_" + login);
        _containerTransform = _containerGameObject.transform;
    }

    public bool WaitingForWeaponChange { get; set; }

    public OffsetCoord HexGridPosition { get; set; }

    public void SetGameObjectLayer(int layer)
    {
        if (_containerTransform != null)
        {
            // The container itself is included along with all its descendants; this overload skips
            // inactive objects.
            Transform[] children = _containerTransform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children)
            {
                child.gameObject.layer = layer;
            }
        }
    }

    public virtual void SetCharacterGameObject(GameObject value)
    {
        _characterGameObject = value;

        // The model is snapped to the container's pose first and then parented keeping its world
        // pose, so it ends at the container's origin with the container's facing.
        value.transform.position = _containerTransform.position;
        value.transform.rotation = _containerTransform.rotation;

        value.transform.SetParent(_containerTransform, true);

        // CharacterMover and CapsuleCollider are dereferenced without a null check below, so the
        // model must carry both; the event handler and audio source are optional.
        _characterMover = value.GetComponent<CharacterMover>();
        _characterMover.Owner = this;
        _characterCollider = value.GetComponent<CapsuleCollider>();
        _characterAnimator = value.GetComponent<Animator>();
        _characterAnimationEventHandler = value.GetComponent<AnimationEventHandler>();
        _characterAudioSource = value.GetComponent<AudioSource>();
        _characterMeshRendererHolder = value.GetComponent<MeshRendererHolder>();

        if (_characterAnimationEventHandler != null)
        {
            _characterAnimationEventHandler.Character = this;
        }

        // Stored as the height that RecalculateCapsuleHeight divides by 3 for a dead character.
        _originalCapsuleHeight = _characterCollider.height;
        // Passing true suppresses the missing-parent error, because a new container may not have
        // been placed under its parent yet.
        ValidateGameObjectPosition(true);

        if (_characterAudioSource != null)
        {
            _characterAudioSource.minDistance = 20;
        }

        if (GameObjectChanged != null)
        {
            GameObjectChanged();
        }

        // A model attached to an already dead character goes straight to the death pose and death
        // sound instead of idling.
        if (!Dead)
        {
            PlayIdle();
        }
        else
        {
            PlayDeathAnimation();
        }
    }

    /// <summary>
    /// Unity defers the actual destruction to the end of the frame, but every cached reference is
    /// dropped now, so Initialized turns false at once and later calls skip the model.
    /// </summary>
    public void RemoveCharacterGameObject()
    {
        if (_characterGameObject != null)
        {
            UnityEngine.Object.Destroy(_characterGameObject);
        }
        _characterGameObject = null;
        _characterMover = null;
        _characterCollider = null;
        _characterAnimator = null;
        _characterAnimationEventHandler = null;
        _characterAudioSource = null;
        _characterMeshRendererHolder = null;
    }

    public void Destroy()
    {
        // Setting IsDead through the indicators raises their change event if the flag was false;
        // the selection marker and the model are then removed.
        Indicators.IsDead = true;
        RemoveSelection();
        RemoveCharacterGameObject();
        _combatSounds.Clear();
    }

    public void SetDefaultCharacterRotation()
    {
        if (_containerTransform != null)
        {
            // Example: a container at x = 4 faces yaw 270, one at x = -4 or exactly 0 faces yaw
            // 90.
            _containerTransform.rotation = _containerTransform.position.x > 0 ? RIGHT_TEAM_ROTATION : LEFT_TEAM_ROTATION;
        }
    }

    // properties

    public int Race
    {
        get { return _race; }
    }

    public EGender Gender
    {
        get { return _gender; }
    }

    public string Login { get; protected set; }

    public int UserId
    {
        get { return _userId; }
    }

    public int Team
    {
        get { return _team; }
    }

    public abstract bool IsBot { get; }

    public bool IsDisabled { get; set; }

    public virtual string AssetBundlePath
    {
        get { return _assetBundlePath; }
    }

    // methods

    public void MoveTo(List<OffsetCoord> path)
    {
        if (_characterMover != null)
        {
            // Bots get a random start delay between 0.2 and 1.5 seconds; other characters pass 0,
            // which makes the mover start the first segment during this call.
            _characterMover.SetPath(path.ToArray(), IsBot ? UnityEngine.Random.Range(0.2f, 1.5f) : 0);
        }
        else
        {
            // Without a model there is nothing to walk, so the container is placed directly at the
            // current HexGridPosition.
            ValidateGameObjectPosition(false);
        }
    }

    public abstract GameObject[] LeftWeaponGameObject { get; }

    public abstract GameObject[] RightWeaponGameObject { get; }

    /// <summary>
    /// Stops any walk or turn in progress, then snaps the container to the world point of
    /// HexGridPosition relative to its parent. With no grid position nothing moves; with no parent
    /// it only logs, and only outside initialization.
    /// </summary>
    public void ValidateGameObjectPosition(bool duringInitialization)
    {
        if (_characterMover != null)
        {
            _characterMover.Reset();
        }

        if (HexGridPosition != null)
        {
            Transform parent = _containerTransform.parent;
            if (parent != null)
            {
                _containerTransform.position = HexUtils.offsetToPixelInWordSpace(parent, HexGridPosition);
            }
            else if (!duringInitialization)
            {
                Debug.LogError("Can't validate position because parent is null");
            }
        }
    }

    public bool Dead
    {
        get { return Indicators.IsDead; }
    }

    public void RecalculateCapsuleHeight()
    {
        if (_characterCollider != null)
        {
            // Example: an original height of 1.8 becomes 0.6 while dead and returns to 1.8 after
            // rising.
            _characterCollider.height = Dead ? _originalCapsuleHeight / 3 : _originalCapsuleHeight;

            Vector3 center = _characterCollider.center;

            // Direction 1 is the Y axis, so the centre is lifted by half the height to keep the
            // capsule's bottom at the model's origin; for an X or Z capsule the centre sits one
            // radius up. Example: height 0.6 along Y gives centre y 0.3.
            if (_characterCollider.direction == 1)
            {
                center.y = _characterCollider.height / 2;
            }
            else
            {
                center.y = _characterCollider.radius;
            }

            _characterCollider.center = center;
        }
    }

    public int Level
    {
        get { return _level; }
    }

    public CharacterIndicators Indicators
    {
        get { return _indicators; }
    }

    public void PlayIdle()
    {
        // Idle is only set for an active, non-bot model, and only once the Animator reports
        // isInitialized, so parameters are not written to an Animator that is not ready.
        if (_characterGameObject != null && _characterGameObject.activeSelf && !IsBot)
        {
            if (_characterAnimator.isInitialized)
            {
                _characterAnimator.SetInteger("idle", GetIdleAnimationId());

                // A stance change queued through WaitingForWeaponChange plays here: a
                // change-stance item is handed to the event handler, ability4 is fired, and the
                // flag is cleared so it plays once.
                if (WaitingForWeaponChange)
                {
                    _characterAnimationEventHandler.currentItem = new AnimationItem(null, this, null, 
                        null, 0, AnimationItemType.SOURCE_USER_CHANGE_STANCE);
                    _characterAnimator.SetTrigger("ability4");
                    WaitingForWeaponChange = false;
                }
            }
        }
    }

    public void PlayDeathAnimation()
    {
        if (_characterGameObject != null)
        {
            _characterAnimator.SetBool("death", true);
            if (_characterAnimationEventHandler != null)
            {
                _characterAnimationEventHandler.currentItem = new AnimationItem(this);
            }
            // Zero volume skips sound entirely. A clip already on the model's AudioSource is
            // played first; otherwise the race's DeathSound goes through PlayCombatSound, falling
            // back to death_default when the race has no data or no sound name.
            float volume = GameSettings.Instance.SoundVolume;
            if (!Mathf.Approximately(volume, 0))
            {
                if (_characterAudioSource != null && _characterAudioSource.clip != null)
                {
                    _characterAudioSource.volume = volume;
                    _characterAudioSource.Play();
                }
                else
                {
                    RaceData data = RaceDatabase.Instance.GetData(Race);
                    PlayCombatSound(data == null || string.IsNullOrEmpty(data.DeathSound) ? "death_default" : data.DeathSound);
                }
            }
        }
    }

    public void PlayRiseAnimation()
    {
        if (_characterAnimator != null)
        {
            _characterAnimator.SetBool("death", false);
            // Rising clears the death flag and restores the idle variant; the collider height is
            // restored separately by RecalculateCapsuleHeight.
            _characterAnimator.SetInteger("idle", GetIdleAnimationId());
        }
    }

    public CharacterStates CharacterStates
    {
        get { return _characterStates; }
    }

    /// <summary>
    /// Value written to the idle animator parameter; subclasses override it to pick another idle
    /// variant.
    /// </summary>
    public virtual int GetIdleAnimationId()
    {
        return 0;
    }

    public void PlayCombatSound(string name)
    {
        float volume = GameSettings.Instance.SoundVolume;
        if (!string.IsNullOrEmpty(name) && !Mathf.Approximately(volume, 0))
        {
            // Each call creates a separate AudioSource under the container, so overlapping sounds
            // do not cut each other off; it follows the character and is destroyed once the clip's
            // length has passed, measured regardless of time scale.
            AudioClip clip = _combatSounds.GetData(name);
            if (clip != null)
            {
                GameObject soundObject = new GameObject("Sound");
                Transform soundTransform = soundObject.transform;
                soundTransform.position = _containerTransform.position;
                soundTransform.SetParent(_containerTransform, true);
                AudioSource soundAudioSource = soundObject.AddComponent<AudioSource>();
                soundAudioSource.clip = clip;
                soundAudioSource.volume = volume;
                soundAudioSource.Play();
                soundAudioSource.minDistance = 20;
                DG.Tweening.DOVirtual.DelayedCall(clip.length, delegate() { UnityEngine.Object.Destroy(soundObject); }, true);
            }
        }
    }

    public virtual bool IsFitment()
    {
        return false;
    }

    public AudioClip GetStepsSound()
    {
        // The race's StepsSound is looked up, with steps_default used when the race has no data or
        // no name.
        var data = RaceDatabase.Instance.GetData(Race);
        var name = data != null ? data.StepsSound : null;
        AudioClip clip = _combatSounds.GetData(string.IsNullOrEmpty(name) ? "steps_default" : name);
        return clip;
    }

    public Animator CharacterAnimator
    {
        get { return _characterAnimator; }
    }

    public AnimationEventHandler CharacterAnimationEventHandler
    {
        get { return _characterAnimationEventHandler; }
    }

    /// <summary>
    /// True only between SetCharacterGameObject and RemoveCharacterGameObject.
    /// </summary>
    public bool Initialized
    {
        get { return _characterGameObject != null; }
    }

    /// <summary>
    /// position, localPosition, rotation and localRotation act on the container, not the model, so
    /// they work before a model is attached and carry the model along.
    /// </summary>
    public Vector3 position
    {
        get { return _containerTransform.position; }
        set { _containerTransform.position = value; }
    }

    public Vector3 localPosition
    {
        get { return _containerTransform.localPosition; }
        set { _containerTransform.localPosition = value; }
    }

    /// <summary>
    /// Without a mover this logs an error and reports Idle.
    /// </summary>
    public MoverState MoverState
    {
        get
        {
            if (_characterMover != null)
            {
                return _characterMover.State;
            }
            Debug.LogError("AbstractCharacter: Call set MoverState for uninitialized character");
            return global::MoverState.Idle;
        }
    }

    public void RotateTo(int angle)
    {
        if (_characterMover != null)
        {
            _characterMover.RotateTo(angle);
        }
    }

    public CapsuleCollider CharacterCollider
    {
        get { return _characterCollider; }
    }

    public MeshRendererHolder CharacterMeshRendererHolder
    {
        get { return _characterMeshRendererHolder; }
    }

    public Quaternion rotation
    {
        get { return _containerTransform.rotation; }
        set { _containerTransform.rotation = value; }
    }

    public Quaternion localRotation
    {
        get { return _containerTransform.localRotation; }
        set { _containerTransform.localRotation = value; }
    }

    public Transform parent
    {
        get
        {
            if (_containerTransform != null)
            {
                return _containerTransform.parent;
            }
            Debug.LogError("AbstractCharacter: Call parent for uninitialized character");
            return null;
        }
    }

    public void SetParent(Transform newParent, bool worldPositionStays)
    {
        _containerTransform.SetParent(newParent, worldPositionStays);
    }

    public void MakeCharacterAsParentForGameObject(GameObject child, bool worldPositionStays = true)
    {
        child.transform.SetParent(_containerTransform, worldPositionStays);
    }

    /// <summary>
    /// Searches the container and every active descendant at any depth, returning the first
    /// Transform whose name matches, or null.
    /// </summary>
    public Transform FindDirectChildTransformByName(string objectName)
    {
        Component[] components = _containerTransform.GetComponentsInChildren<Transform>();
        foreach (Transform component in components)
        {
            if (component.name == objectName) return component;
        }
        return null;
    }

    public Transform FindRecursiveChildTransformByName(string objectName)
    {
        return Unity3DHelper.FindTransformInChild(_containerGameObject, objectName);
    }

    /// <summary>
    /// At most one selection marker exists; AttachSelection replaces it and RemoveSelection or
    /// Destroy removes it.
    /// </summary>
    private GameObject _selectionObject;

    public void AttachSelection(GameObject selectionPrefab)
    {
        RemoveSelection();

        // The instance is placed at the container's origin first and parented keeping its world
        // position, so it moves with the character.
        _selectionObject = UnityEngine.Object.Instantiate(selectionPrefab);
        _selectionObject.transform.position = _containerTransform.position;

        MakeCharacterAsParentForGameObject(_selectionObject, true);
    }

    public void RemoveSelection()
    {
        if (_selectionObject != null)
        {
            UnityEngine.Object.Destroy(_selectionObject);
        }
        _selectionObject = null;
    }

    public void Hide()
    {
        // Hide does nothing for a character without a model, while Show activates the container in
        // every case.
        if (Initialized) Unity3DHelper.SetActive(_containerTransform, false);
    }

    public void Show()
    {
        Unity3DHelper.SetActive(_containerTransform, true);
    }

    public static bool IsCharacterGameObjectsIdentical(AbstractCharacter character1, AbstractCharacter character2)
    {
        // Two characters that both lack a model compare as identical here, since both references
        // are null.
        return ReferenceEquals(character1._characterGameObject, character2._characterGameObject);
    }

    public static bool IsCharacterGameObjectIdentical(AbstractCharacter character, GameObject go)
    {
        // Unlike the two-character check, a null character or one without a model never matches,
        // even when go is null.
        return character != null && character.Initialized && ReferenceEquals(character._characterGameObject, go);
    }

    public T GetComponentInChildren<T>()
    {
        return _containerTransform != null ? _containerTransform.GetComponentInChildren<T>() : default(T);
    }

    public void SetAnimationTrigger(string triggerName, bool state)
    {
        if (_characterAnimator != null)
        {
            // Sets a bool parameter rather than an Animator trigger, and does nothing before a
            // model is attached.
            _characterAnimator.SetBool(triggerName, state);
        }
    }
}
