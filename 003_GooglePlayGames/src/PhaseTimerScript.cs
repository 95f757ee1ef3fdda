/*
 * Counts down each combat phase and ends it when time runs out or when the player presses the
 * end-phase button. Start must run before StartPhase, since it resolves the button and the timer
 * bar. StartPhase resets the countdown and enables the button, and Update subtracts frame time,
 * redraws the bar at most about every 0.05 seconds, and at expiry calls EndPhase unless the timer
 * or the phase is untimed. EndPhase disables the button and raises EndPhaseEvent, but only while
 * the combat has a MyCharacter.
 */
using UnityEngine;
using UnityEngine.UI;

using Cout = System.Console;

using System;


public class PhaseTimerScript : MonoBehaviour
{
	/// <summary>
	/// Seconds left in the phase, lowered by frame time.
	/// </summary>
	private float _roundTime;
	private int _maxIndicator;
	private float _lastIndicatorUpdate;

	private bool _timeEnd;

	private bool _initialized;

	private bool _timerEnabled = true;

	private bool _phaseTimed = true;

	private EndPhaseButton _endPhaseButton;

	private ThreeStateBarIndicator _timerBar;
	private Text _timerText;

	public event Action EndPhaseButtonPressedEvent;
	public event Action EndPhaseEvent;

	public void Start()
	{
		_endPhaseButton = DependencyContainer.GetContainer().Resolve<EndPhaseButton>("EndPhaseButton");
		_endPhaseButton.EndPhasePressedCallback += EndPhasePressed;

		var timerBar = DependencyContainer.GetContainer().Resolve<Transform>("TimerBar");
		_timerBar = timerBar.Find("TimeBarWrapper").GetComponent<ThreeStateBarIndicator>();
		_timerText = timerBar.Find("PhaseText").GetComponent<Text>();
	}

	public void StartPhase(RoundType roundType, int roundTime)
	{
		if (roundTime >= 0)
		{
			_phaseTimed = true;
			// roundTime is in milliseconds and integer division truncates, e.g. 30500 gives 30
			// seconds.
			_maxIndicator = roundTime / 1000;
		}
		else
		{
			// Only this phase is untimed; DisableTimer stays in force for the whole combat.
			_phaseTimed = false;
			// An untimed phase still runs a 60-second bar, but Update never ends the phase.
			_maxIndicator = 60;
		}

		_roundTime = _maxIndicator;
		_lastIndicatorUpdate = 0;

		_timeEnd = false;

		_endPhaseButton.Enable();

		_timerBar.SetProgress(_maxIndicator, _roundTime);
		_timerText.text = ResourceStrings.GetString(roundType == RoundType.WALK_ROUND ? "combat.gui.endphase.walk" : "combat.gui.endphase.combat");

		_initialized = true;
	}

	public void Update()
	{
		// Stops counting after expiry until the next StartPhase clears _timeEnd.
		if (_initialized && !_timeEnd)
		{
			float deltaTime = Time.deltaTime;
			_roundTime -= deltaTime;
			if (_roundTime <= 0)
			{
				_roundTime = 0;
				_timeEnd = true;
				if (_timerEnabled && _phaseTimed)
					EndPhase();
			}

			_lastIndicatorUpdate += deltaTime;

			// Throttles bar redraws, but always redraws at expiry so the bar reaches zero.
			if (_lastIndicatorUpdate > 0.05f || _timeEnd)
			{
				_timerBar.SetProgress(_maxIndicator, _roundTime);
				_lastIndicatorUpdate = 0;
			}
		}
	}

	private void EndPhasePressed()
	{
		// Listeners hear the press before EndPhase runs, and EndPhase runs even if the countdown
		// has already expired.
		if (EndPhaseButtonPressedEvent != null)
			EndPhaseButtonPressedEvent();

		EndPhase();
	}

	private void EndPhase()
	{
		var userData = DependencyContainer.GetContainer().Resolve<IUserData>();
		// Without MyCharacter the button stays enabled and EndPhaseEvent is not raised.
		if (userData.CombatData.MyCharacter != null)
		{
			_endPhaseButton.Disable();
			if (EndPhaseEvent != null)
				EndPhaseEvent();
		}
	}

	public void DisableTimer()
	{
		// From now on expiry never ends a phase for this component, though button presses still
		// do.
		_timerEnabled = false;
	}
}
