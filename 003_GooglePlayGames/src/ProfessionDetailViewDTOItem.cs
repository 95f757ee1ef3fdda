/// <summary>
/// Holds one immutable level row of a profession detail view: caption, description, level number,
/// and whether the row is shown as not yet reached.
/// </summary>
public class ProfessionDetailViewDTOItem {
	private readonly string _caption;
	private readonly string _description;
	private readonly int _level;
	private readonly bool _disable;

	public ProfessionDetailViewDTOItem(string caption, string description, int level, bool disable) {
		_caption = caption;
		// Every stored description is indented by three spaces.
		_description = "   " + description;
		_level = level;
		_disable = disable;
	}

	public string Caption {
		get { return _caption; }
	}

	public string Description {
		get { return _description; }
	}

	public int Level {
		get { return _level; }
	}

	public bool Disable {
		get { return _disable; }
	}
}
