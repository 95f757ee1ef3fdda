/*
 * Status and value pair read from JSON through Unity's JsonUtility, which fills its public fields.
 */
using System;

[Serializable]
public class SupportResponse {
	public string status;
	public string value;

	public SupportResponse() {
	}

	public static SupportResponse CreateFromJson(string jsonString) {
		return UnityEngine.JsonUtility.FromJson<SupportResponse> (jsonString);
	}
}
