/*
 * A command button that opens and closes the single SectorSelector on the same object together
 * with its own menu.
 */
using UnityEngine;

[RequireComponent(typeof(SectorSelector))]
public class SimpleSectorButtonSelector : BaseCommandButton
{
    private SectorSelector _sectorSelector;

    public void Awake()
    {
        _sectorSelector = GetComponent<SectorSelector>();
    }

    public BuildSubButtonsList BuildSubButtonsList
    {
        // Writes straight into the selector found in Awake, so it must be assigned after Awake.
        set { _sectorSelector.BuildSubButtonsList = value; }
    }

    override public void OpenMenu()
    {
        base.OpenMenu();
        _sectorSelector.OpenMenu();
    }

    override public void CloseMenu()
    {
        _sectorSelector.CloseMenu();
        base.CloseMenu();
    }
}
