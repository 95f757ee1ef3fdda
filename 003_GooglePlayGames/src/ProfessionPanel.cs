using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Панелька с профессиями и вероятностью.
/// </summary>
public class ProfessionPanel : MonoBehaviour
{
    [SerializeField] public Text ProbabilityText;
    [SerializeField] public Text ProfessionText;
}
