/*
 * Inspector-filled set of combat visuals: positive and negative change popups for life, mana,
 * stamina and expower, plus friend and enemy selection markers, life and mana displays, a shadow,
 * time-unit markers, dialog and hint prefabs, animation effects, an animator controller and a team
 * chat message prefab.
 */
using UnityEngine;

public class CombatVisualPrefabs : MonoBehaviour
{
    public GameObject LifeChangePositive;

    public GameObject LifeChangeNegative;

    public GameObject ManaChangePositive;

    public GameObject ManaChangeNegative;

    public GameObject StaminaChangePositive;

    public GameObject StaminaChangeNegative;

    public GameObject ExpowerChangePositive;

    public GameObject ExpowerChangeNegative;

    public GameObject CharacterSelectionFriend;

    public GameObject CharacterSelectionEnemy;

    public GameObject LifeManaDisplay;

    public GameObject LifeDisplay;

    public GameObject CharacterShadow;

    public GameObject ActionPointTimeUnit;

    public GameObject MovementPointTimeUnit;

    public GameObject EmptyPointTimeUnit;

    public GameObject ConfirmActionDialogParam;

    public GameObject EnchantmentsHint;

    public GameObject[] AnimationVisualEffectPrefabs;

    public RuntimeAnimatorController RuntimeAnimatorController;

    public GameObject TeamChatMessagePrefab;
}
