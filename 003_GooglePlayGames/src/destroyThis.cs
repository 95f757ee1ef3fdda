using UnityEngine;

//very simple destroy script.
public class destroyThis : MonoBehaviour {
	/// <summary>
	/// Private, so it is meant to be reached by name, as an animation event can.
	/// </summary>
	private void destroy()
	{
		Destroy(this.gameObject);
	}
}
