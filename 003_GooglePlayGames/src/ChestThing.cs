/*
 * Shows one chest item in a slot. It creates the item's 3D prefab under the slot on the
 * DailyBonusChestLayer layer. It places a count label on a UI canvas at the screen point just
 * below the slot. Clicking the 3D object or the label opens the item hint. Thing must be set
 * before either Show method, and OnDestroy removes both spawned objects.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class ChestThing : ButtonClickSound
{
	private ThingHintController _thingHintController;

	private GameObject _countTextGameObject;

	private GameObject _thing3DGameObject;

	public ChestThingData Thing { private get; set; }

	protected void Awake()
	{
		_thingHintController = DependencyContainer.GetContainer().Resolve<ThingHintController>();
	}

	public void Show3DThing(Transform thing3DParentTransform)
	{
		// Each call creates a new model copy; only the latest one is kept for OnDestroy.
		_thing3DGameObject = UnityEngine.Object.Instantiate(Thing.Thing3DGameObject);
		Transform transform = _thing3DGameObject.transform;
		transform.SetParent(thing3DParentTransform, false);
		PastRecursiveToLayer(transform.transform);
		Unity3DHelper.SetActive(thing3DParentTransform, true);
	}

	public void ShowCountLabel(Canvas canvas, Camera chestCamera)
	{
		_countTextGameObject = UnityEngine.Object.Instantiate(VisualPrefabsHolder.Instance.DialogH1TextDarkFon);
		Text component = _countTextGameObject.GetComponent<Text>();
		RectTransform rectTransform = (RectTransform)_countTextGameObject.transform;
		rectTransform.SetParent(canvas.transform, false);
		rectTransform.sizeDelta = new Vector2(100f, 100f);
		component.text = Thing.Count.ToString();
		// Lowers the anchor by 0.2 divided by the parent's world y scale; for example, a scale of
		// 0.5 gives a 0.4 world-unit drop.
		Vector3 position = new Vector3(base.transform.position.x, base.transform.position.y - 0.2f / base.transform.parent.lossyScale.y, base.transform.position.z);
		// The chest camera projects the point to screen pixels, and that point is assigned
		// straight to the label's position.
		rectTransform.position = RectTransformUtility.WorldToScreenPoint(chestCamera, position);
		Button button = _countTextGameObject.AddComponent<Button>();
		_countTextGameObject.AddComponent<ButtonClickSound>();
		button.onClick.AddListener(ShowThingHint);
		// Turns off the button's visual transition so the label's look does not change when it is
		// pressed.
		button.transition = Selectable.Transition.None;
	}

	public override void OnPointerClick(PointerEventData eventData)
	{
		base.OnPointerClick(eventData);
		ShowThingHint();
	}

	private void ShowThingHint()
	{
		// The hint opens on the DailyChestsModalDialog canvas, using the inventory context window.
		_thingHintController.ShowThingHint(Thing.Id, EThingContextWindow.WINDOW_INVENTORY, null, null, null, null, ECanvasType.DailyChestsModalDialog);
	}

	protected void OnDestroy()
	{
		if (_thing3DGameObject != null)
		{
			UnityEngine.Object.Destroy(_thing3DGameObject);
		}
		if (_countTextGameObject != null)
		{
			UnityEngine.Object.Destroy(_countTextGameObject);
		}
	}

	/// <summary>
	/// Sets this node and all of its descendants to the named layer, walking depth-first.
	/// </summary>
	private void PastRecursiveToLayer(Transform t)
	{
		t.gameObject.layer = LayerMask.NameToLayer("DailyBonusChestLayer");
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			child.gameObject.layer = LayerMask.NameToLayer("DailyBonusChestLayer");
			PastRecursiveToLayer(child);
		}
	}
}
