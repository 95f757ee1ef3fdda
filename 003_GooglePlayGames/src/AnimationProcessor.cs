/*
 * Schedules animation groups so that two groups sharing a character never play at the same time.
 * StartGroupProcessing is a coroutine that runs every 0.1 seconds. On each pass it first advances
 * the active groups and retires the finished ones, then promotes waiting groups whose characters
 * are all free, locking those characters. Once both lists are empty it clears Active and raises
 * AnimationFinishedEvent with 0; Clear drops everything and raises the same event.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class AnimationProcessor
{
    public event System.Action<int> AnimationFinishedEvent;
    private bool _active;

    /// <summary>
    /// Waiting groups in the order they were added; activeGroups hold groups in the order they were
    /// promoted, and lockedCharacters hold the ids of the active groups.
    /// </summary>
    private List<AnimationGroup> groups = new List<AnimationGroup>();
    private List<AnimationGroup> activeGroups = new List<AnimationGroup>();
    private List<int> lockedCharacters = new List<int>();

    public IEnumerator StartGroupProcessing()
    {
        _active = true;
        while (activeGroups.Count > 0 || groups.Count > 0)
        {
            checkFinished();
            // The index only advances when a group stays waiting, because RemoveAt shifts the next
            // group into slot i; a later group may start before an earlier blocked one.
            for (int i = 0; i < groups.Count; )
            {
                var p = groups[i];
                if (allCharactersUnlocked(p.characters))
                {
                    lockedCharacters.AddRange(p.characters);
                    activeGroups.Add(p);
                    groups.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
        _active = false;

        // Round number 0 marks the end of the whole run rather than of one round.
        fireAnimationFinishedEvent(0);
    }

    private void fireAnimationFinishedEvent(int roundNum)
    {
        if (AnimationFinishedEvent != null)
        {
            AnimationFinishedEvent(roundNum);
        }
    }

    private bool allCharactersUnlocked(List<int> characters)
    {
        foreach (var c in characters)
        {
            if (lockedCharacters.Contains(c))
            {
                return false;
            }
        }
        return true;
    }

    private void checkFinished()
    {
        int i = 0;
        while (i < activeGroups.Count)
        {
            var item = activeGroups[i];
            item.check();
            if (item.Done)
            {
                // When the oldest active group finishes but the next active group belongs to
                // another round, the group is kept instead of retired. The finished round is
                // announced, the group takes the next round's number and a one-second wait item is
                // queued, so its characters stay locked during the pause. Example: rounds [3, 4],
                // group 0 done → event(3), group 0 becomes round 4, and after the wait it is
                // retired because 4 equals 4.
                if (activeGroups.Count > 1 && i == 0 && item.RoundNum != activeGroups[1].RoundNum)
                {
                    fireAnimationFinishedEvent(item.RoundNum);
                    item.RoundNum = activeGroups[1].RoundNum;
                    // The loop revisits this index at once; the new wait item is not yet done, so
                    // the index then moves on instead of looping.
                    item.Items.Add(new DummyWaitAnimationItem());
                    foreach (var c in item.characters)
                    {
                        Debug.Log(c);
                    }
                }
                else
                {
                    activeGroups.RemoveAt(i);
                    foreach (var c in item.characters)
                    {
                        lockedCharacters.Remove(c);
                    }
                }
            }
            else
            {
                i++;
            }
        }
    }

    public void AddGroup(AnimationGroup group)
    {
        groups.Add(group);
    }

    public bool Active
    {
        get { return _active; }
    }

    public int GroupCount
    {
        // Counts both waiting and currently playing groups.
        get { return groups.Count + activeGroups.Count; }
    }

    public void Clear()
    {
        groups.Clear();
        activeGroups.Clear();
        lockedCharacters.Clear();
        fireAnimationFinishedEvent(0);
    }
}
