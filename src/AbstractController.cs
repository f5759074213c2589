using UnityEngine;

public class AbstractController : MonoBehaviour
{
    // Kept from DisableLevelView: an inactive object is not found by tag.
    private GameObject levelView;

    void Update()
    {
        // The Android back key.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Back(null);
        }
    }

    protected void DisableLevelView()
    {
        levelView = GameObject.FindGameObjectWithTag("LevelView");
        levelView.SetActive(false);
    }

    protected void EnableLevelView()
    {
        levelView.SetActive(true);
    }

    protected void Remove()
    {
        Destroy(gameObject);
    }

    public virtual void Back(GameObject button)
    {
    }
}
