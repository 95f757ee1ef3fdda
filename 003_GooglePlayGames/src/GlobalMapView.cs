/*
 * Holds references to a shader, a selection prefab and center-button objects for the global map.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlobalMapView : MonoBehaviour
{
    public Shader SpecularMix4;

    public GameObject selectionPrefab;
    public GameObject CenterButton;
    public RectTransform CenterButtonMoveSpace;
}
