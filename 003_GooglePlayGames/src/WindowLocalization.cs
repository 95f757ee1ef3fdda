/*
 * Localizes each non-empty child Text at Start by treating its current text as a ResourceStrings
 * key. A text is left unchanged when the lookup returns null.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowLocalization : MonoBehaviour
{
    private void Start()
    {
        Text[] textComponents = GetComponentsInChildren<Text>();
        foreach (Text textComponent in textComponents) {
            if (textComponent.text != string.Empty) {
                string localizationString = ResourceStrings.GetString(textComponent.text);
                if (localizationString != null) {
                    textComponent.text = localizationString;
                }
            }
        }
    }
}
