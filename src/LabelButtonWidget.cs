using UnityEngine;

public class LabelButtonWidget : MonoBehaviour
{
    public UILabel label;

    /// <summary>
    /// Null makes a tap do nothing.
    /// </summary>
    public void SetDelegate(UIEventListener.VoidDelegate del)
    {
        UIEventListener.Get(gameObject).onClick = del;
    }

    public void SetLabel(int id)
    {
        label.text = i18n.GetString(id);
    }
}
