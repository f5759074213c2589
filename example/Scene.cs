using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Unity's part, done by hand: the scene's objects, and a dialog's GameObjects built as its prefab
/// would. Dispose destroys them all.
/// </summary>
public class Scene : IDisposable
{
    public GameObject panelRoot = Tagged("PanelRoot");
    public GameObject levelView = Tagged("LevelView");
    public CommonController commonController = new GameObject("CommonController").AddComponent<CommonController>();
    /// <summary>
    /// Holds only the dialog opened last: Open overwrites it, and Dispose destroys just that one.
    /// </summary>
    public GameObject dialog;

    static GameObject Tagged(string tag)
    {
        GameObject go = new GameObject(tag);
        go.tag = tag;
        return go;
    }

    static Component AddChild(GameObject parent, string name, Type type)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        // The field types are known only at run time, so the generic AddComponent is closed over
        // them by reflection.
        MethodInfo addComponent = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type);
        return (Component)addComponent.Invoke(child, null);
    }

    /// <summary>
    /// Adds the view TView, fills its public widget fields with children of the dialog, then adds
    /// TController (if any), whose Awake finds the view.
    /// </summary>
    public TView Open<TView, TController>() where TView : MonoBehaviour, new() where TController : MonoBehaviour, new()
    {
        dialog = new GameObject(typeof(TView).Name);
        dialog.AddComponent<UIPanel>();
        TView view = dialog.AddComponent<TView>();
        foreach (FieldInfo field in typeof(TView).GetFields())
        {
            Type type = field.FieldType;
            if (type == typeof(GameObject))
            {
                field.SetValue(view, AddChild(dialog, field.Name, typeof(SwitchScaleWidget)).gameObject);
            }
            else if (type.IsArray)
            {
                // Arrays always get three children named by index, such as freeSprites0 to
                // freeSprites2 for a field freeSprites.
                Array widgets = Array.CreateInstance(type.GetElementType(), 3);
                for (int i = 0; i < widgets.Length; i++)
                    widgets.SetValue(AddChild(dialog, field.Name + i, type.GetElementType()), i);
                field.SetValue(view, widgets);
            }
            else if (type.IsSubclassOf(typeof(Component)))
            {
                Component widget = AddChild(dialog, field.Name, type);
                // The label goes on the button's own child, so SetLabel has a label to write to
                // and Print shows its text.
                if (widget is LabelButtonWidget button)
                    button.label = button.gameObject.AddComponent<UILabel>();
                field.SetValue(view, widget);
            }
        }
        if (typeof(TController) != typeof(MonoBehaviour))
            dialog.AddComponent<TController>();
        return view;
    }

    public void Dispose()
    {
        // The test if (go) skips a dialog that was never opened or is already destroyed.
        foreach (GameObject go in new[] { panelRoot, levelView, commonController.gameObject, dialog })
            if (go)
                UnityEngine.Object.Destroy(go);
    }
}
