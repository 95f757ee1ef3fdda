/*
 * Holds references to one row's action container and expiration label.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnchantmentItem : MonoBehaviour
{
    public GameObject ActionsGroup;
    public Text ExpirationText;
}
