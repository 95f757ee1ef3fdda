/*
 * Fills one daily task row from a DailyTaskMessage: progress bar, counter text, localized title
 * and description, and a reward icon. The task id picks the localization keys, except for one
 * reserved id that gets fixed ad reward texts and the gold icon.
 */
using UnityEngine;
using UnityEngine.UI;
using Transport.Messages.Responses.Gui.Dailytasks;
using Transport.Messages.Common.List;

public class DailyTasksProgressWidget : MonoBehaviour, IWidget<DailyTaskMessage>, IWidget, IButtonView
{
    /// <summary>
    /// Reserved task id that switches Initialize to the fixed ad reward texts and the gold icon.
    /// </summary>
    private const int GOLD_ORE_PROGRESS_TASKID = -999;
    [SerializeField]
    protected Image TaskIcon;
    [SerializeField]
    protected Text TaskHeaderText;
    [SerializeField]
    protected Text TaskDescriptionText;
    [SerializeField]
    protected BarIndicator Indicator;
    [SerializeField]
    protected Text CounterText;

    public int Id { get; private set; }

    public void Initialize(DailyTaskMessage data)
    {
        Id = data.TaskId;
        // SetProgress takes the maximum first, then the current count.
        Indicator.SetProgress(data.MaxCounter, data.Counter);
        // For example Counter 3 and MaxCounter 10 show "3 / 10".
        CounterText.text = data.Counter + " / " + data.MaxCounter;
        string taskName = string.Empty;
        string taskDescription = string.Empty;
        string rewardIconId = string.Empty;
        if (Id != GOLD_ORE_PROGRESS_TASKID)
        {
            // Keys are built from the id; for example id 7 gives dailytasks.dailytask7.name.
            taskName = "dailytasks.dailytask" + Id + ".name";
            taskDescription = "dailytasks.dailytask" + Id + ".description";
            TwoIntMessage curencyReward = data.CurrencyReward;
            // A currency reward wins over a thing reward; a currency type not listed below leaves
            // the icon id empty.
            if (curencyReward != null)
            {
                switch ((ECurrencyType)curencyReward.Value1)
                {
                    case ECurrencyType.Talls:
                        rewardIconId = "talls_avatar";
                        break;
                    case ECurrencyType.Gold:
                        rewardIconId = "gold_avatar";
                        break;
                    case ECurrencyType.Artcrystal:
                        rewardIconId = "crystall_avatar";
                        break;
                }
            }
            else if (data.ThingReward != null)
            {
                // For a thing reward, its image name is used as the icon id.
                rewardIconId = data.ThingReward.Image;
            }
        }
        else
        {
            taskName = "server.rewardpopup.unityads.name";
            taskDescription = "server.rewardpopup.unityads.description";
            rewardIconId = "gold_avatar";
        }
        ResourceStrings.LocalizeText(TaskHeaderText, taskName);
        ResourceStrings.LocalizeText(TaskDescriptionText, taskDescription);
        TaskIcon.sprite = AtlasUtils.GetDailyQuestProgressAvatar(rewardIconId);
    }
}
