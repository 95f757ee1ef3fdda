/*
 * Holds the caption and value labels of one enchantment action row.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlobalEnchantmentAction : MonoBehaviour
{
    public Text Caption;
    public Text Value;
}
