/*
 * Drives a character along a hex path one cell at a time. SetPath stores the cells, and MakeTarget
 * picks the next cell and calls StartRotating, which either turns the owner toward that cell or
 * leaves the state Idle so walking starts at once. LateUpdate advances the current state: turning
 * at a fixed angular speed, interpolating position over elapsed time, or waiting briefly before a
 * walk. The State setter toggles the run flag and the looping step sound; turn flags are set in
 * StartRotating and cleared when a turn ends or the state changes. When the path runs out, the
 * owner is snapped onto the last target and the state returns to Idle.
 */
using System;
using System.Collections;
using UnityEngine;

public enum MoverState
{
    Walk,
    RotateLeft,
    RotateRight,
    Idle,
    WaitWalk
}

public class CharacterMover : MonoBehaviour
{
    private Vector3 _currentTarget;
    private Vector3 _start;
    private int _targetAngle;
    private OffsetCoord[] _path;
    private float _startTime;
    private float _distance;
    private int _pathIndex;
    private MoverState _moveState = MoverState.Idle;
    /// <summary>
    /// Speed is in world units per second for the walk interpolation; WalkDelay is how long
    /// WaitWalk lasts before walking.
    /// </summary>
    private const float Speed = 3f;
    private const float WalkDelay = 0.05f;
    /// <summary>
    /// Delay consumed by StartMoveWithDelay and zeroed once it has passed.
    /// </summary>
    private float _makeTargetDelay;
    private AudioSource _audioSource;

    public AbstractCharacter Owner { get; set; }

    private void FireMovingFinishedEvent()
    {
        if (_audioSource != null)
        {
            _audioSource.gameObject.SetActive(false);
        }
    }

    public MoverState State
    {
        get
        {
            return _moveState;
        }
        private set
        {
            if (_moveState != value)
            {
                // Any non-idle state turns the step sound on unless the volume is zero; the volume
                // is read again from settings on each change.
                bool play = value != MoverState.Idle;

                if (_audioSource != null)
                {
                    float volume = GameSettings.Instance.SoundVolume;
                    _audioSource.volume = volume;
                    _audioSource.gameObject.SetActive(play && !Mathf.Approximately(volume, 0));
                }

                // StopAnimation runs before _moveState is updated, so it still sees the state
                // being left and clears that state's animator flag.
                if (value == MoverState.Idle)
                {
                    StopAnimation();
                }
                else if (value == MoverState.Walk)
                {
                    if (Owner.CharacterAnimator != null)
                    {
                        Owner.CharacterAnimator.SetBool("run", true);
                    }
                }

                _moveState = value;
            }
        }
    }

    protected void LateUpdate()
    {
        switch (State)
        {
            case MoverState.RotateLeft:
            case MoverState.RotateRight:

                // Turns at 300 degrees per second along the shortest arc; example: at 60 frames
                // per second each frame turns 5 degrees, so a 90 degree turn takes 18 frames.
                // Within 1 degree of the target the angle is snapped and the walk toward the
                // current target begins.
                float newAngle = Mathf.MoveTowardsAngle(Owner.rotation.eulerAngles.y, _targetAngle, 300*Time.deltaTime);
                Vector3 newVector = Owner.rotation.eulerAngles;

                if (Math.Abs(newAngle - _targetAngle) < 1)
                {
                    if (Owner.CharacterAnimator != null)
                    {
                        Owner.CharacterAnimator.SetBool("turn_" + (State == MoverState.RotateLeft ? "left" : "right"), false);
                    }
                    newVector.y = _targetAngle;
                    StartMoving();
                }
                else
                {
                    newVector.y = newAngle;
                }

                Owner.rotation = Quaternion.Euler(newVector);
                break;

            case MoverState.Walk:
                if (_audioSource != null)
                {
                    _audioSource.gameObject.SetActive(true);
                }

                // Progress is elapsed time times Speed over the segment length. Example: a 1.5
                // unit segment at 3 units per second passes 0.99 after about 0.495 seconds, when
                // MakeTarget moves on to the next cell.
                float currentDist = (Time.time - _startTime)*Speed;
                float fracJourney = currentDist/_distance;

                if (fracJourney > 0.99f)
                {
                    MakeTarget();
                }
                else
                {
                    Vector3 lerp = Vector3.Lerp(_start, _currentTarget, fracJourney);
                    Owner.position = lerp;
                }
                break;

            case MoverState.WaitWalk:
                // Once WalkDelay has passed since _startTime, the walk begins and _startTime
                // restarts so walk progress starts at zero.
                float timedelta = Time.time - _startTime;
                if (timedelta >= WalkDelay)
                {
                    State = MoverState.Walk;
                    _startTime = Time.time;
                }
                break;
        }
    }

    /// <summary>
    /// Set path to character. Start running character along the path
    /// </summary>
    /// <param name="path"></param>
    /// <param name="delay">Delay in seconds before start moving</param>
    public void SetPath(OffsetCoord[] path, float delay)
    {
        _path = path;
        // Starts at 1 because cell 0 is taken as where the character already stands; it only
        // supplies the heading toward cell 1.
        _pathIndex = 1;
        _makeTargetDelay = delay;

        // A zero delay starts the first segment during this call.
        if (!Mathf.Approximately(delay, 0))
        {
            StartCoroutine(StartMoveWithDelay());
        }
        else
        {
            MakeTarget();
        }
    }

    public void RotateTo(int angle)
    {
        _targetAngle = angle;
        StartRotating();
        // In this method we should just set state with values, but execute it in LateUpdate
    }

    private void StartRotating()
    {
        Vector3 direction = Owner.rotation.eulerAngles;
        // A raw difference of 10 degrees or less is not animated. Mathf.DeltaAngle gives the
        // signed shortest difference, so going from 350 to 20 gives +30 and selects RotateRight.
        float deltaYAngle = Math.Abs(_targetAngle - direction.y);

        if (deltaYAngle > 10)
        {
            float deltaAngle = Mathf.DeltaAngle(direction.y, _targetAngle);
            State = deltaAngle > 0 ? MoverState.RotateRight : MoverState.RotateLeft;
            Owner.CharacterAnimator.SetBool("turn_" + (State == MoverState.RotateLeft ? "left" : "right"), true);
        }
        else if (State == MoverState.RotateLeft
            || State == MoverState.RotateLeft)
        {
            State = MoverState.WaitWalk;
        }
        else
        {
            State = MoverState.Idle;
        }
    }

    private IEnumerator StartMoveWithDelay()
    {
		if (!Mathf.Approximately(_makeTargetDelay, 0))
		{
			yield return new WaitForSeconds(_makeTargetDelay);
			_makeTargetDelay = 0;
		}

        MakeTarget();
    }

    private void MakeTarget()
    {
        // Advances one cell: the segment starts at the owner's current position, the world target
        // comes from the cell and the owner's parent, and the heading runs from the previous cell
        // to this one. If StartRotating leaves the state Idle, the walk starts immediately;
        // otherwise LateUpdate starts it when the turn ends.
        if (_path != null && _pathIndex < _path.Length && Owner.parent != null)
        {
            _start = Owner.position;
            _currentTarget = HexUtils.offsetToPixelInWordSpace(Owner.parent, _path[_pathIndex]);
            _targetAngle = HexUtils.getRotationAngleToCoord(_path[_pathIndex - 1], _path[_pathIndex]);
            _pathIndex++;
            StartRotating();

            if (State == MoverState.Idle)
            {
                StartMoving();
            }
        }
        else
        {
            // End of path, or no parent: the owner is snapped onto the last target, the step sound
            // is switched off and the path is dropped.
            Owner.position = _currentTarget;
            State = MoverState.Idle;
            FireMovingFinishedEvent();
            _path = null;
        }
    }

    private void StartMoving()
    {
        if (_path != null)
        {
            _startTime = Time.time;
            // Fixed per segment; LateUpdate divides the distance travelled by it.
            _distance = Vector3.Distance(_start, _currentTarget);
            State = MoverState.Walk;
        }
        else
        {
            State = MoverState.Idle;
        }
    }

    public void Reset()
    {
        // Goes through the State setter, so the current state's animator flag is cleared and the
        // step sound stops; if already Idle nothing happens.
        State = MoverState.Idle;
    }

    private void StopAnimation()
    {
        if (Owner.CharacterAnimator != null)
        {
            switch (State)
            {
                case MoverState.Walk:
                    Owner.CharacterAnimator.SetBool("run", false);
                    break;
                case MoverState.RotateLeft:
                    Owner.CharacterAnimator.SetBool("turn_left", false);
                    break;
                case MoverState.RotateRight:
                    Owner.CharacterAnimator.SetBool("turn_right", false);
                    break;
            }
        }
    }

    public void SetSound(AudioClip clip)
    {
        // The step sound source is created once, inactive and looping, as a child of this object;
        // later calls only swap the clip, and the State setter switches it on and off.
        if (_audioSource == null)
        {
            GameObject soundObject = new GameObject("StepsAudioSource");
            soundObject.transform.position = this.transform.position;
            soundObject.transform.SetParent(this.transform, true);
            soundObject.SetActive(false);
            _audioSource = soundObject.AddComponent<AudioSource>();
            _audioSource.loop = true;
        }
        _audioSource.clip = clip;
    }
}
