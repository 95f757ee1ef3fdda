/*
 * Raises ActionEvent once, timeout seconds after Start; a timeout of about zero waits only for the
 * next fixed-update step.
 */
using System;
using UnityEngine;

public class CoroutineTimer : MonoBehaviour {

	public float timeout = default (float);

	public event Action ActionEvent;

	public virtual void Start()
	{
		StartCoroutine(Coroutine());
	}

	System.Collections.IEnumerator Coroutine() {
		if (Mathf.Approximately(timeout, 0))
		{
			yield return new WaitForFixedUpdate();
		}
		else
		{
			yield return new WaitForSeconds(timeout);
		}
		if (ActionEvent != null)
		{
			ActionEvent();
		}
	}
}
