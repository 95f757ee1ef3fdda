/*
 * Keeps the announce given to Initialize and reports its Id, so Initialize must come first.
 */
using Transport.Messages.Responses.Locations.Arena;
using UnityEngine;

public class BaseEnterfightWidget : MonoBehaviour, IWidget<FightAnnounce>, IWidget, IButtonView
{
	private FightAnnounce _announce;

	public virtual void Initialize(FightAnnounce announce)
	{
		_announce = announce;
	}

	public virtual int Id
	{
		get
		{
			return _announce.Id;
		}
	}
}
