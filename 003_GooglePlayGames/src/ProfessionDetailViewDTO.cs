/*
 * Holds what the profession detail panel shows: level rows and action buttons in the order the
 * builder adds them, plus an optional explanation for a disabled button. The lists are returned
 * directly, not copied. The builder sets DisableButtonDescription only when it adds UpgradeDisable
 * or LearnDisable.
 */
using System.Collections.Generic;

public class ProfessionDetailViewDTO {
	private readonly EAbility _ability;
	private readonly IList<ProfessionDetailViewDTOItem> _items = new List<ProfessionDetailViewDTOItem>();
	private readonly IList<EProfessionDetailViewButton> _buttons = new List<EProfessionDetailViewButton>();

	public ProfessionDetailViewDTO(EAbility ability) {
		_ability = ability;
	}

	public string DisableButtonDescription { get; set; }
	
	public void AddItem(int level, string caption, string description, bool disable) {
		_items.Add(new ProfessionDetailViewDTOItem(caption, description, level, disable));
	}

	public void AddButton(EProfessionDetailViewButton button) {
		_buttons.Add(button);
	}

	public IList<ProfessionDetailViewDTOItem> Items {
		get { return _items; }
	}

	public IList<EProfessionDetailViewButton> Buttons {
		get { return _buttons; }
	}

	public EAbility Ability {
		get { return _ability; }
	}
}
