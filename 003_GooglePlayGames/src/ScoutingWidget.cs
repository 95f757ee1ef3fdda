/*
 * Shows one scouting list entry: a RaceInfo gives race name, count and race avatar; any other
 * object is treated as an opponent user. The image loader is created in Awake and disposed in
 * OnDestroy.
 */
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Newmap;
using UnityEngine;
using UnityEngine.UI;

public class ScoutingWidget : MonoBehaviour, IWidget<object>
{
    [SerializeField] protected Image AvatarImage;
    [SerializeField] protected Text CountText;
    [SerializeField] protected Text NameText;

    private int _id;

    private SingleImageLoader _singleImageLoader;

    public void Awake()
    {
        _singleImageLoader = new SingleImageLoader(AvatarImage);
    }

    public void OnDestroy()
    {
        _singleImageLoader.Dispose();
    }

    public void Initialize(object obj)
    {
        var monsterInfo = obj as RaceInfo;
        if (monsterInfo != null)
        {
            _id = monsterInfo.Race;
        
            NameText.text = ResourceStrings.GetRaceName(monsterInfo.Race);

            // A count of 0 is shown as "?".
            CountText.text = monsterInfo.Count != 0 ? monsterInfo.Count.ToString() : "?";

            _singleImageLoader.LoadAvatarImage(monsterInfo.Race, null, null, true);
        }
        else
        {
            // A direct cast, so an object that is neither a RaceInfo nor a UserRowInfoMessage
            // throws; Id stays 0 for opponents.
            var opponent = (UserRowInfoMessage) obj;

            NameText.text = opponent.Login + "[" + opponent.Level + "]";
            CountText.text = "1";
            // A missing race falls back to the default value 0.
            _singleImageLoader.LoadAvatarImage(opponent.Race.GetValueOrDefault(), opponent.Avatar, null, true);
        }
    }

    public int Id
    {
        get { return _id; }
    }
}
