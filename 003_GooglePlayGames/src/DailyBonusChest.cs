/*
 * Controls one daily bonus chest model. Selected switches between the shadow and the selection
 * effect and sets the animator's "active" bool. Open sets the "open" bool. When the animation
 * fires "chest_opened", CurrentChestThings is handed to ChestInside, which starts the item reveal.
 * ChestInside and CurrentChestThings must be assigned before that event fires.
 */
using System.Collections.Generic;
using UnityEngine;

public class DailyBonusChest : MonoBehaviour
{
	private GameObject _chestShadow;

	private GameObject _chestSelection;

	private Animator _animator;

	public ChestInside ChestInside { get; set; }

	public List<ChestThingData> CurrentChestThings { get; set; }

	protected void Awake()
	{
		// The child names must exist under this chest, or the lookups fail on startup.
		_chestShadow = base.transform.Find("CharacterShadow").gameObject;
		_chestSelection = base.transform.Find("chests_floor_ps").gameObject;
		_animator = GetComponent<Animator>();
		_animator.GetComponent<AnimationEventCallback>().OnAnimationEvent += OnAnimationEvent;
	}

	private void OnAnimationEvent(AnimationEvent animationevent)
	{
		switch (animationevent.stringParameter)
		{
		case "chest_opened":
			AfterChestOpened(CurrentChestThings);
			break;
		}
	}

	public bool Selected
	{
		set
		{
			bool active = true;
			// The shadow shows only while the chest is not selected; the selection effect shows
			// only while it is.
			_chestShadow.SetActive(value != active);
			_chestSelection.SetActive(value);
			_animator.SetBool("active", value);
		}
	}

	public void Open()
	{
		_animator.SetBool("open", true);
	}

	public void AfterChestOpened(List<ChestThingData> chestThingDatas)
	{
		ChestInside.AfterChestOpened(chestThingDatas);
	}
}
