/*
 * Shows the injected combat command panel only while both Active and Visible are true, so either
 * flag can hide it whatever the other holds.
 */
using UnityEngine;

using UnityDI;


public class CombatInterfaceView : MonoBehaviour
{
	private bool _active = true;
	private bool _visible = true;

	[Dependency("CombatCommandPanel")]
	public GameObject CombatCommandPanel { private get; set; }

	public void Awake()
	{
		// BuildUp fills the Dependency-marked CombatCommandPanel, which ChangeVisibility uses.
		DependencyContainer.GetContainer().BuildUp(this);
	}

	public bool Active
	{
		get { return _active; }
		set
		{
			if (_active != value)
			{
				_active = value;
				ChangeVisibility();
			}
		}
	}

	public bool Visible
	{
		get { return _visible; }
		set
		{
			if (_visible != value)
			{
				_visible = value;
				ChangeVisibility();
			}
		}
	}

	private void ChangeVisibility()
	{
		CombatCommandPanel.SetActive(_active && _visible);
	}
}
