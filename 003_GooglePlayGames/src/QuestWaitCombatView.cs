/*
 * Quest combat waiting screen that raises StartCombatEvent whenever its start button is clicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class QuestWaitCombatView : MonoBehaviour
{
    [SerializeField] protected Button StartCombatButton;

    public event Action StartCombatEvent;

    public void Awake()
    {
        StartCombatButton.onClick.AddListener(delegate
        {
            if (StartCombatEvent != null)
            {
                StartCombatEvent();
            }
        });
    }

    /// <summary>
    /// Shows the start button and sets its label to the localized quest combat start string.
    /// </summary>
    public void EnableStartCombatInterface()
    {
        StartCombatButton.gameObject.SetActive(true);
        StartCombatButton.GetComponentInChildren<Text>().text = ResourceStrings.GetString("quests.combat.start");
    }
}
