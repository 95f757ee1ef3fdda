/*
 * Holds the items revealed inside an opened chest. AfterChestOpened adds a ChestThing to each slot
 * in Parts and fires the "open" animator trigger. The animation's events then show the 3D models
 * ("things_show"), show the count labels, and raise OnAnimationFinished. The item at index i goes
 * to Parts[i], so Parts needs at least as many entries as there are items. The preview path shows
 * a single item in the first slot straight away, with no animation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChestInside : MonoBehaviour
{
	private ChestThing[] _chestThings;

	private Animator _animator;

	[SerializeField]
	protected Transform[] Parts;

	public Canvas TextCanvas { get; set; }

	public Camera ChestCamera { get; set; }

	public event Action OnAnimationFinished;

	protected void Awake()
	{
		// Animation events reach this object through AnimationEventCallback, routed by their
		// string parameter.
		GetComponent<AnimationEventCallback>().OnAnimationEvent += OnAnimationEvent;
		_animator = GetComponent<Animator>();
	}

	private void OnAnimationEvent(AnimationEvent animationEvent)
	{
		switch (animationEvent.stringParameter)
		{
		case "things_show":
		{
			int num = _chestThings.Length;
			for (int i = 0; i < num; i++)
			{
				_chestThings[i].Show3DThing(Parts[i]);
			}
			break;
		}
		case "after_open_chest_things_set_position":
		{
			ChestThing[] chestThings = _chestThings;
			foreach (ChestThing chestThing in chestThings)
			{
				// Labels are placed only after the positioning event, because ChestThing projects
				// each slot's world position to the screen when it builds the label.
				chestThing.ShowCountLabel(TextCanvas, ChestCamera);
			}
			FireAnimationFinished();
			break;
		}
		}
	}

	/// <summary>
	/// TextCanvas and ChestCamera must be assigned before this call, because the label is built
	/// right away.
	/// </summary>
	public void ShowPreviewThing(ChestThingData previewChestThingData)
	{
		_chestThings = new ChestThing[1];
		_chestThings[0] = InstantiateChestThing(Parts[0], previewChestThingData);
		_chestThings[0].Show3DThing(Parts[0]);
		_chestThings[0].ShowCountLabel(TextCanvas, ChestCamera);
	}

	public void HidePreviewThing()
	{
		if (_chestThings != null)
		{
			ChestThing[] chestThings = _chestThings;
			foreach (ChestThing obj in chestThings)
			{
				// Destroys the ChestThing components, not the slot objects; each component's
				// OnDestroy removes its own model and label.
				UnityEngine.Object.Destroy(obj);
			}
			_chestThings = null;
		}
	}

	public void AfterChestOpened(List<ChestThingData> chestThingDatas)
	{
		int count = chestThingDatas.Count;
		_chestThings = new ChestThing[count];
		for (int i = 0; i < count; i++)
		{
			_chestThings[i] = InstantiateChestThing(Parts[i], chestThingDatas[i]);
		}
		_animator.SetTrigger("open");
	}

	private ChestThing InstantiateChestThing(Transform chestParent, ChestThingData chestThingData)
	{
		// The item component is added to the slot's own GameObject, so its transform is the slot's
		// transform.
		ChestThing chestThing = chestParent.gameObject.AddComponent<ChestThing>();
		chestThing.Thing = chestThingData;
		return chestThing;
	}

	protected virtual void FireAnimationFinished()
	{
		Action onAnimationFinished = this.OnAnimationFinished;
		if (onAnimationFinished != null)
		{
			onAnimationFinished();
		}
	}
}
