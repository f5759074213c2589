using UnityEngine;

/// <summary>
/// Sits on a dialog's main panel and scales it out when the dialog closes.
/// </summary>
public class SwitchScaleWidget : MonoBehaviour
{
    public bool scaleAble = true;

    public void Out()
    {
        if (scaleAble)
        {
            // The same 0.2 s as the dialog's fade.
            TweenScale tween = gameObject.AddComponent<TweenScale>();
            tween.from = Vector3.one;
            tween.to = Vector3.zero;
            tween.duration = 0.2f;
            tween.method = UITweener.Method.EaseOut;
        }
    }
}
