/*
 * Keeps a list of shortcut keys, Return and keypad Enter by default, on a Button object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ShortcutButton : MonoBehaviour
{
    [SerializeField] protected KeyCode[] KeyCodes = new [] { KeyCode.Return, KeyCode.KeypadEnter };

    private EventSystem _system;
}
