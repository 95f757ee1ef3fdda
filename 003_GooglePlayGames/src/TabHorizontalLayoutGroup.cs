/*
 * Lays tabs out in the order AddChild recorded them, while the selected tab is moved last among
 * the transform's siblings. SetSelected returns the previous tab to its recorded index, and the
 * horizontal layout pass replaces rectChildren with the recorded list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TabHorizontalLayoutGroup : HorizontalLayoutGroup
{
    private TabButton _selected;

    private readonly List<RectTransform> _rc = new List<RectTransform>();

    public void AddChild(GameObject go)
    {
        go.transform.SetParent(transform, false);
        _rc.Add((RectTransform) go.transform);
    }

    public void SetSelected(TabButton tab)
    {
        if (_selected != null)
        {
            int index = _rc.IndexOf((RectTransform) _selected.transform);
            _selected.transform.SetSiblingIndex(index);
            _selected.SetSelection(false);
        }

        _selected = tab;
        _selected.SetSelection(true);
        _selected.transform.SetAsLastSibling();
    }

    public override void CalculateLayoutInputHorizontal()
    {
        base.CalculateLayoutInputHorizontal();

        rectChildren.Clear();

        foreach (var t in _rc)
        {
            rectChildren.Add(t);
        }   
    }
}
