/*
 * Holds Inspector-assigned references to the daily task screen's animator, texts, images, sprites,
 * scroll holders and ad button, with no logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyTaskSceneElementsHolder : MonoBehaviour {
    public Animator MainAnimator;

    public RawImage ScreenshotImage;
    public Text HeaderText;
    
    /// <summary>
    /// The two stacked Header attributes put both group labels above the currency sprites in the
    /// Inspector.
    /// </summary>
    [Header("Sprites")] [Header("Currency Sprites")]
    public Sprite CurrencyTallSprite;
    public Sprite CurrencyGoldSprite;
    public Sprite CurrencyArtCrystallSprite;
    
    [Header("Thing Sprites")]
    public Sprite[] ThingSprites;
    
    [Header("Scrolls")]
    public DailyTaskSceneScrollElementsHolder[] Scrolls;

    public Text EmptyTasksListText;
    public Button UnityAdsButton;
    public Canvas UnityAdsButtonCanvas;
    public Transform UnityAdsDescriptionHolder;
}
