using UnityEngine;

public class Hisc : MonoBehaviour {
	UILabel _label;
	// Use this for initialization
	void Start () {
		_label = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Refreshed every physics step so the label always shows the current Hiscore._hiscore.
		_label.text = "HISCORE:"+Hiscore._hiscore;
	}
}
