/*
 * Blocks UI pointer input with a static nesting counter. The first Disable turns off navigation
 * events and every enabled PointerInputModule on the current EventSystem. Input comes back only
 * once Enable(true) has balanced every Disable. The disabled modules are kept in a static list so
 * that exactly those are re-enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Утилита для блокировки нажатий на элементы UI
/// </summary>
public class UIDisableInput
{
    private static List<PointerInputModule> disabled = new List<PointerInputModule>();
    private static int disableCount = 0;

    public UIDisableInput()
    {}

    /// <summary>
    /// Выключить работу с кликами мышкой для элементов UI
    /// </summary>
    public static void Disable()
    {
        // Only the change from 0 to 1 changes state. For example, two Disable calls then one
        // Enable(true) leave input blocked.
        if (disableCount++ == 0)
        {
            UpdateState(false);
        }
    }

    /// <summary>
    /// Включить работу с кликами мышкой для элементов UI
    /// </summary>
    /// <param name="enable"></param>
    public static void Enable(bool enable)
    {
        // Enable(false) counts as one more Disable.
        if (!enable)
        {
            Disable();
        }
        else if (--disableCount == 0)
        {
            UpdateState(true);
        }
        else if (disableCount < 0)
        {
            Debug.LogWarning("Warning UIDisableInput.Enable called more than Disable");
            disableCount = 0;
        }
    }

    private static void UpdateState(bool enabled)
    {
        // Restores previously disabled modules on both paths and skips any that Unity has
        // destroyed. A new disabling pass therefore starts with an empty list.
        for (int i = 0; i < disabled.Count; i++)
        {
            if (disabled[i])
            {
                disabled[i].enabled = true;
            }
        }

        disabled.Clear();

        EventSystem es = EventSystem.current;
        // Without a current EventSystem, only the restore above takes place.
        if (es == null)
        {
            return;
        }

        es.sendNavigationEvents = enabled;

        if (!enabled)
        {
            PointerInputModule[] mods = es.GetComponents<PointerInputModule>();
            if (mods != null)
            {
                for (int i = 0; i < mods.Length; i++)
                {
                    PointerInputModule mod = mods[i];
                    if (mod.enabled)
                    {
                        mod.enabled = false;
                        disabled.Add(mod);
                    }
                }
            }
            //force cancel everything
            es.enabled = false;
            // Turning the EventSystem off and on cancels any press or drag in progress.
            es.enabled = true;
        }
    }
}
