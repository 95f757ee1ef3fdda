/*
 * Inspector-configured set of prefabs to spawn on a character. MakeAttachments places an optional
 * ground object at the character's position and parents it to the character. It then adds one
 * particle instance for each named bone, aligned with and parented to that bone.
 */
using System;
using UnityEngine;

public class MagicAttacher : MonoBehaviour
{
    public BoneEntry[] PrefabsForBones;

    public GameObject Ground;

    [Serializable]
    public class BoneEntry
    {
        public string Name;
        public GameObject ParticlePrefab;
    }

    public void MakeAttachments(AbstractCharacter character)
    {
        if (Ground != null)
        {
            GameObject go = Instantiate(Ground) as GameObject;
            go.transform.position = character.position;
            character.MakeCharacterAsParentForGameObject(go);
        }

        foreach (var p in PrefabsForBones)
        {
            AttachToBone(p, character);
        }
    }

    private void AttachToBone(BoneEntry e, AbstractCharacter character)
    {
        // Only direct children are searched by name; entries whose bone is not found are skipped
        // without error.
        Transform t = character.FindDirectChildTransformByName(e.Name);
        if (t != null)
        {
            GameObject go = Instantiate(e.ParticlePrefab) as GameObject;
            go.transform.rotation = t.rotation;
            go.transform.position = t.position;
            // worldPositionStays is true, so the alignment with the bone copied above is kept.
            go.transform.SetParent(t, true);
        }
    }
}
