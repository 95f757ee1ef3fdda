/*
 * Turns animation events from combat animations into effects: weapon trails, combat sounds, blood,
 * weapon and arrow visibility, and projectiles that fly from source to target. Each handler reads
 * the shared currentItem, which supplies the source, the target and the animation group, and many
 * also read sourceWeapon, which is set from outside. Projectiles move by an ArrowMover or a
 * DOTween path, and on arrival their callback calls startWound, which queues the group's wound
 * reactions and plays a strike sound. startShoot and startParabShoot fly the object held in
 * currentMagicEffect, so effectShow or startReverseShot has to set it before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class AnimationEventHandler : MonoBehaviour
{

    public Weapon sourceWeapon;
    public AnimationItem currentItem;
    /// <summary>
    /// Effect object shared between events: set by effectShow or startReverseShot, then detached
    /// and moved by startShoot or startParabShoot.
    /// </summary>
    GameObject currentMagicEffect;

    /// <summary>
    /// effectShow shows its effect on this character rather than on currentItem.Source.
    /// </summary>
    public AbstractCharacter Character { get; set; }

    /// <summary>
    /// Plays the threaten sound and starts a trail on the weapon's default object; does nothing
    /// while sourceWeapon is unset.
    /// </summary>
    public void arcTrailRendererStart()
    {
        if (sourceWeapon == null)
        {
            return;
        }

        currentItem.Source.PlayCombatSound("weapon_threaten_common");
        AttachTrail(sourceWeapon.DefaultGameObject);
        
    }

    void AttachTrail(GameObject go)
    {
        // An existing TrailArcRender is reused, so repeated starts on the same weapon don't stack
        // components.
        TrailArcRender trailArc = go.GetComponent<TrailArcRender>();
        if (trailArc == null)
        {
            trailArc = go.AddComponent<TrailArcRender>();
        }
        trailArc.emit = true;

        Color[] colors = { };
        trailArc.colors = colors;


        // These settings are written on every start, so a reused component also gets them again.
        trailArc.widths = new float[] { 0f, 0.4f };
        trailArc.lifetime = 0.5f;
        trailArc.segmentsPerPoint = 8;
        trailArc.pointDistance = 0.1f;

        Material material = (Material)Resources.Load("Slash1");
        trailArc.material = material;
        // The trail is drawn for the combat view's camera, taken from its singleton.
        trailArc.Camera = CombatLocationView.Instance.CombatCamera;
    }

    public void arcTrailRendererStop()
    {
        if (sourceWeapon == null)
        {
            return;
        }
        TrailArcRender trailArc = sourceWeapon.DefaultGameObject.GetComponent<TrailArcRender>();
        // Stops emitting but leaves the component on the weapon; a later start reuses the same
        // TrailArcRender on that object.
        trailArc.emit = false;
    }

    /// <summary>
    /// Inserts each item not yet Done at index 0 of group.Items, so reactions come before anything
    /// already queued, but in reverse order: [A, B] becomes [B, A, ...]. It then clears
    /// group.wounds, even when the list passed was blocks. A null list changes nothing.
    /// </summary>
    private void StartReactions(AnimationGroup group, List<AnimationItem> items)
    {
        if (items != null)
        {
            foreach (AnimationItem item in items)
            {
                if (!item.Done)
                {
                    group.Items.Insert(0, item);
                }
            }
            if (group.wounds != null)
            {
                group.wounds.Clear();
            }


        }

    }

    /// <summary>
    /// Bot sources first play their race's start-attack sound, with "attack_default" when there is
    /// no race data or the sound is empty. Then each block item's AnimationName gets a 1, 2 or 3
    /// appended, chosen by where the source stands relative to the target's facing, and the items
    /// are queued through StartReactions.
    /// </summary>
    public void startBlock()
    {
        AnimationGroup group = currentItem.Group;
        if (group != null)
        {
            List<AnimationItem> blockList = group.blocks;

            if (currentItem.Source != null && currentItem.Source.Initialized)
            {

                if (currentItem.Source.IsBot)
                {

                    RaceData raceData = RaceDatabase.Instance.GetData(currentItem.Source.Race);
                    currentItem.Source.PlayCombatSound(raceData == null || String.IsNullOrEmpty(raceData.StartAttackSound) ? "attack_default" : raceData.StartAttackSound);
                }

                if (currentItem.Target != null && currentItem.Target.Initialized)
                {
                    if (blockList != null)
                    {
                        foreach (AnimationItem item in blockList)
                        {
                            // LookRotation of (source - target) gives the yaw from the target
                            // toward the source; subtracting the target's own yaw gives the
                            // source's angle relative to where the target faces.
                            Quaternion direction = Quaternion.LookRotation(currentItem.Source.position - currentItem.Target.position);

                            float degree = direction.eulerAngles.y - currentItem.Target.rotation.eulerAngles.y;
                            if (degree < 0)
                            {
                                // Both yaws lie in [0, 360), so the difference lies in (-360,
                                // 360); adding 360 to negatives maps it into [0, 360).
                                degree = 360 + degree;
                            }

                            int v;
                            // Example: 90 gives 3, 270 gives 2, and 20 or 330 gives 1. Exactly 180
                            // counts as 3, and 310 counts as 2.
                            if (degree >= 50 && degree <= 180)
                            {
                                v = 3;
                            }
                            else if (degree > 180 && degree <= 310)
                            {
                                v = 2;
                            }
                            else
                            {
                                v = 1;
                            }

                            // Changes the name in place on the item that is queued, e.g. "block"
                            // becomes "block3".
                            item.AnimationName += v;
                        }
                        StartReactions(group, blockList);
                    }
                }
            }
        }

    }

    /// <summary>
    /// When the group has blocks, the hit was blocked: it only sets attack_break on the source's
    /// animator. Otherwise it queues the wounds and plays a strike sound. With a weapon and a
    /// non-"cast" animation, the sound depends on the weapon subtype; otherwise only bots play
    /// their race's strike sound.
    /// </summary>
    public void startWound()
    {
        AnimationGroup group = currentItem.Group;
        if (group != null)
        {
            if (group.blocks != null)
            {
                //stop attak
                if (currentItem.Source != null && currentItem.Source.Initialized)
                {
                    currentItem.Source.CharacterAnimator.SetBool("attack_break", true);
                }
            }
            else
            {
                List<AnimationItem> woundList = group.wounds;

                StartReactions(group, woundList);


                if (sourceWeapon != null && !currentItem.AnimationName.StartsWith("cast"))
                {
                    switch (sourceWeapon.ThingSubType)
                    {
                        // Blunt subtypes and shields use the club sound, bows the arrow sound, and
                        // all other subtypes the sword sound.
                        case EThingSubType.STAFF:
                        case EThingSubType.HAMMER_ONE_HAND:
                        case EThingSubType.HAMMER_TWO_HAND:
                        case EThingSubType.SHIELD:
                            currentItem.Source.PlayCombatSound("weapon_strike_club");
                            break;
                        case EThingSubType.BOW:
                            currentItem.Source.PlayCombatSound("weapon_strike_arrow");
                            break;
                        default:
                            currentItem.Source.PlayCombatSound("weapon_strike_sword");
                            break;
                    }
                }
                else
                {
                    //magic attack
                    if (currentItem.Source.IsBot)
                    {
                        //char bot magic
                        string strikeSound = "weapon_strike_default";
                        // When race data is found, its StrikeSound replaces the default.
                        RaceData raceData = RaceDatabase.Instance.GetData(currentItem.Source.Race);
                        if (raceData != null)
                        {
                            strikeSound = raceData.StrikeSound;
                        }
                        currentItem.Source.PlayCombatSound(strikeSound);
                    }
                }
            }
        }

    }

    public void fallDown()
    {
        // Runs on the target when the fall event fires.
        currentItem.Target.RecalculateCapsuleHeight();
    }

    /// <summary>
    /// Clones the "blood_body" child, and the "blood_floor" child if it exists, at this object's
    /// position, turned toward the source. The body copy is parented to this object so it follows
    /// it, while the floor copy stays where it was spawned. Needs a "blood_body" child.
    /// </summary>
    public void bloodOn()
    {
        GameObject eventObject = gameObject;

        if (currentItem != null && currentItem.Source != null && currentItem.Source.Initialized)
        {
            GameObject go = UnityEngine.Object.Instantiate(transform.Find("blood_body").gameObject) as GameObject;


            Transform traансformd = transform.Find("blood_floor");
            if (traансformd != null)
            {
                GameObject go1 = UnityEngine.Object.Instantiate(traансformd.gameObject) as GameObject;
                go1.transform.position = eventObject.transform.position;
                go1.transform.LookAt(currentItem.Source.position);
                go1.SetActive(true);
            }

                go.transform.position = eventObject.transform.position;
                go.transform.parent = eventObject.transform;
                go.transform.LookAt(currentItem.Source.position);
            go.SetActive(true);
        }

    }

    /// <summary>
    /// Raises a position by two thirds of currentItem.Target's collider height. Example: height 1.8
    /// adds 1.2 to y. It always uses the target's height, even for the source's position or other
    /// chained victims.
    /// </summary>
    Vector3 FindTargetBodyCenter(Vector3 position)
    {
        var targetHeight = currentItem.Target.CharacterCollider.height*2/3;
        var endPosition = new Vector3(position.x, position.y + targetHeight, position.z);
        return endPosition;
    }

    GameObject FindBotArrow()
    {
        GameObject[] rightWeaponGameObject = currentItem.Source.RightWeaponGameObject;
        // Bots carry their arrow as the first right-hand weapon object.
        return rightWeaponGameObject != null ? rightWeaponGameObject[0] : null;
    }

    /// <summary>
    /// Hides the bow's arrow (weapon object 1, or the bot's first right weapon) and flies a static
    /// copy from the arrow's parent position to the target's body center. The copy takes the
    /// skinned mesh and materials into a MeshRenderer and MeshFilter. When it finishes, it calls
    /// startWound and destroys itself. arrowShow makes the original visible again.
    /// </summary>
    public void arrowHide()
    {

        if (currentItem.Source == null || currentItem.Target == null)
        {
            return;
        }

        GameObject origArrow = null;
        if (sourceWeapon != null)
        {
            if (sourceWeapon.WeaponGameObjects != null && sourceWeapon.WeaponGameObjects.Length > 1)
            {
                origArrow = sourceWeapon.WeaponGameObjects[1];
            }
        }
        else if (currentItem.Source.IsBot)
        {
            origArrow = FindBotArrow();
        }


        if (origArrow != null)
        {
            origArrow.SetActive(false);
            var targetTransform = currentItem.Target.position;
            Vector3 targetHeightVector = FindTargetBodyCenter(targetTransform);



            GameObject ab = new GameObject();
            ab.transform.position = origArrow.transform.parent.position;
            ab.transform.LookAt(targetHeightVector);
            // Passing true keeps the world pose, so the copy starts where the arrow was while
            // living under the target's parent.
            ab.transform.SetParent(currentItem.Target.parent, true);
            var meshRenderer = ab.AddComponent<MeshRenderer>();
            meshRenderer.materials = origArrow.GetComponent<SkinnedMeshRenderer>().materials;
            ab.AddComponent<MeshFilter>().mesh = origArrow.GetComponent<SkinnedMeshRenderer>().sharedMesh;
            var mover = ab.AddComponent<ArrowMover>();
            mover.target = targetHeightVector;
            mover.FinishEvent += arrowMover =>
            {
                // Looks the handler up again on this object instead of capturing this.
                gameObject.GetComponent<AnimationEventHandler>().startWound();
                Destroy(arrowMover.gameObject);

            };
            ab.SetActive(true);
            currentItem.Source.PlayCombatSound("weapon_threaten_arrow");
        }
    }

    /// <summary>
    /// Uses the same arrow lookup as arrowHide and re-enables the object it finds.
    /// </summary>
    public void arrowShow()
    {
        GameObject origArrow = null;
        if (sourceWeapon != null)
        {
            if (sourceWeapon.WeaponGameObjects != null && sourceWeapon.WeaponGameObjects.Length > 1)
            {
                origArrow = sourceWeapon.WeaponGameObjects[1];
            }
        }
        else if (currentItem.Source.IsBot)
        {
            origArrow = FindBotArrow();
        }

        if (origArrow != null)
        {
            origArrow.SetActive(true);
        }

    }

    /// <summary>
    /// A null array is skipped. Each element is set active or inactive.
    /// </summary>
    private void SetWeaponVisibility(GameObject[] weaponGameObjects, bool weaponActive)
    {
        if (weaponGameObjects != null)
        {
            foreach (GameObject tmpWeaponGameObject in weaponGameObjects)
            {
                tmpWeaponGameObject.SetActive(weaponActive);
            }
        }
    }

    /// <summary>
    /// Hides both hands' weapon objects of the source. If no source is set, it logs a warning
    /// instead.
    /// </summary>
    public void hideWeapon()
    {
        AbstractCharacter character = currentItem.Source;
        if (character != null)
        {
            SetWeaponVisibility(character.LeftWeaponGameObject, false);
            SetWeaponVisibility(character.RightWeaponGameObject, false);
        }
        else
        {
            Debug.LogWarning("Source character not specified in animation " + currentItem.AnimationName);
        }
    }

    public void showWeapon()
    {
        AbstractCharacter character = currentItem.Source;
        if (character != null)
        {
            SetWeaponVisibility(character.LeftWeaponGameObject, true);
            SetWeaponVisibility(character.RightWeaponGameObject, true);
        }
        else
        {
            Debug.LogWarning("Source character not specified in animation " + currentItem.AnimationName);
        }
    }

    /// <summary>
    /// Only KickAnimationItem carries a visual effect handler; other items and null are logged.
    /// </summary>
    public void attachParticles()
    {
        if (currentItem is KickAnimationItem)
        {
            KickAnimationItem kick = (KickAnimationItem)currentItem;
            var visualEffectHandler = kick.VisualEffectHandler;
            visualEffectHandler.AttachParticles(kick.Source);
        }
        else if (currentItem != null)
        {
            Debug.LogWarning("Can't attach particles to " + currentItem.GetType());
        }
        else
        {
            Debug.LogWarning("Can't attach particles to null item");
        }
    }

    public void enterBot()
    {
        // Enables the "enter_particles" object found under this object by the helper.
        GameObject enter_particles = Unity3DHelper.FindInChild(gameObject, "enter_particles");
        enter_particles.SetActive(true);
    }

    /// <summary>
    /// Throws the weapon: hides the hand weapon and flies a static copy to the target's body
    /// center, with Divider 10. On finish it calls startWound, shows the original weapon again and
    /// destroys the copy. Bots use the left weapon for "attack8", players for "attack14";
    /// everything else uses the right weapon.
    /// </summary>
    public void startMove()
    {
        GameObject[] weapon;
        bool needLookAt = false;

        if (currentItem.Source.IsBot)
        {
            // The casts assume bot sources are BotCharacter and others are PlayerCharacter.
            BotCharacter bot = (BotCharacter)currentItem.Source;
            weapon = currentItem.AnimationName == "attack8" ? bot.LeftWeaponGameObject : bot.RightWeaponGameObject;
        }
        else
        {
            PlayerCharacter player = (PlayerCharacter)currentItem.Source;
            if(currentItem.AnimationName == "attack14")
                weapon = player.LeftWeaponGameObject;
            else weapon = player.RightWeaponGameObject;
            // Only player throws are wrapped in a container that faces the target and rotate while
            // moving.
            needLookAt = true;

        }

        if (weapon == null)
        {
            return;
        }

        // Only the first object of the weapon array is thrown.
        weapon[0].SetActive(false);
        var targetTransform = currentItem.Target.position;
        var endPosition = FindTargetBodyCenter(targetTransform);

        GameObject go = Instantiate(weapon[0]);
        var renderer = go.GetComponent<SkinnedMeshRenderer>();
        // The skinned renderer is replaced with a static MeshRenderer and MeshFilter that keep its
        // materials and mesh.
        if (renderer != null)
        {
            var materials = renderer.materials;
            var mesh = renderer.sharedMesh;
            Destroy(renderer);

            var mr = go.AddComponent<MeshRenderer>();
            mr.materials = materials;

            var mf = go.AddComponent<MeshFilter>();
            mf.mesh = mesh;

        }

        // A "hide" child, if present, is removed from the copy only.
        Transform t = go.transform.Find("hide");
        if (t != null)
        {
            Destroy(t.gameObject);
        }

        go.transform.position = weapon[0].transform.position;
        go.transform.rotation = weapon[0].transform.rotation;

        if (needLookAt)
        {
            var go0 = go;
            // The container faces endPosition. The weapon copy keeps its world pose inside it, so
            // the container's facing sets the flight orientation.
            go = new GameObject(go0.name + "_container");
            go.transform.position = go0.transform.position;
            go.transform.LookAt(endPosition);
            go0.transform.SetParent(go.transform, true);
        }

        go.transform.SetParent(currentItem.Target.parent, true);
        var component = go.AddComponent<ArrowMover>();
        component.Divider = 10;
        component.needRotate = needLookAt;
        component.target = endPosition;
        // go here is the container when one was made, so destroying it also removes the copy.
        component.FinishEvent += a =>
        {
            gameObject.GetComponent<AnimationEventHandler>().startWound();
            weapon[0].SetActive(true);
            Destroy(go);
        };
        go.SetActiveRecursively(true);
    }

    public void effectShow()
    {
        // Stores the effect for the shoot events. Without a kick item, nothing is stored and an
        // error is logged.
        var kickItem = currentItem as KickAnimationItem;
        if (kickItem != null)
        {
            currentMagicEffect = kickItem.VisualEffectHandler.ShowEffect(Character);
        }
        else
        {
            Debug.LogError("Can't play effect on animation "+currentItem.GetAnimationName());
        }
    }

    /// <summary>
    /// Spawns the kick's post-effect prefab at the target's body center and flies it back to the
    /// source's position, raised by the target's collider height, with Divider 8. It plays the
    /// effect's audio at the settings volume unless that volume is about zero. On arrival it calls
    /// startWound and destroys the effect 0.5 s later.
    /// </summary>
    public void startReverseShot()
    {
        var kickItem = (KickAnimationItem)currentItem;

        GameObject prefab = kickItem.VisualEffectHandler.GetPostEffectPrefab();

        var targetPos = currentItem.Target.position;
        var endPosition = FindTargetBodyCenter(targetPos);

        var sourcePos = currentItem.Source.position;
        var endPositionReverse = FindTargetBodyCenter(sourcePos);

        currentMagicEffect = Instantiate(prefab, endPosition, new Quaternion(0, 0, 0, 0)) as GameObject;
        currentMagicEffect.SetActive(true);


        var component = currentMagicEffect.AddComponent<ArrowMover>();
        component.Divider = 8;
        component.target = endPositionReverse;

        var volume = GameSettings.Instance.SoundVolume;
        if (!Mathf.Approximately(volume, 0))
        {
            var audioSource = currentMagicEffect.GetComponentInChildren<AudioSource>();
            if (audioSource != null)
            {
                audioSource.volume = volume;
                audioSource.Play();
            }
        }

        component.FinishEvent += mover =>
        {
            gameObject.GetComponent<AnimationEventHandler>().startWound();

            Destroy(mover.gameObject, 0.5f);
        };
    }

    /// <summary>
    /// Detaches currentMagicEffect to the scene root, keeping its world pose, and flies it to the
    /// target. On each arrival it spawns the post effect there, under the hit character's parent.
    /// </summary>
    public void startShoot()
    {
        currentMagicEffect.transform.SetParent(null, true);

        var component = currentMagicEffect.AddComponent<ArrowMover>();

        AbstractCharacter currentTarget = currentItem.Target;
        var endPosition = FindTargetBodyCenter(currentItem.Target.position);
        component.target = endPosition;

        var volume = GameSettings.Instance.SoundVolume;
        if (!Mathf.Approximately(volume, 0))
        {
            var audioSource = currentMagicEffect.GetComponentInChildren<AudioSource>();
            if (audioSource != null)
            {
                audioSource.volume = volume;
                audioSource.Play();
            }
        }

        // Held by the closure, so the victim set is built once and persists across repeated
        // arrivals of the same mover.
        Dictionary<int, AbstractCharacter> victims = null;

        component.FinishEvent += mover =>
        {
            var kickItem = (KickAnimationItem)currentItem;

            var eff = kickItem.VisualEffectHandler.GetPostEffectPrefab();
            if (eff != null)
            {
                GameObject go = Instantiate(eff);
                go.SetActive(true);
                go.transform.position = mover.target;

                go.transform.SetParent(currentTarget.parent);
            }

            var subId = kickItem.SubId;
            // Any SubId other than 12 ends at the first hit.
            if (subId != 12)
            {
                Destroy(mover.gameObject);
                startWound();
            }
            else
            {
                // SubId 12 chains: it collects the group's victims once, removes the one just hit
                // and retargets the mover to the first remaining victim. Example: {A, B, C}
                // hitting A goes on to B, then C, and only when the set is empty does it call
                // startWound and destroy the mover. Dictionary order decides which victim comes
                // next.
                if (victims == null)
                {
                    victims = new Dictionary<int, AbstractCharacter>();
                    currentItem.Group.FindVictims(victims);
                }

                victims.Remove(currentTarget.UserId);
                if (victims.Count == 0)
                {
                    startWound();
                    Destroy(mover.gameObject);
                }
                else
                {
                    AbstractCharacter item = victims.First().Value;
                    currentTarget = item;
                    mover.target = FindTargetBodyCenter(item.position); ;
                }

            }
        };
    }

    /// <summary>
    /// Flies currentMagicEffect along a Catmull-Rom curve through start, midpoint and target body
    /// center at linear speed. On completion it spawns the post effect at the end, destroys the
    /// effect and calls startWound.
    /// </summary>
    public void startParabShoot()
    {

        currentMagicEffect.transform.SetParent(null, true);

        var volume = GameSettings.Instance.SoundVolume;
        if (!Mathf.Approximately(volume, 0))
        {
            var audioSource = currentMagicEffect.GetComponentInChildren<AudioSource>();
            if (audioSource != null)
            {
                audioSource.volume = volume;
                audioSource.Play();
            }
        }

        var endPosition = FindTargetBodyCenter(currentItem.Target.position);

        Vector3 middle = Vector3.Lerp(currentMagicEffect.transform.position, endPosition, 0.5f);
        float distance = Vector3.Distance(currentMagicEffect.transform.position, endPosition);

        // Sets the midpoint height as an absolute y, not an offset from the start. Example:
        // distance 10 gives y 2 and a duration of 1 s; distance 1 gives the 0.2 s minimum.
        middle.y = distance/5;
        var path = new[] { currentMagicEffect.transform.position, middle, endPosition };


        var pathTweener = currentMagicEffect.transform.DOPath(path, Mathf.Max(0.2f, distance / 10), PathType.CatmullRom, PathMode.Ignore);
        pathTweener.SetEase(Ease.Linear);

        // Assumes the effect has an Animator in its children with a "rotate" parameter.
        currentMagicEffect.GetComponentInChildren<Animator>().SetBool("rotate", true);

        pathTweener.OnComplete(
            () =>
            {
                var kickItem = (KickAnimationItem)currentItem;

                var eff = kickItem.VisualEffectHandler.GetPostEffectPrefab();
                if (eff != null)
                {
                    GameObject go = Instantiate(eff);
                    go.SetActive(true);
                    go.transform.position = endPosition;

                    go.transform.SetParent(currentItem.Target.parent);
                }

                Destroy(currentMagicEffect);
                startWound();
            });
    }

    public void endMove()
    {
        // Re-shows both hands' weapons after a move.
        showWeapon();
    }
}
