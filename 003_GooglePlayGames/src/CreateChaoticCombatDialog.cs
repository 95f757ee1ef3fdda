/*
 * Skins the chaotic-fight creation dialog in Awake by giving the background and every option image
 * a fight-create atlas sprite. The options come in three groups of three (round time, wait time,
 * maximum players) plus one elite option, and each option has a normal and a selected image. All
 * options in a group share one normal sprite and one selected sprite. Every serialized Image must
 * be assigned, or Awake throws at the first unassigned one.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateChaoticCombatDialog : MonoBehaviour
{
    [SerializeField] protected Image DialogImage = null;

    /// <summary>
    /// Round-time options: three normal images and their selected counterparts.
    /// </summary>
    [SerializeField] protected Image Time1Image = null;
    [SerializeField] protected Image Time2Image = null;
    [SerializeField] protected Image Time3Image = null;
    [SerializeField] protected Image Time1ImageSelected = null;
    [SerializeField] protected Image Time2ImageSelected = null;
    [SerializeField] protected Image Time3ImageSelected = null;

    /// <summary>
    /// Wait-time options, laid out like the round-time group.
    /// </summary>
    [SerializeField] protected Image WaitTime1Image = null;
    [SerializeField] protected Image WaitTime2Image = null;
    [SerializeField] protected Image WaitTime3Image = null;
    [SerializeField] protected Image WaitTime1ImageSelected = null;
    [SerializeField] protected Image WaitTime2ImageSelected = null;
    [SerializeField] protected Image WaitTime3ImageSelected = null;

    /// <summary>
    /// Maximum-player options, laid out like the round-time group.
    /// </summary>
    [SerializeField] protected Image MaxPlayers1Image = null;
    [SerializeField] protected Image MaxPlayers2Image = null;
    [SerializeField] protected Image MaxPlayers3Image = null;
    [SerializeField] protected Image MaxPlayers1ImageSelected = null;
    [SerializeField] protected Image MaxPlayers2ImageSelected = null;
    [SerializeField] protected Image MaxPlayers3ImageSelected = null;

    /// <summary>
    /// The single elite option and its selected look.
    /// </summary>
    [SerializeField] protected Image EliteImage = null;
    [SerializeField] protected Image EliteImageSelected = null;
    
    public void Awake()
    {
        // Background sprite for the whole dialog.
        DialogImage.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_3");

        // The three round-time options get the same normal sprite; the wait-time and player groups
        // below follow the same pattern.
        Time1Image.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_20");
        Time2Image.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_20");
        Time3Image.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_20");

        WaitTime1Image.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_18");
        WaitTime2Image.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_18");
        WaitTime3Image.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_18");

        MaxPlayers1Image.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_16");
        MaxPlayers2Image.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_16");
        MaxPlayers3Image.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_16");

        EliteImage.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_22");

        // Selected sprites are assigned after all the normal ones. The order does not matter,
        // because each assignment touches a separate Image.
        Time1ImageSelected.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_21");
        Time2ImageSelected.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_21");
        Time3ImageSelected.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_21");

        WaitTime1ImageSelected.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_19");
        WaitTime2ImageSelected.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_19");
        WaitTime3ImageSelected.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_19");

        MaxPlayers1ImageSelected.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_17");
        MaxPlayers2ImageSelected.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_17");
        MaxPlayers3ImageSelected.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_17");

        EliteImageSelected.sprite = AtlasUtils.GetFightCreateAtlasSprite("fightCreateAtlas_23");
    }
}
