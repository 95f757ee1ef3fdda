/*
 * Builds a hint popup listing a character's active states. EnchantmentsHintPanel sets its own
 * anchors in Start and takes the character id and login through SetCharacterData. SetItems then
 * replaces a loading placeholder with one row per response item, with gap objects between the
 * rows. Each row's EnchantmentHintItem shows the localized name, description and duration, and its
 * embedded EnchantmentsPanelItem shows the icon and frame; owners learn of the panel's destruction
 * through PanelDestroyedEvent.
 */
using System;
using System.Collections.Generic;


using Transport.Messages.Responses.Combat.States;

using UnityEngine;
using UnityEngine.UI;

using Object = UnityEngine.Object;


public class EnchantmentHintItem : MonoBehaviour
{
	private Text stateHeader;
	private Text description;
	private Text duration;

	private void Awake()
	{
		stateHeader = Unity3DHelper.FindInChild(gameObject, "StateHeader").GetComponent<Text>();
		description = Unity3DHelper.FindInChild(gameObject, "Description").GetComponent<Text>();
		duration = Unity3DHelper.FindInChild(gameObject, "Duration").GetComponent<Text>();
	}

	public void SetData(string header, string description, string duration)
	{
		stateHeader.text = header;
		this.description.text = description;
		this.duration.text = duration;
	}
}

public class EnchantmentsHintPanel : MonoBehaviour
{
    public GameObject PanelPrefab;
    public GameObject GapPrefab;

	[SerializeField]
	protected Text captionText;

	[SerializeField]
	protected Transform container;

	private int _characterId;

	/// <summary>
	/// A public delegate field rather than an event; OnDestroy invokes it if it is set.
	/// </summary>
	public Action PanelDestroyedEvent;

	public void Start()
	{
		RectTransform rect = (RectTransform)transform;

        // The anchors size the panel as a fraction of its parent, and the zero offsets make it
        // fill exactly that anchor box.
        rect.anchorMin = new Vector2(0.28521f, 0.56249f);
        rect.anchorMax = new Vector2(0.71478f, 0.9175f);

        rect.offsetMax = Vector2.zero;
        rect.offsetMin = Vector2.zero;
    }

	public void Update()
	{
	}

	public void SetCharacterData(int characterId, string login)
	{
		_characterId = characterId;
		// The localized header is a format string, and login is its first argument.
		captionText.text = string.Format(ResourceStrings.GetString("combat.gui.combatstates.header"), login);
	}

	public int CharacterId
	{
		get
		{
			return _characterId;
		}
	}


    public void SetItems(List<UserEnchantmentsResponseItem> Items)
    {
        // Removes the loading placeholder once the items arrive.
        Destroy(Unity3DHelper.FindInChild(gameObject, "Loading"));

        // Unity defers Destroy to the end of the frame, so the old children still exist while the
        // new ones are added.
        foreach (Transform child in container.transform)
        {
            Object.Destroy(child.gameObject);
        }

        // A leading gap is added only when there are items, and each item adds its row plus a
        // trailing gap, so 3 items give gap, row, gap, row, gap, row, gap.
        if (Items.Count > 0)
            AddToContainer(Instantiate(GapPrefab));

        string totalCaption = ResourceStrings.GetString("combat.gui.combatstates.duration") + " ";
        foreach (UserEnchantmentsResponseItem item in Items)
        {
            int power = CalculateTotalEffect(item.Sources);
            // The keys combine type and id, e.g. StateType 2 and StateId 7 give
            // states.state_2_7.name and states.state_2_7.description.
            string key = "states.state_" + item.StateType + "_" + item.StateId;

            var tooltipHeader = ResourceStrings.GetString(key + ".name");
            // The summed power of all sources fills the description's format argument.
            var tooltipDescription = string.Format(ResourceStrings.GetString(key + ".description"), power);
            var tooltipDuration = string.Empty;
            // A duration of 0 or less leaves the text empty, one above 1000 shows the
            // end-of-combat text, and any other shows the turn count with the word declined for
            // it, e.g. 3 with the declination for 3.
            if (item.Duration > 0)
            {
                if(item.Duration > 1000)
                {
                   tooltipDuration = totalCaption + " " + ResourceStrings.GetString("combat.gui.combatstates.endCombatDuration");
                }
                else
                {
                    tooltipDuration = totalCaption + " " + item.Duration + " " + ResourceStrings.Declination(item.Duration, "declination.turn");
                }
            }

            GameObject panel = Instantiate(PanelPrefab);
            EnchantmentsPanelItem panelItem = Unity3DHelper.FindInChild(panel, "EnchantmentPanelItem").GetComponent<EnchantmentsPanelItem>();

            var enchantmentImage = AtlasUtils.GetStateSprite((EStateType)item.StateType, item.StateId);
            var frameImage = AtlasUtils.GetStateHighlightingSprite((EHighlightingType)item.Highlighting);
            panelItem.Data = new SimpleEnchantmentData(enchantmentImage, frameImage);

            EnchantmentHintItem hintItem = panel.GetComponent<EnchantmentHintItem>();
            hintItem.SetData(tooltipHeader, tooltipDescription, tooltipDuration);

            AddToContainer(panel);
            AddToContainer(Instantiate(GapPrefab));
        }
    }

	private void AddToContainer(GameObject go)
	{
		go.transform.SetParent(container, false);
	}

    /// <summary>
    /// Adds up the Power of every source; an empty list gives 0.
    /// </summary>
    private int CalculateTotalEffect(List<UserEnchantmentsResponseSource> sources)
	{
		int sum = 0;
		foreach(var item in sources)
		{
			sum += item.Power;
		}
		return sum;
	}

    public void OnDestroy()
    {
        if (PanelDestroyedEvent != null)
        {
            PanelDestroyedEvent.Invoke();
        }
    }

}
