/*
 * Unity component whose public Shake method only forwards to the static CameraShake.Shake call.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    void Start()
    {

    }
    
	void Update ()
    {

	}

    public void Shake()
    {
        ThinksquirrelSoftware.Utilities.CameraShake.Shake();
    }
}
