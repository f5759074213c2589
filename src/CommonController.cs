using UnityEngine;

/// <summary>
/// The scene's controller: it opens the dialogs and hands itself to their InitDialog.
/// </summary>
public class CommonController : MonoBehaviour
{
}
