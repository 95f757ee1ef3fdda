/*
 * Fills a quest-fight announce widget from a FightAnnounce. It sets the fixed icons, the leader's
 * login as header and, unless Id is -1, the level range, round timeout and a player count. The
 * enter button shows the leader's avatar through SingleImageLoader.
 */
using Transport.Messages.Responses.Locations.Arena;
using UnityEngine;
using UnityEngine.UI;

public class QuestCombatButtonView : BaseEnterfightWidget
{
    [SerializeField] protected Text HeaderText = null;
    [SerializeField] protected Text LevelsText = null;
    [SerializeField] protected Text PhaseText = null;
    [SerializeField] protected Text PlayersText = null;
    [SerializeField] protected Button EnterButton = null;
    [SerializeField] protected Image LevelsImage = null;
    [SerializeField] protected Image PlayersImage = null;
    [SerializeField] protected Image PhaseImage = null;

    public void Start()
    {
    }

    public override void Initialize(FightAnnounce announce)
    {
        base.Initialize(announce);
        LevelsImage.sprite = AtlasUtils.GetFightCreateAtlasSprite("chaoticCombatLevelsImage");
        PlayersImage.sprite = AtlasUtils.GetFightCreateAtlasSprite("chaoticPlayersImage");
        PhaseImage.sprite = AtlasUtils.GetFightCreateAtlasSprite("chaoticPhaseDelayImage");
        HeaderText.text = announce.LeaderLogin;

        if (announce.Id != -1)
        {
            LevelsText.text = announce.MinLevel + "-" + announce.MaxLevel;
            PhaseText.text  = announce.RoundTimeout.ToString();
            // The player count is always shown as 4 and is not taken from the announce.
            PlayersText.text = "4";
        }

        // Runs even when Id is -1, unlike the detail texts above.
        SingleImageLoader loader = new SingleImageLoader(EnterButton.GetComponent<Image>());
        loader.LoadAvatarImage(0, announce.LeaderAvatar, null, false);
    }
}
