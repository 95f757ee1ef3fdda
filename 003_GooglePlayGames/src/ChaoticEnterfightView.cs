/*
 * Announce list view for chaotic fights. The create button opens a settings panel, and OK reads
 * its toggles into a ChaoticAnnounceRequest and fires it through the base class. Add drops
 * announces whose timeout is out of range.
 */
using Transport.Messages.Responses.Locations.Arena;
using UnityEngine;
using UnityEngine.UI;

public class ChaoticEnterfightView : BaseEnterfightView
{
    public GameObject CreateAnnouncePanel;

    public void CreateAnnounceOkClick()
    {
        // int.Parse throws if a toggle group yields a non-numeric value. WaitTime is scaled by 60,
        // so a selected 5 is sent as 300.
        int roundTime = int.Parse(Unity3DHelper.GetToggleValue(CreateAnnouncePanel, "RoundTime"));
        int waitTime = int.Parse(Unity3DHelper.GetToggleValue(CreateAnnouncePanel, "WaitTime")) * 60;
        int maxPlayers = int.Parse(Unity3DHelper.GetToggleValue(CreateAnnouncePanel, "MaxPlayers"));
        bool isElite = Unity3DHelper.FindInChild(CreateAnnouncePanel, "Elite").GetComponent<Toggle>().isOn;

        CreateAnnouncePanel.SetActive(false);

        ChaoticAnnounceRequest request = new ChaoticAnnounceRequest(roundTime, waitTime, maxPlayers, isElite);
        FireAnnounceCreatedEvent(request);
    }

    public void CreateAnnounceCancelClick()
    {
        CreateAnnouncePanel.SetActive(false);
    }

    public override GameObject Add(FightAnnounce data)
    {
        long timeout = data.Timeout;
        // timeout could be bigger than default, in that case no announcement will be added
        if (timeout <= 0 || timeout > 900000)
        {
            // Returning null tells the caller that no widget was made, and zero or negative
            // timeouts are rejected the same way.
            return null;
        }
        return base.Add(data);
    }

    public override void OnCreateButtonClick()
    {
        CreateAnnouncePanel.SetActive(true);
    }


}
