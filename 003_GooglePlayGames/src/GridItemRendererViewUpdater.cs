/*
 * Spreads view refreshes over frames: clients queue through AddClient on a lazily created
 * singleton, and each Update refreshes and removes only the oldest one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GridItemRendererViewUpdater : MonoBehaviour
{
    private static GridItemRendererViewUpdater _instance;
    private IList<IGridItemRendererUpdaterClient> _itemRenderers = new List<IGridItemRendererUpdaterClient>();

    public static GridItemRendererViewUpdater Getinstance()
    {

        if (_instance == null)
        {
            var co = new GameObject();

            _instance = co.AddComponent<GridItemRendererViewUpdater>();
        }

        return _instance;
    }

    void Update()
    {
        if (_itemRenderers.Count > 0)
        {
            // Equals(null) is true for a destroyed Unity object even when the reference is not
            // null, so such clients are dropped without an update.
            if (!_itemRenderers[0].Equals(null))
            {
                _itemRenderers[0].UpdateView();
            }
            _itemRenderers.RemoveAt(0);
        }
    }

    void OnDestroy()
    {
        _itemRenderers.Clear();
        _instance = null;
    }

    public void AddClient(IGridItemRendererUpdaterClient client)
    {
        _itemRenderers.Add(client);
    }
}
