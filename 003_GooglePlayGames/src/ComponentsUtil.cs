/*
 * Finds a child by name through Unity3DHelper and sets the text of its UI Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComponentsUtil
{

	public static void SetTextFieldValue(GameObject parent, string textFieldName, string value) {
		GameObject f = Unity3DHelper.FindInChild(parent, textFieldName);
		Text t = f.GetComponent<Text>();
		t.text = value;
	}
}
