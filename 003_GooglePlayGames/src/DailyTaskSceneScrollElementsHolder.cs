/*
 * Holds Inspector-assigned UI references for one daily task scroll: header, refuse button, reward,
 * description and progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyTaskSceneScrollElementsHolder : MonoBehaviour {
    public Text ScrollHeaderText;
    public Button RefuseTaskButton;
    public Image RewardImage;
    public Text RewardText;
    public Text DescriptionText;
    public Text ProgressText;
}
