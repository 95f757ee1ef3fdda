/*
 * Base for per-animation visual effects. It carries an animator parameter name and a sub id, and
 * gives subclasses helpers to load effect prefabs from asset bundles and to place instances at a
 * character's feet, above its head or in a hand bone. The virtual hooks do nothing here;
 * KickAnimationItem picks a subclass by effect and sub id and calls AttachAnimationToTarget.
 * Loaded prefabs are cached in a static dictionary shared by every handler until Clear is called.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class BaseVisualEffectHandler
{
    private readonly string _animationName;
    private readonly int _subId;

    private static Dictionary<string, GameObject> loadedEffects = new Dictionary<string, GameObject>();

    public BaseVisualEffectHandler(string animationName, int subId)
    {
        _animationName = animationName;
        _subId = subId;
    }

    public virtual string AnimationName
    {
        get { return _animationName; }
    }

    public int SubId
    {
        get { return _subId; }
    }

    protected GameObject LoadFromAssetBundle(string name)
    {
        // The cache key is the full path, e.g. "fire" becomes "magic_effects/fire.assetbundle".
        name = "magic_effects/" + name + ".assetbundle";
        GameObject r;
        if (loadedEffects.TryGetValue(name, out r))
        {
            return r;
        }
        AssetBundle bundle = AssetBundle.LoadFromFile(AssetPathResolver.Instance.Resolve(name));
        try
        {
            var o = (GameObject)bundle.mainAsset;
            loadedEffects.Add(name, o);
            return o;
        }
        finally
        {
            // Unload(false) releases the bundle but keeps the objects already loaded from it, so
            // the cached prefab stays usable; it runs even when the cast throws, in which case
            // nothing is cached.
            bundle.Unload(false);
        }
    }

    public static void Clear()
    {
        loadedEffects.Clear();
    }

    /// <summary>
    /// Places the instance at the character's position, parents it to the character and returns it
    /// so the caller can keep a handle.
    /// </summary>
    protected GameObject AttachToBottom(AbstractCharacter target, GameObject prefabToAttach)
    {
        var instance = GameObject.Instantiate(prefabToAttach);
        instance.transform.position = target.position;
        target.MakeCharacterAsParentForGameObject(instance);
        instance.SetActive(true);
        return instance;
    }

    protected void AttachToTop(AbstractCharacter target, GameObject objectToAttach)
    {
        var instance = GameObject.Instantiate(objectToAttach);

        Vector3 position = target.position;
        CapsuleCollider capsuleCollider = target.CharacterCollider;
        if (capsuleCollider != null)
        {
            // Raised by the collider height so the effect sits on top of the character; without a
            // collider it stays at the feet.
            position.y += capsuleCollider.height;
        }

        instance.transform.position = position;
        target.MakeCharacterAsParentForGameObject(instance);
        instance.SetActive(true);
    }

    public virtual void AttachAnimationToTarget(AbstractCharacter character)
    {
    }

    public virtual void AttachParticles(AbstractCharacter character)
    {
    }

    protected void AttachToHand(AbstractCharacter target, GameObject instance, ESlots.SlotType hand)
    {
        // LEFTHANDSLOT selects the left hand bone; every other slot value selects the right.
        Transform transform = target.FindRecursiveChildTransformByName(hand == ESlots.SlotType.LEFTHANDSLOT ? "Female_LeftHand_weapon" : "Female_RightHand_weapon");
        instance.transform.position = transform.position;
        instance.transform.rotation = transform.rotation;
        // worldPositionStays is true, so the position and rotation copied above are kept after
        // parenting.
        instance.transform.SetParent(transform, true);
        instance.SetActive(true);
    }

    public virtual GameObject ShowEffect(AbstractCharacter character)
    {
        return null;
    }

    public virtual GameObject GetPostEffectPrefab()
    {
        return null;
    }
}
