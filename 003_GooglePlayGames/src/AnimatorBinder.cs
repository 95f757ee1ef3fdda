/*
 * Rebinds the Animator on this object once, at the end of its first frame, then removes this
 * component.
 */
using System.Collections;
using UnityEngine;

public class AnimatorBinder : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(Rebind());
    }

    private IEnumerator Rebind()
    {
        yield return new WaitForEndOfFrame();
        GetComponent<Animator>().Rebind();

        Destroy(this);
    }
}
