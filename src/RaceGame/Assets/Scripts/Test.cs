using UnityEngine;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

    /// <summary>
    /// Instance wrapper so the static shake can be called through this component.
    /// </summary>
    public void Shake()
    {
        ThinksquirrelSoftware.Utilities.CameraShake.Shake();
    }

}
