/*
 * A command button that opens a radial sub-menu, choosing between a flat SectorSelector and a
 * grouped MiddleSectorSelector by item count. OpenMenu calls the BuildSubButtonsList delegate each
 * time, and CloseMenu closes whichever selector was chosen last. Both delegates must be assigned
 * before OpenMenu. A MiddleSectorSelector must sit on the same object if the grouped path is
 * taken.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(SectorSelector))]
public class ComplexSectorButtonSelector : BaseCommandButton
{
    private SectorSelector _directSectorSelector;
    private MiddleSectorSelector _middleSectorSelector;
    private SectorSelector _currentSelector;

    public int MaxItemsWithoutMiddleMenu = 5;

    public BuildSubButtonsList BuildSubButtonsList
    {
        get;
        set;
    }

    public BuildComplexButtonSelectorViews BuildComplexButtonSelectorViews
    {
        get;
        set;
    }

    public override void Start()
    {
        base.Start();
        _directSectorSelector = GetComponent<SectorSelector>();
        _middleSectorSelector = GetComponent<MiddleSectorSelector>();
    }

    override public void OpenMenu()
    {
        base.OpenMenu();

        IList<SubButtonView> subButtonViewList = BuildSubButtonsList();

        // With the default limit of 5, a list of 5 items opens directly, while 6 items or a null
        // list go through BuildComplexButtonSelectorViews.
        bool useSimpleSelector = subButtonViewList != null && subButtonViewList.Count <= MaxItemsWithoutMiddleMenu;
        if (useSimpleSelector) {
            _directSectorSelector.PreparedSubButtonViewList = subButtonViewList;
            _currentSelector = _directSectorSelector;
        } else {
            _middleSectorSelector.PreparedSubButtonViewList = BuildComplexButtonSelectorViews(subButtonViewList);
            _middleSectorSelector.Group = new StateButtonGroup();
            _currentSelector = _middleSectorSelector;
        }

        _currentSelector.OpenMenu();
    }

    override public void CloseMenu()
    {
        if (_currentSelector != null) {
            _currentSelector.CloseMenu();
        }
        base.CloseMenu();
    }
}
