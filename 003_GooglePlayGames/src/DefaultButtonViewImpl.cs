/*
 * A minimal IButtonView component that holds only a settable integer Id.
 */
using UnityEngine;

public class DefaultButtonViewImpl : MonoBehaviour, IButtonView {

    public int Id
    {
        get;
        set;
    }
    
}
