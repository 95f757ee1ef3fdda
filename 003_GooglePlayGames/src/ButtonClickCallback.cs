/*
 * Forwards a click to the OnButtonClick delegate, passing the stored View.
 */
using UnityEngine;

public class ButtonClickCallback : MonoBehaviour
{
    public OnButtonClick OnButtonClick;
    public IButtonView View;
    
    public void OnClick()
    {
        if (OnButtonClick != null)
            OnButtonClick(View);
    }
}
