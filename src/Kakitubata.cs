/*
 * Player-controlled character: once Player._sinkou is at least 1, each frame reads the raw axes,
 * turns them into a direction relative to the main camera's flattened forward, faces that
 * direction and moves at 6 units per second with _jumppower as vertical speed. An Enemy_Bullet
 * trigger subtracts 5 from TimeCount._time_Count, plays a sound, spawns a hit effect and destroys
 * the bullet.
 */
using UnityEngine;

public class Kakitubata : MonoBehaviour {
	//ヒットエフェクト
	public GameObject _hit;
	
	//ヒットサウンド
	public AudioClip _sound_0;
	
	//コンポーネント
	GameObject _player;
	AudioSource audioSource;
	
	//上下左右キー用
	private float key_h;
	private float key_v;
	
	//ジャンプ力
	public float _jumppower;
	
	//現在の移動方向
	public Vector3 _direction = Vector3.zero;
	
	//アニメーション用コンポーネント
	Animator anim;
	
	//プレイヤー操作用コンポーネント
	CharacterController controller;
	
	//プレイヤーの移動方向
	Vector3 playerDirection = Vector3.zero;
	
	// Use this for initialization
	void Start () {
		// Both Start lookups must succeed, because the controller and the Animator are used every
		// frame in Move.
		controller = GetComponent<CharacterController>();
		
		//アニメーターをコンポーネントで取得
		anim = GetComponent<Animator>();
		
		//プレイヤーを取得
		_player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if(Player._sinkou >= 1){
			Move();
		}
	}
	
	//移動
	void Move(){
		//Speed
		if(controller.isGrounded == true && _jumppower <= 0){
			//移動スピードを加える
			controller.Move(_direction * Time.deltaTime);
		}
		else{
			//多分プレイヤージャンプ力が使われている
			_jumppower = _jumppower -0.1f;
		}
		
		//上下カーソル取得
		key_v = Input.GetAxisRaw("Vertical");
		//左右カーソル取得
		key_h = Input.GetAxisRaw("Horizontal");
		//メインカメラのトランスフォーム取得
        Transform cameraTransform = Camera.main.transform;
        //メインカメラの前方向取得
        Vector3 forward = cameraTransform.TransformDirection(Vector3.forward);
        //前方向の値を0にする
        forward.y = 0;
        //前方向を正規化
        forward = forward.normalized;
        
        //前方向から右方向を算出
        Vector3 right = new Vector3(forward.z,0,-forward.x);
       
		//移動方向を設定
        playerDirection = key_h * right + key_v * forward;
		
		//プレイヤーの移動
        if (playerDirection.magnitude > 0.1){
            // Turning only above 0.1 keeps the last facing when input is near zero; right is
            // forward turned a quarter clockwise, so a camera forward of (0,0,1) gives (1,0,0).
            transform.rotation = Quaternion.LookRotation(playerDirection);

            ///アニメーション移動
            anim.SetFloat("Direction",1);
        }
        else{
            ///アニメーション待機
            anim.SetFloat("Direction",0);
        }
		
        //移動スピードで乗算
		playerDirection *= 6;
		
		//段差程度のジャンプ移動
		playerDirection = playerDirection + new Vector3(0,_jumppower,0);
		
		//プレイヤー移動
		controller.Move(playerDirection * Time.deltaTime);
		
		
	}
	
	//随時試験実装している機能
	void OnTriggerEnter(Collider c){
		//エネミーの弾と当たったら
		if(c.tag == "Enemy_Bullet"){
			//エネミー弾のデメージ等含んだスクリプト取得
			Damege _Scripts = c.transform.GetComponent<Damege>();
			//ダメージを受けた時に時間減らす
			TimeCount._time_Count  -= 5.0f;
			audio.PlayOneShot(_sound_0);
			//ヒットエフェクト生成
			Instantiate(_hit,transform.position,transform.rotation);
			//当たったら弾削除
			Destroy(c.gameObject);
		}
	}
}
