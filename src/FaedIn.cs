using UnityEngine;

public class FaedIn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Fades in from white over one second when the scene starts.
		CameraFade.StartAlphaFade( Color.white, true, 1f, 1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
