// Stand-in for the NGUI toolkit: plain components with only the members that the scripts call.
// Nothing is drawn and tweens do not animate.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
    public Color color;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
}

public class UITexture : MonoBehaviour
{
}

public class UIPanel : MonoBehaviour
{
    public int depth;
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    // NGUI delivers a tap as the message OnClick.
    void OnClick()
    {
        if (onClick != null)
            onClick(gameObject);
    }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener ? listener : go.AddComponent<UIEventListener>();
    }
}

public class UITweener : MonoBehaviour
{
    public enum Method
    {
        EaseOut
    }

    public float duration;
    public Method method;
}

public class TweenAlpha : UITweener
{
    public float from;
    public float to;
}

public class TweenScale : UITweener
{
    public Vector3 from;
    public Vector3 to;
}
