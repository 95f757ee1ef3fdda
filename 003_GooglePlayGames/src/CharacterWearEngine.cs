/*
 * Turns characters into Unity GameObjects once their asset bundles are loaded, and rebuilds player
 * models when worn items change. AddCharacter loads the base bundle, then for players the part
 * bundles of every visual slot, and only then registers and instantiates the character; bots skip
 * the part step. UpdateWear queues missing parts in _pendingParts by part name and rebuilds each
 * waiting character when they arrive. Player models merge each part's skinned meshes onto the base
 * skeleton into one renderer, with hand weapons attached separately. CharacterAssets shares loaded
 * bundles, and IsDisabled lets removal cancel work still waiting on a load.
 */
using System;
using System.Collections.Generic;
using Transport.Messages.Common.User.Wear;
using UnityDI;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

public class CharacterWearEngine
{
    /// <summary>
    /// Characters that finished loading, keyed by UserId; RecreateCharacterGameObject ignores ids
    /// that are missing here.
    /// </summary>
    private readonly Dictionary<int, AbstractCharacter> _characters = new Dictionary<int, AbstractCharacter>();
    /// <summary>
    /// Asset cache keyed by base bundle path or body-part name. Entries may be added before their
    /// load completes, and LoadDefaultCharacterParts requests an entry again while its Empty is
    /// set.
    /// </summary>
    private Dictionary<string, AssetData> _characterAssets = new Dictionary<string, AssetData>();
    /// <summary>
    /// Part name mapped to the user ids waiting for it, filled by UpdateWear; a part listed here is
    /// not requested again until OnAssetsLoaded removes it.
    /// </summary>
    private readonly Dictionary<string, List<int>> _pendingParts = new Dictionary<string, List<int>>();
    /// <summary>
    /// Maps each default-part load handle to the character waiting for it, so OnDefaultAssetsLoad
    /// can find that character.
    /// </summary>
    private readonly Dictionary<AssetLoadResults, AbstractCharacter> _waitForAssetLoad = new Dictionary<AssetLoadResults, AbstractCharacter>();

    [Dependency]
    public CharacterDefaultMaterialsManager CharacterDefaultMaterialsManager { private get; set; }

    public event OnCharacterLoaded OnCharacterLoaded;
    public event OnRecreateCharacter OnRecreateCharacter;

    /// <summary>
    /// Drops all registrations and caches but does not touch existing GameObjects; part loads still
    /// in flight then find no entry in _pendingParts or _waitForAssetLoad and are ignored.
    /// </summary>
    public void Clear()
    {
        _characters.Clear();
        _characterAssets.Clear();
        _pendingParts.Clear();
        _waitForAssetLoad.Clear();
    }

    /// <summary>
    /// Dresses a player from slots first so GetBodyPart reflects the new items, then loads the base
    /// bundle only if it is not cached. The character is announced through OnCharacterLoaded rather
    /// than returned.
    /// </summary>
    public void AddCharacter(AbstractCharacter character, EPriority priority, IList<InventorySlotMessage> slots = null)
    {
        var charPlayer = character as PlayerCharacter;
        if (charPlayer != null)
        {
            UpdateCharacterDressedThings(charPlayer, slots);
        }

        if (!CharacterAssets.ContainsKey(character.AssetBundlePath))
        {
            IList<AssetData> assets = new List<AssetData>();
            var assetData = new AssetData(character.AssetBundlePath, AssetData.EAssetType.Character);
            assets.Add(assetData);
            AssetLoader.Instance.LoadAssets(assets, priority, result =>
            {
                // Another character with the same bundle path may have stored it while this load
                // ran, and Add would throw on the duplicate key.
                if (!CharacterAssets.ContainsKey(character.AssetBundlePath))
                {
                    CharacterAssets.Add(character.AssetBundlePath, result.Assets[0]);
                }
                CharacterAssetBundleAlreadyLoaded(character, priority);
            });
        }
        else
        {
            CharacterAssetBundleAlreadyLoaded(character, priority);
        }
    }

    /// <summary>
    /// Continues once the base bundle is cached. A character disabled in the meantime
    /// (RemoveCharacter sets IsDisabled) is dropped here. Bots need no parts and are added at once;
    /// players first load their part bundles.
    /// </summary>
    private void CharacterAssetBundleAlreadyLoaded(AbstractCharacter character, EPriority priority)
    {
        if (!character.IsDisabled)
        {
            if (character.IsBot)
            {
                InternalAddCharacter(character);
            }
            else
            {
                var charPlayer = character as PlayerCharacter;
                if (charPlayer != null)
                {
                    LoadDefaultCharacterParts(charPlayer, priority);
                }
                else
                {
                    Debug.LogError("Character " + character.UserId + " is not bot, but it is not PlayerCharacter class");
                }
            }
        }
    }

    /// <summary>
    /// Registers a character and builds its GameObject. Ids already registered are ignored, so a
    /// second AddCharacter for the same user keeps the first object.
    /// </summary>
    private void InternalAddCharacter(AbstractCharacter character)
    {
        if (character.IsDisabled || _characters.ContainsKey(character.UserId))
        {
            return;
        }

        _characters.Add(character.UserId, character);
        if (!character.IsDisabled)
        {
            GameObject characterGameObject = GenerateCharacterGameObject(character);
            if (!character.IsDisabled)
            {
                character.SetCharacterGameObject(characterGameObject);
                if (OnCharacterLoaded != null)
                {
                    OnCharacterLoaded(character);
                }
            }
        }
    }

    /// <summary>
    /// Gathers the bundle of every visual slot's part that has no cache entry or whose entry is
    /// still Empty. New entries go into CharacterAssets before loading, so other characters see
    /// them. If nothing needs loading the character is added at once; otherwise the load handle is
    /// stored in _waitForAssetLoad.
    /// </summary>
    private void LoadDefaultCharacterParts(PlayerCharacter character, EPriority priority)
    {
        IList<AssetData> parts = new List<AssetData>();
        var filesToLoadCount = 0;
        foreach (var slot in ESlots.GetVisualSlots())
        {
            var part = character.GetBodyPart(slot);
            if (part == null) continue;
            if (!CharacterAssets.ContainsKey(part))
            {
                var assetData = new AssetData(part, AssetData.EAssetType.BodyPart);
                parts.Add(assetData);
                CharacterAssets.Add(part, assetData);
                filesToLoadCount++;
            }
            else if (CharacterAssets[part].Empty)
            {
                filesToLoadCount++;
                parts.Add(CharacterAssets[part]);
            }
        }
        if (filesToLoadCount == 0)
        {
            InternalAddCharacter(character);
        }
        else
        {
            var result = AssetLoader.Instance.LoadAssets(parts, priority, OnDefaultAssetsLoad);
            _waitForAssetLoad.Add(result, character);
        }
    }

    /// <summary>
    /// Called by AssetLoader for default-part loads; a handle not in _waitForAssetLoad, for example
    /// after Clear, is ignored. Parts that came back Empty are not checked here, and
    /// GeneratePlayerGameObject skips them.
    /// </summary>
    private void OnDefaultAssetsLoad(AssetLoadResults result)
    {
        AbstractCharacter character;
        if (_waitForAssetLoad.TryGetValue(result, out character))
        {
            _waitForAssetLoad.Remove(result);
            InternalAddCharacter(character);
        }
    }

    /// <summary>
    /// Unknown ids are ignored.
    /// </summary>
    public void RemoveCharacter(int characterId)
    {
        AbstractCharacter character;
        if (_characters.TryGetValue(characterId, out character))
        {
            RemoveCharacter(character);
        }
    }

    /// <summary>
    /// IsDisabled is set first so that load callbacks still pending for this character drop it
    /// instead of adding it back.
    /// </summary>
    public void RemoveCharacter(AbstractCharacter character)
    {
        if (character != null)
        {
            character.IsDisabled = true;
            if (_characters.ContainsKey(character.UserId))
            {
                _characters.Remove(character.UserId);
            }
            character.RemoveCharacterGameObject();
        }
    }

    /// <summary>
    /// Has a setter, so a caller can replace the whole cache that all characters share.
    /// </summary>
    public Dictionary<string, AssetData> CharacterAssets
    {
        get { return _characterAssets; }
        set { _characterAssets = value; }
    }

    /// <summary>
    /// Rebuilds the worn-item map and both hand weapons from scratch, so slots absent from the
    /// message count as empty and a null list undresses the character. Dictionary.Add throws if two
    /// messages carry the same SlotId. A hand weapon is created only when Subtype is set; a missing
    /// InventoryId or Range becomes 0.
    /// </summary>
    private void UpdateCharacterDressedThings(PlayerCharacter character, IList<InventorySlotMessage> slots)
    {
        var dressedThings = character.DressedThings;
        dressedThings.Clear();
        character.LeftHandWeapon = null;
        character.RightHandWeapon = null;
        if (slots != null)
        {
            foreach (var message in slots)
            {
                var skin = message.ImageSkin;
                // SlotId is cast without a check, so an id outside ESlots.SlotType is still
                // stored.
                var slotType = (ESlots.SlotType) message.SlotId;
                dressedThings.Add(slotType, skin);
                switch (slotType)
                {
                    case ESlots.SlotType.LEFTHANDSLOT:
                        if (message.Subtype != null)
                            character.LeftHandWeapon = new Weapon(message.InventoryId.GetValueOrDefault(), message.Range.GetValueOrDefault(),
                                (EThingSubType) message.Subtype);
                        break;
                    case ESlots.SlotType.RIGHTHANDSLOT:
                        if (message.Subtype != null)
                            character.RightHandWeapon = new Weapon(message.InventoryId.GetValueOrDefault(), message.Range.GetValueOrDefault(),
                                (EThingSubType) message.Subtype);
                        break;
                }

            }
        }
    }

    /// <summary>
    /// Re-dresses a registered player and rebuilds its model. The indexer and cast throw if userId
    /// is unknown or is not a PlayerCharacter. Only parts with no cache entry count as missing. If
    /// nothing is missing the model is rebuilt at once; otherwise OnAssetsLoaded rebuilds it.
    /// </summary>
    public void UpdateWear(int userId, IList<InventorySlotMessage> slots, EPriority priority, bool onlyWeapon)
    {
        PlayerCharacter character = (PlayerCharacter) _characters[userId];
        character.WaitingForWeaponChange = onlyWeapon;
        UpdateCharacterDressedThings(character, slots);
        HashSet<string> partsToLoad = new HashSet<string>();
        bool allAssetsLoaded = true;
        foreach (var slot in ESlots.GetVisualSlots())
        {
            var part = character.GetBodyPart(slot);
            if (part == null || CharacterAssets.ContainsKey(part)) continue;
            partsToLoad.Add(part);
            allAssetsLoaded = false;
        }

        if (partsToLoad.Count > 0)
        {
            List<AssetData> parts = new List<AssetData>();
            foreach (var part in partsToLoad)
            {
                List<int> userIds;
                // Example: users 5 and 9 both need part P. The first call adds P to the load and
                // creates [5]; the second only appends 9, giving [5, 9], so P is requested once.
                if (!_pendingParts.ContainsKey(part))
                {
                    parts.Add(new AssetData(part, AssetData.EAssetType.BodyPart));
                    userIds = new List<int>();
                    _pendingParts.Add(part, userIds);
                }
                else
                {
                    userIds = _pendingParts[part];
                }
                userIds.Add(userId);
            }
            AssetLoader.Instance.LoadAssets(parts, priority, OnAssetsLoaded);

        }

        if (allAssetsLoaded)
        {
            RecreateCharacterGameObject(userId);
        }
    }

    /// <summary>
    /// Assets not found in _pendingParts (for example after Clear) are skipped.
    /// </summary>
    private void OnAssetsLoaded(AssetLoadResults result)
    {
        // A set, so a character waiting on several parts of one result is rebuilt once; for
        // example, user 7 waiting on parts A and B in the same load gets one rebuild. Users of a
        // part that came back Empty are not rebuilt for that part.
        HashSet<int> charactersWaitingInstantiate = new HashSet<int>();
        foreach (var assetData in result.Assets)
        {
            List<int> charactersToLoad;
            if (!_pendingParts.TryGetValue(assetData.AssetName, out charactersToLoad)) continue;
            _pendingParts.Remove(assetData.AssetName);
            if (!assetData.Empty)
            {
                foreach (var char1 in charactersToLoad)
                {
                    charactersWaitingInstantiate.Add(char1);
                }
                // The indexer overwrites any earlier entry for the name, where Add would throw.
                CharacterAssets[assetData.AssetName] = assetData;
            }
            else
            {
                Debug.Log("Error loading part " + assetData.AssetName);
            }
        }

        foreach (var char1 in charactersWaitingInstantiate)
        {
            RecreateCharacterGameObject(char1);
        }
    }

    /// <summary>
    /// Replaces a player's GameObject in place: position, rotation and parent are read before the
    /// old object is removed and then put back on the new one. With worldPositionStays false,
    /// SetParent keeps the values just assigned as local coordinates under parent. Ids no longer
    /// registered, for example removed during a load, are skipped.
    /// </summary>
    private void RecreateCharacterGameObject(int userId)
    {
        if (_characters.ContainsKey(userId))
        {
            var character = (PlayerCharacter) _characters[userId];
            Vector3 position = character.position;
            Quaternion rotation = character.rotation;
            Transform parent = character.parent;
            character.RemoveCharacterGameObject();
            GameObject characterGameObject = GenerateCharacterGameObject(character);
            characterGameObject.transform.position = position;
            characterGameObject.transform.rotation = rotation;
            characterGameObject.transform.SetParent(parent, false);
            character.SetCharacterGameObject(characterGameObject);
            if (OnRecreateCharacter != null)
            {
                OnRecreateCharacter(character);
            }
        }
    }

    /// <summary>
    /// Final step shared by bots and players: adds movement with the character's step sound and
    /// animation event handling. A shadow is added only when the model has a child named
    /// Female_Hips_Anim; it is parented first and then placed at world height 0.01.
    /// </summary>
    private GameObject GenerateCharacterGameObject(AbstractCharacter character)
    {
        GameObject gameObject = character.IsBot ? GenerateBotGameObject(character) : GeneratePlayerGameObject((PlayerCharacter)character);
        CharacterMover characterMover = gameObject.AddComponent<CharacterMover>();
        characterMover.SetSound(character.GetStepsSound());
        gameObject.AddComponent<AnimationEventHandler>();
        if (Unity3DHelper.FindInChild(gameObject, "Female_Hips_Anim") != null)
        {
            var shadow = Object.Instantiate(VisualPrefabsHolder.Instance.CharacterShadow);
            shadow.transform.parent = gameObject.transform;
            shadow.transform.position = new Vector3(0, 0.01f, 0);
        }
        return gameObject;
    }

    /// <summary>
    /// Throws ApplicationException naming race and login when the base bundle is unusable; a path
    /// with no cache entry makes the indexer throw KeyNotFoundException instead.
    /// </summary>
    private void ValidateReadyToInstantiate(AbstractCharacter character)
    {
        if (character.AssetBundlePath == null)
        {
            throw new ApplicationException(string.Format("character.AssetBundlePath == null for character: race {0}, login {1}", character.Race, character.Login));
        }
        if (CharacterAssets[character.AssetBundlePath] == null)
        {
            throw new ApplicationException(string.Format("CharacterAssets[character.AssetBundlePath] == null for character: race {0}, login {1}",
                                                         character.Race, character.Login));
        }
        if (CharacterAssets[character.AssetBundlePath].MainAsset == null)
        {
            throw new ApplicationException(string.Format("CharacterAssets[character.AssetBundlePath].MainAsset == null for character: race {0}, login {1}", character.Race, character.Login));
        }
    }

    /// <summary>
    /// Bots use the base bundle's main asset as is, plus an AnimatorBinder.
    /// </summary>
    private GameObject GenerateBotGameObject(AbstractCharacter character)
    {
        ValidateReadyToInstantiate(character);
        GameObject characterGameObject = (GameObject)Object.Instantiate(CharacterAssets[character.AssetBundlePath].MainAsset);
        characterGameObject.AddComponent<AnimatorBinder>();
        return characterGameObject;
    }

    /// <summary>
    /// Instantiates the base model, then merges the renderer prefab of each non-hand visual slot
    /// into the base model's own SkinnedMeshRenderer. Each part renderer adds one submesh, its
    /// materials and its bone transforms, looked up by name in the base skeleton, and is destroyed
    /// afterwards. Hand slots are attached later as separate weapon meshes.
    /// </summary>
    private GameObject GeneratePlayerGameObject(PlayerCharacter character)
    {
        ValidateReadyToInstantiate(character);
        GameObject characterGameObject = (GameObject)Object.Instantiate(CharacterAssets[character.AssetBundlePath].MainAsset);
        List<CombineInstance> combineInstances = new List<CombineInstance>();
        List<Material> materials = new List<Material>();
        List<Transform> bones = new List<Transform>();
        // Collected once from the base model only, so bone names are matched only against its
        // hierarchy.
        Transform[] allTransforms = characterGameObject.GetComponentsInChildren<Transform>();
        foreach (var slot in ESlots.GetVisualSlots())
        {
            if (slot == ESlots.SlotType.RIGHTHANDSLOT || slot == ESlots.SlotType.LEFTHANDSLOT)
                continue;
            var part = character.GetBodyPart(slot);
            if (part != null && !CharacterAssets.ContainsKey(part))
            {
                // A worn part whose bundle is not cached falls back to the race and gender
                // default; that default must be cached, or the indexer below throws.
                part = PlayerCharacter.GetDefaultBodyPart((ERaces)character.Race, character.Gender, slot);
            }
            if (part != null)
            {
                AssetData assetData = CharacterAssets[part];
                if (assetData.Empty) continue;
                GameObject prefab = Object.Instantiate(assetData.LoadAsset<GameObject>("assets/rendererobject.prefab"));
                if (prefab == null) continue;
                SkinnedMeshRenderer[] skinnedMeshRenderers = prefab.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                // The parent of the first renderer is the container destroyed once all renderers
                // of this part are merged.
                var containerTransform = skinnedMeshRenderers[0].gameObject.transform.parent;
                int currentRendererIndex = 0;
                foreach (SkinnedMeshRenderer skinnedMeshRenderer in skinnedMeshRenderers)
                {
                    if (IsBodyPart(skinnedMeshRenderer.name))
                    {
                        // Example: renderer body_12_03 loses the text from its first underscore up
                        // to its second, giving body_03. Names need two underscores, otherwise
                        // Remove gets a negative count and throws.
                        string materialFileName = skinnedMeshRenderer.name;
                        int materialIndex = materialFileName.IndexOf('_');
                        int materialNumberIndex = materialFileName.IndexOf('_', (materialIndex + 1));
                        materialFileName = materialFileName.Remove(materialFileName.IndexOf('_'), (materialNumberIndex - materialIndex));
                        string fullMaterialName = materialFileName;
                        Material loadedMaterial = null;
                        // Tries <name>_diffuse and steps the trailing number down through
                        // DecreaseMaterialIndex: body_03 tries body_03, body_02, body_01 and
                        // body_00, then stops when the index reaches 0 or the ending is not a
                        // number.
                        while (loadedMaterial == null && materialFileName != string.Empty)
                        {
                            fullMaterialName = materialFileName + "_diffuse";
                            loadedMaterial = CharacterDefaultMaterialsManager.LoadDefaultMaterial((ERaces)character.Race, character.Gender, materialFileName + "_diffuse");
                            if (loadedMaterial == null)
                            {
                                materialFileName = DecreaseMaterialIndex(materialFileName);
                            }
                            else
                            {
                                UpdateShaderOnMaterial(character, loadedMaterial, slot, skinnedMeshRenderer);
                            }
                        }
                        if (loadedMaterial == null)
                        {
                            Debug.LogWarning("Material not loaded for : " + skinnedMeshRenderer.sharedMesh.name + ". Not founded material: " + fullMaterialName);
                        }
                        // A null material is still added, so this renderer keeps its place in the
                        // materials array.
                        skinnedMeshRenderer.material = loadedMaterial;
                        materials.Add(loadedMaterial);
                    }
                    else
                    {
                        foreach (Material material in skinnedMeshRenderer.materials)
                        {
                            UpdateShaderOnMaterial(character, material, slot, skinnedMeshRenderer);
                            materials.Add(material);
                        }
                    }

                    // Only submesh 0 is combined below, so any further submeshes are dropped after
                    // this error.
                    if (skinnedMeshRenderer.sharedMesh.subMeshCount > 1)
                    {
                        Debug.LogError("Multiple submeshes not supported!");
                    }

                    CombineInstance ci = new CombineInstance();
                    ci.mesh = skinnedMeshRenderer.sharedMesh;
                    ci.subMeshIndex = 0;
                    combineInstances.Add(ci);

                    // Bone transforms from every renderer go into one flat list in the order
                    // renderers are merged; names missing from the base skeleton are logged and
                    // left out.
                    string[] additionalBoneNames = GetBoneNames(assetData, currentRendererIndex);

                    foreach (string boneName in additionalBoneNames)
                    {
                        bool boneInstalled = false;
                        foreach (Transform tran in allTransforms)
                        {
                            if (tran.name != boneName) continue;
                            bones.Add(tran);
                            boneInstalled = true;
                            break;
                        }
                        if (!boneInstalled)
                        {
                            Debug.Log("Bone not found " + boneName);
                        }
                    }
                    currentRendererIndex++;
                    // The part's temporary renderer object is removed once its mesh, materials and
                    // bones have been taken.
                    Object.Destroy(skinnedMeshRenderer.gameObject);
                }
                if (containerTransform != null)
                {
                    Object.Destroy(containerTransform.gameObject);
                }
            }
        }
        // The base model must carry a SkinnedMeshRenderer, which receives the merged mesh.
        // mergeSubMeshes false keeps one submesh per part renderer, so each pairs with its
        // material by index, and useMatrices false combines meshes in their own coordinates.
        SkinnedMeshRenderer skinnedMesh = characterGameObject.GetComponent<SkinnedMeshRenderer>();
        skinnedMesh.sharedMesh = new Mesh();
        skinnedMesh.sharedMesh.CombineMeshes(combineInstances.ToArray(), false, false);
        skinnedMesh.bones = bones.ToArray();
        skinnedMesh.materials = materials.ToArray();
        // Weapons are attached after merging as separate renderers, and their objects are stored
        // on the Weapon.
        if (character.LeftHandWeapon != null)
        {
            character.LeftHandWeapon.WeaponGameObjects = AttachWeapon(characterGameObject, ESlots.SlotType.LEFTHANDSLOT, character);
        }
        if (character.RightHandWeapon != null)
        {
            character.RightHandWeapon.WeaponGameObjects = AttachWeapon(characterGameObject, ESlots.SlotType.RIGHTHANDSLOT, character);
        }

        // A missing controller is only logged; null is still assigned.
        RuntimeAnimatorController controller =
            VisualPrefabsHolder.Instance.RuntimeAnimatorController;
        if (controller == null)
        {
            Debug.LogError("animator controller not loaded");
        }
        Animator animator = characterGameObject.GetComponent<Animator>();
        Avatar avatar = animator.avatar;
        animator.runtimeAnimatorController = controller;
        animator.avatar = avatar;
        characterGameObject.AddComponent<MeshRendererHolder>().MainRenderer = (skinnedMesh);
        return characterGameObject;
    }

    /// <summary>
    /// A non-empty content array is one bone list used for every renderer of the asset. Otherwise
    /// bonesForMesh holds a semicolon-separated list per renderer index, so A;B gives two names.
    /// </summary>
    private string[] GetBoneNames(AssetData assetData, int rendererIndex)
    {
        StringHolder bones = assetData.LoadAsset<StringHolder>("assets/bonenames.asset");
        if (bones.content != null && bones.content.Length != 0)
        {
            return bones.content;
        }
        return bones.bonesForMesh[rendererIndex].Split(new []{';'});
    }

    /// <summary>
    /// Example: body_03 gives body_02, while body_00 and a non-numeric ending both give an empty
    /// string. The result is always padded with one 0, so body_12 gives body_011.
    /// </summary>
    private string DecreaseMaterialIndex(string materialName)
    {
        string ending = materialName.Substring(materialName.LastIndexOf("_", StringComparison.InvariantCulture) + 1);
        int materialIndex;
        if (!int.TryParse(ending, out materialIndex))
        {
            Debug.LogError("Invalid material name: " + materialName);
            return string.Empty;
        }
        materialIndex = int.Parse(ending);
        if (materialIndex == 0)
        {
            return string.Empty;
        }
        materialIndex--;
        string result = materialName.Substring(0, materialName.LastIndexOf("_", StringComparison.InvariantCulture) + 1) + "0" + materialIndex;
        return result;
    }

    /// <summary>
    /// Matches the fixed mesh-name prefixes whose material is looked up by name instead of being
    /// taken from the renderer.
    /// </summary>
    private bool IsBodyPart(string meshName)
    {
        return meshName.StartsWith("arm_", StringComparison.InvariantCulture) ||
                                            meshName.StartsWith("body_", StringComparison.InvariantCulture) ||
                                            meshName.StartsWith("feet_", StringComparison.InvariantCulture) ||
                                            meshName.StartsWith("hands_", StringComparison.InvariantCulture) ||
                                            meshName.StartsWith("head_", StringComparison.InvariantCulture) ||
                                            meshName.StartsWith("legs_", StringComparison.InvariantCulture);
    }

    /// <summary>
    /// Replaces the shader with the one Shader.Find returns for the same name, keeping the old one
    /// if none is found. Decal-shader materials also take their main texture from a default
    /// material named by GetDefaultBodyTextureName for the slot and renderer.
    /// </summary>
    private void UpdateShaderOnMaterial(PlayerCharacter character, Material material, ESlots.SlotType slot, SkinnedMeshRenderer smr)
    {
        Shader shader = Shader.Find(material.shader.name);
        if (shader != null)
        {
            material.shader = shader;
        }
        if (material.shader.name == "Legacy Shaders/Decal")
        {
            string textureName = character.GetDefaultBodyTextureName(slot, smr.name);
            Material decalTexture = CharacterDefaultMaterialsManager.LoadDefaultMaterial((ERaces)(byte)character.Race, character.Gender, textureName);
            if (decalTexture != null)
            {
                material.mainTexture = decalTexture.mainTexture;
            }
            else
            {
                Debug.LogError("Decal texture '" + textureName + "' not loaded");
            }
        }
    }

    /// <summary>
    /// Returns null when the slot has no part, the part is not cached or its main asset is empty.
    /// Otherwise every skinned mesh of the weapon prefab is moved onto the character, and the
    /// emptied prefab is destroyed.
    /// </summary>
    private GameObject[] AttachWeapon(GameObject root, ESlots.SlotType slot, PlayerCharacter character)
    {
        var part = character.GetBodyPart(slot);
        AssetData assetData;
        if (part != null && CharacterAssets.TryGetValue(part, out assetData) && !assetData.EmptyMainAsset)
        {
            var prefab = Object.Instantiate(assetData.MainAsset) as GameObject;
            SkinnedMeshRenderer[] skinnedMeshRenderers = prefab.GetComponentsInChildren<SkinnedMeshRenderer>();
            var weaponGameObjects = new List<GameObject>();
            foreach (var smr in skinnedMeshRenderers)
            {
                AttachWeaponMesh(root, smr, weaponGameObjects);
            }
            Object.Destroy(prefab);
            return weaponGameObjects.ToArray();
        }
        return null;
    }

    /// <summary>
    /// Rebinds a weapon renderer to the character skeleton. Each bone is replaced by the character
    /// transform of the same name; a bone with no match keeps its own transform but is reparented
    /// under the character transform named like its old parent.
    /// </summary>
    private void AttachWeaponMesh(GameObject root, SkinnedMeshRenderer renderer, List<GameObject> weaponParts)
    {
        String rootBoneName = renderer.rootBone.name;
        List<Transform> bones = new List<Transform>();
        renderer.gameObject.layer = root.layer;

        foreach (Transform bone in renderer.bones)
        {
            Transform tr = FindTransformByName(root, bone.name);
            bones.Add(tr ?? bone);
            if (!tr)
            {
                Transform tr1 = FindTransformByName(root, bone.parent.name);
                if (tr1 != null)
                {
                    bone.SetParent(tr1,false);
                }
            }
        }

        // Both the character and the weapon must contain a transform named like the renderer's
        // root bone, or the scale division below throws.
        Transform rootBone = FindTransformByName(root, rootBoneName);
        Transform parent = FindTransformByName(renderer.transform.parent.gameObject, rootBoneName);
        // Per-axis ratio of the two root bones' world scales; for example, character scale 2
        // against weapon scale 1 doubles a local offset of 0.1 to 0.2 after reparenting.
        float xScale = rootBone.lossyScale.x / parent.lossyScale.x;
        float yScale = rootBone.lossyScale.y / parent.lossyScale.y;
        float zScale = rootBone.lossyScale.z / parent.lossyScale.z;
        var diff = rootBone.position - parent.position;
        renderer.rootBone = rootBone;
        renderer.transform.position += diff;
        renderer.transform.SetParent(rootBone, true);
        renderer.transform.localPosition = new Vector3(renderer.transform.localPosition.x * xScale, renderer.transform.localPosition.y * yScale, renderer.transform.localPosition.z * zScale);
        // GetChild(0) is taken each time because reparenting removes the child from parent, so the
        // loop ends once every child of the weapon's root bone has moved.
        while (parent.childCount > 0)
        {
            Transform child = parent.GetChild(0);
            child.position += diff;
            child.SetParent(rootBone, true);
            child.localPosition = new Vector3(child.localPosition.x * xScale, child.localPosition.y * yScale, child.localPosition.z * zScale);
            weaponParts.Add(child.gameObject);
        }

        renderer.bones = bones.ToArray();
        weaponParts.Add(renderer.gameObject);
    }

    /// <summary>
    /// Returns the first match in the hierarchy, including go itself; GetComponentsInChildren
    /// without includeInactive skips inactive objects.
    /// </summary>
    private Transform FindTransformByName(GameObject go, string name)
    {
        Transform[] allTransforms = go.GetComponentsInChildren<Transform>();
        foreach (var t in allTransforms)
        {
            if (t.name == name)
                return t;
        }
        return null;
    }
}
