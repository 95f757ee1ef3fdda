/*
 * Empty subclass that fixes Grid's item type to UserMenuSpellBookPanelContentDto.
 */
using UnityEngine;

public class UserMenuSpellBookPanelGrid : Grid<UserMenuSpellBookPanelContentDto>
{
}
