/*
 * Fills an announce widget for chaotic-style fights from a FightAnnounce. It always sets the fixed
 * fight-create atlas icons and the leader's login. When the announce Id is not -1 it also sets the
 * level range, round timeout, maximum players, a countdown and a button sprite chosen by claim
 * type. It needs a CountdownTimer on the same GameObject.
 */
using Transport.Messages.Responses.Locations.Arena;
using UnityEngine;
using UnityEngine.UI;

public class ChaoticEnterfightButtonView : BaseEnterfightWidget
{
    [SerializeField] protected Text HeaderText = null;
    [SerializeField] protected Text LevelsText = null;
    [SerializeField] protected Text PhaseText = null;
    [SerializeField] protected Text PlayersText = null;
    [SerializeField] protected Button EnterButton = null;
    [SerializeField] protected Image TimerImage = null;
    [SerializeField] protected Image LevelsImage = null;
    [SerializeField] protected Image PlayersImage = null;
    [SerializeField] protected Image PhaseImage = null;

    public void Start()
    {
    }
    
    public override void Initialize(FightAnnounce announce)
    {
        base.Initialize(announce);
        TimerImage.sprite   = AtlasUtils.GetFightCreateAtlasSprite("chaoticTimerImage");
        LevelsImage.sprite  = AtlasUtils.GetFightCreateAtlasSprite("chaoticCombatLevelsImage");
        PlayersImage.sprite = AtlasUtils.GetFightCreateAtlasSprite("chaoticPlayersImage");
        PhaseImage.sprite   = AtlasUtils.GetFightCreateAtlasSprite("chaoticPhaseDelayImage");
        HeaderText.text = announce.LeaderLogin;

        // With Id -1 only the header and icons change; the detail texts, countdown and button
        // sprite keep what they already show.
        if (announce.Id != -1)
        {
            LevelsText.text = announce.MinLevel + "-" + announce.MaxLevel;
            PhaseText.text  = announce.RoundTimeout.ToString();
            PlayersText.text = announce.MaxCount.ToString();
            // Timeout is passed on unchanged, and CountdownTimer adds it to the current game time
            // in milliseconds.
            GetComponent<CountdownTimer>().SetTime(announce.Timeout);

            // Bronze is the fallback for chaotic fights with other player counts and for any claim
            // type not listed. For example, MaxCount 8 gives silver, 10 gives gold and 6 stays
            // bronze.
            string buttonAtlasName = "chaoticBronze";
            switch ((EClaimType)announce.ClaimType)
            {
                case EClaimType.Chaotic:
                    switch (announce.MaxCount)
                    {
                        case 8:
                            buttonAtlasName = "chaoticSilver";
                            break;
                        case 10:
                            buttonAtlasName = "chaoticGold";
                            break;
                    }
                    break;

                case EClaimType.Spades:
                    buttonAtlasName = "four_of_spades";
                    break;
                
                case EClaimType.Hashing:
                    buttonAtlasName = "meatgrinder";
                    break;

                case EClaimType.Dozen:
                    buttonAtlasName = "dozen_blades";
                    break;
                
                case EClaimType.Festival:
                    buttonAtlasName = "festival_of_druids";
                    break;
            }
            EnterButton.GetComponent<Image>().sprite = AtlasUtils.GetFightCreateAtlasSprite(buttonAtlasName);
        }
    }
}
