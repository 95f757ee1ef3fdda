/*
 * Gives derived panels a loading indicator, instantiated from a shared prefab under a chosen
 * parent or under the panel itself, and destroyed on request.
 */
using UnityEngine;

public class BaseContentPanel : MonoBehaviour
{
    private GameObject _loadingIndicator;

    protected void ShowLoadingIndicator(Transform parent = null)
    {
        _loadingIndicator = Object.Instantiate(VisualPrefabsHolder.Instance.SmallLoadingIndicator);
        _loadingIndicator.transform.SetParent(parent ?? transform, false);
        // First sibling, so it is drawn behind the parent's other children.
        _loadingIndicator.transform.SetAsFirstSibling();
    }

    protected void HideLoadingIndicator()
    {
        if (_loadingIndicator != null)
        {
            Destroy(_loadingIndicator);
            _loadingIndicator = null;
        }
    }
}
