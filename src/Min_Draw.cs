/*
 * Shows the minutes of TimeCount._time_min as a sprite, starting at "03".
 */
using UnityEngine;

public class Min_Draw : MonoBehaviour {
	UISprite ui;
	
	// Use this for initialization
	void Start () {
		//コンポーネント取得
		ui = GetComponent<UISprite>();
		//三分の時間を最初に設定
		ui.spriteName = "03";
	}
	
	// Update is called once per frame
	void Update () {
		
		//ゲーム時間によってSpriteを切り替える
		int _num = (int)TimeCount._time_min;
		// The value is truncated, so 2.7 shows "02"; values outside 0 to 9 leave the previous
		// sprite in place.
		switch(_num){
			case 0:
				ui.spriteName = "00";
			break;
			case 1:
				ui.spriteName = "01";
			break;
			case 2:
				ui.spriteName = "02";
			break;
			case 3:
				ui.spriteName = "03";
			break;
			case 4:
				ui.spriteName = "04";
			break;
			case 5:
				ui.spriteName = "05";
			break;
			case 6:
				ui.spriteName = "06";
			break;
			case 7:
				ui.spriteName = "07";
			break;
			case 8:
				ui.spriteName = "08";
			break;
			case 9:
				ui.spriteName = "09";
			break;
			default:
			break;
		}
	}
}
