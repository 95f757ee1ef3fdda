/*
 * Screen-space label with life and mana bars for one character. Assigning Character fills the
 * login label in TeamColor, subscribes to indicator changes and redraws immediately, so TeamColor
 * must be set first. Update keeps the display 30 pixels above the top of the character's collider,
 * and the display destroys itself when combat data reports its character as removed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeManaEnergyDisplay : MonoBehaviour
{
    [SerializeField] protected Animator TextAnimator;
    [SerializeField] protected Text AnimationText;

    private AbstractCharacter _character;

    private Vector3 characterPosition;

    public GameObject life;
    public GameObject mana;

    public Color TeamColor { get; set; }

    public void Awake()
    {
        var userData = DependencyContainer.GetContainer().Resolve<IUserData>();
        // Subscribed in Awake, so removal is noticed even before Character is assigned.
        userData.CombatData.CharacterRemovedEvent += OnCharacterRemoved;
    }

    public AbstractCharacter Character
    {
        get { return _character; }
        set
        {
            _character = value;

            var label = Unity3DHelper.FindInChild(gameObject, "LoginText").GetComponent<Text>();
            label.text = Character.Login;
            label.color = TeamColor;
            

            // Each assignment adds another subscription on the new character's indicators.
            Character.Indicators.IndicatorsChangedEvent += OnIndicatorsChanged;
            
            OnIndicatorsChanged();
        }
    }

    private void SetSizeDelta(GameObject go, float newWidth)
    {
        RectTransform rt = go.GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2(newWidth, rt.sizeDelta.y);
    }

    private void OnIndicatorsChanged()
    {
        // Life fraction clamped to 0..1 and scaled to 50 px; for example, 30 of 120 life gives
        // 12.5, and negative life gives 0.
        float lifeWidth = Mathf.Min((float)Mathf.Max(Character.Indicators.CurrentLife, 0) / (float)Character.Indicators.MaxLife, 1.0f) * 50;
        // A MaxMana of 0 yields width 0 instead of dividing by zero.
        float manaWidth = (Character.Indicators.MaxMana == 0 ? 0 : Mathf.Min((float)Mathf.Max(Character.Indicators.CurrentMana) / (float)Character.Indicators.MaxMana, 1.0f)) * 50;

        SetSizeDelta(life, lifeWidth);
        // The mana bar is optional.
        if(mana != null)
        {
            SetSizeDelta(mana, manaWidth);
        }
    }
    
    private void OnCharacterRemoved(AbstractCharacter rc)
    {
        if (rc == Character)
        {
            Destroy(gameObject);
        }
    }

    protected void Update()
    {
        // Character must be assigned before the first Update.
        if (Character.Initialized)
        {
            var pos = Character.position;
            if (characterPosition != pos)
            {
                var collider = Character.CharacterCollider;
                if (collider != null)
                {
					// Direction 1 is a Y-axis capsule, so its top is half the height; otherwise
					// the radius is used.
					var characterWorldHeight = (collider.direction == 1) ? collider.height / 2 : collider.radius;
					characterWorldHeight += collider.center.y;

					var combatLocationView = CombatLocationView.Instance;
					if (combatLocationView != null)
					{
						var combatCamera = combatLocationView.CombatCamera;
						var screenPoint = combatCamera.WorldToScreenPoint(pos + new Vector3(0, characterWorldHeight, 0));
						screenPoint.y += 30;

						transform.position = screenPoint;
						characterPosition = screenPoint;
					}
                }
            }
        }
    }

    public void ShowEffectText(string text)
    {
        AnimationText.text = text;
        // The text is set before the animation trigger, so the animation shows the new value.
        TextAnimator.SetTrigger("start");
    }
}
