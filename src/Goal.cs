using UnityEngine;

public class Goal : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider c) {
		//引数の相手がプレイヤーだったら
		if(c.tag == "Player"){
			//選択したキャラで分岐
			if(Char_select._type == 0){
				// Scene load is deferred to the fade's completion so the screen is fully white
				// first.
				CameraFade.StartAlphaFade( Color.white, false, 1,0, ()=>
				{Application.LoadLevel("Goal_Fiona");});
			}
			else{
				CameraFade.StartAlphaFade( Color.white, false, 1,0, ()=>
				{Application.LoadLevel("Goal_Hinokure");});
			}
			
		}
	}
}
