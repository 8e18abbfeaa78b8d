using UnityEngine;

public class Staff : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		// Button sits 200 pixels below screen centre, 200 wide and centred horizontally.
		if(GUI.Button(
				new Rect(Screen.width/2-100,Screen.height/2+200,200,30),
				"タイトルに戻る")) {
			// The title scene loads only from the fade's completion callback, so the screen is
			// fully black before switching.
			CameraFade.StartAlphaFade( Color.black, false, 1,0, ()=>
			{
				Application.LoadLevel("Title");
			});
		}
	}
}
