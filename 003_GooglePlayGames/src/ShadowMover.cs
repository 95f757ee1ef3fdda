/*
 * Each frame keeps this shadow under a named hip bone found under the parent object, copying the
 * bone's x and z while keeping its own height. The bone is looked up on the first Update and
 * cached.
 */
using UnityEngine;

public class ShadowMover : MonoBehaviour
{
    public const string SHADOW_PARENT_BONE = "Female_Hips_Anim";

    private Transform _boneTransform;
    private Transform _shadowTransform;

    protected void Awake() {
        _shadowTransform = transform;   
    }

    protected void Update() {
        if (_boneTransform == null) {
            _boneTransform = Unity3DHelper.FindInChild(_shadowTransform.parent.gameObject, SHADOW_PARENT_BONE).transform;
        }

        if (!Mathf.Approximately(_shadowTransform.position.x, _boneTransform.position.x) || !Mathf.Approximately(_shadowTransform.position.z, _boneTransform.position.z)) {
            _shadowTransform.position = new Vector3(_boneTransform.position.x, _shadowTransform.position.y, _boneTransform.position.z);
        }
    }
}
