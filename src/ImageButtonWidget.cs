/*
 * Sets the tap handler on its GameObject's UIEventListener, replacing any earlier one.
 */
using UnityEngine;

public class ImageButtonWidget : MonoBehaviour
{
    public void SetDelegate(UIEventListener.VoidDelegate del)
    {
        UIEventListener.Get(gameObject).onClick = del;
    }
}
