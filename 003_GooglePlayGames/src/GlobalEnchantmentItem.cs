/*
 * Holds the action container and expiration label of one global enchantment row.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlobalEnchantmentItem : MonoBehaviour
{
    public GameObject ActionsGroup;
    public Text ExpirationText;
}
