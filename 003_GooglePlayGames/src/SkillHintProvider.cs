/*
 * Requests skill hints from the server and turns each reply into a positioned hint dialog. The
 * first ShowHint registers a response listener on the shared connection; every call then stores
 * the screen position and sends a request. When a reply arrives, the handler builds the localized
 * description and skill name, instantiates the hint prefab, moves it to the stored position and
 * shows it on the hint canvas.
 */
using Transport.Messages.Responses.Hints;
using UnityEngine;

public class SkillHintProvider: IHintProvider
{
    private INetworkConnection _connection;

    /// <summary>
    /// Only the latest request's position is kept, so each reply is placed where the most recent
    /// ShowHint asked.
    /// </summary>
    private Vector3 _position;

    public void ShowHint(EHintType hintType, int id, int subId, Vector3 position)
    {
        if (_connection == null)
        {
            _connection = NetworkConnection.Instance;
            // Registered once, because _connection is set on the first call.
            _connection.AddMessageListener(419, OnHintResponse);
        }

        _position = position;

        _connection.SendRequest(new DynamicHintRequest(EHintType.SKILL, id, subId));
    }

    private void OnHintResponse(object msg)
    {
        var message = (DynamicHintResponseMessage) msg;
        // Replies whose echoed request type is not 1 are ignored.
        if (message.Request.HintType == 1)
        {
            //parse description
            var description = "   " + DynamicHintHelper.PrepareActionDescription(
                ResourceStrings.GetString("abilities.ability" + message.Request.Id + ".description"),
                message.ActionEffectMessage);

            // A null SubId becomes 0, both for the mastery level name and for the counter.
            var skillName = ResourceStrings.GetSkillName(message.Request.Id) + "\n(" +
                            ResourceStrings.GetMasteryLevelName(message.Request.SubId.GetValueOrDefault()) + ")";
            var dialogParams = new SkillHintDialogParams(
                AtlasUtils.GetSquareSkillIcon(message.Request.Id),
                message.Request.SubId.GetValueOrDefault(),
                skillName,
                description);
            var prefabHolder = DependencyContainer.GetContainer().Resolve<HintPrefabsHolder>();
            var canvas = Object.Instantiate(prefabHolder.SkillHintPrefab);
            var component = canvas.GetComponent<SkillHintDialog>();
            canvas.GetComponent<HintPositioner>().position = _position;

            component.ShowDialog(dialogParams, ECanvasType.Hint);
        }
    }
}
