using UnityEngine;

public class ToastWidget : MonoBehaviour
{
    private const float SHOW_SECONDS = 2.0f;

    /// <summary>
    /// Shows msg on a new child of parent, removed after SHOW_SECONDS.
    /// </summary>
    public static void Toast(GameObject parent, string msg)
    {
        GameObject toast = new GameObject("Toast");
        toast.transform.parent = parent.transform;
        toast.AddComponent<UILabel>().text = msg;
        Destroy(toast, SHOW_SECONDS);
    }
}
