/*
 * Follows the Head child of the Player-tagged object from an offset of x, y and -z, looking at the
 * head; once the camera's x would reach _max, it is held at _max.
 */
using UnityEngine;

public class Lockon : MonoBehaviour {
	//プレイヤーオブジェクト
	public GameObject _Player;
	
	public float x;
	public float y = 10;
	public float z = 10;
	
	//カメラを見下ろしている位置制限用変数
	public float _max = 120;
	
	// Use this for initialization
	void Start () {
		GameObject _P_Object =  GameObject.FindGameObjectWithTag("Player");
		_Player = _P_Object.transform.FindChild("Head").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		//カメラの移動
		Vector3 _PointPos = new Vector3(_Player.transform.position.x + x , _Player.transform.position.y + y, _Player.transform.position.z - z);
		
		//カメラが一定の位置まできたら固定
		if(_PointPos.x >= _max){
			Debug.Log("Camera");
			// Example: with _max 120, x 0 and a head at x 125, the camera sits at x 120.
			_PointPos.x = _max;
			transform.position = _PointPos;
			transform.LookAt(_PointPos);
		}
		else{
			transform.position = _PointPos;
			//指定したプレイヤー追跡
			transform.LookAt(_Player.transform.position);
		}
	
	}
}
