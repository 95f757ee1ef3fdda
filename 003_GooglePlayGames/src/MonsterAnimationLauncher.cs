/*
 * Caches its Animator on start and logs when its renderer becomes visible or invisible.
 */
using UnityEngine;

public class MonsterAnimationLauncher : MonoBehaviour {

	Animator animator;
	
	// Use this for initialization
	public void Start()
    {
		animator = GetComponent<Animator>();
	}

	public void OnBecameVisible()
    {
		Debug.Log("Visible");
	}

	public void OnBecameInvisible()
    {
		Debug.Log("Invisible");
	}
}
