/*
 * Fills one character label with the given login, the rank as a number and the fixed rank
 * parameter icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaitCombatCharacterLabel : MonoBehaviour
{
    [SerializeField] protected Text LoginText = null;
    [SerializeField] protected Text RankText = null;
    [SerializeField] protected Image RankImage = null;

    public void Init(string login, int rank)
    {
        LoginText.text = login;
        RankText.text = rank.ToString();
        RankImage.sprite = AtlasUtils.GetCharacterParam(ECharacterParamType.RANK);
    }
}
