/*
 * Drives one enemy: once Player._sinkou is at least 1, Move runs every frame, handles the vertical
 * speed and then dispatches on _type to one of four behaviour routines. Each routine measures the
 * distance to the Player-tagged object, destroys the enemy beyond 100 units, turns it toward the
 * player and moves it with the CharacterController, choosing attacks with Random and the frame
 * counter _cansel. Attack state lives in the Animator integer Attack_ID, where 255 means idle and
 * Attack_End restores 255. Player bullets reduce _hp through OnTriggerEnter, and the enemy removes
 * itself from the shared My_List whenever it destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemy : MonoBehaviour {
	
	//攻撃用オブジェクト
	public GameObject _attack;
	
	//弾用オブジェクト
	public GameObject _bullet;
	
	//PLAYERとヒットエフェクト
	public GameObject _hit_0;
	
	//爆発エフェクト
	public GameObject _bakuhatu;
	
	//スコア表示オブジェクト
	public GameObject _point;
	
	//タイプ設定
	public int _type;
	
	//ヒットサウンド
	public AudioClip _sound_0;
	
	//爆発サウンド
	public AudioClip _sound_1;
	
	
	//HP
	public int _hp = 100;
	
	//得点
	public int _score = 100;
	
	//移動スピード
	public float _speed = 2;
	
	//ジャンプ力
	public float _jumppower;
	
	//現在の移動方向
	public Vector3 _direction = Vector3.zero;
	
	//Cansel 
	private float _cansel;
	
	//攻撃管理
	private int _attack_id = 255;
	
	//コンポーネント
	Animator anim;
	/// <summary>
	/// Positions change only through this controller, so collisions and isGrounded come from it
	/// rather than from the transform.
	/// </summary>
	CharacterController controller;
	
	//対象範囲追跡用ゲームオブジェクト
	GameObject player;
	
	//対象範囲追跡用プレイヤーオブジェクト
	Player _player;
	
	//ゲームのフラグ確認用
	public int _sinkou;
	
	//リスト読み込み用
	public List<GameObject> My_List; 
	
	// Use this for initialization
	void Start () {
		// Start caches components and the player; the Player-tagged object must exist and carry a
		// Player component, as every routine reads its position each frame.
		controller = GetComponent<CharacterController>();
		
		anim = GetComponent<Animator>();
		
		player = GameObject.FindWithTag("Player");
		
		_player = player.transform.GetComponent<Player>();
	}
	
	// Update is called once per frame
	void Update () {
		// Mirrors the shared Player._sinkou into this public field each frame; the check below
		// reads the static value directly.
		_sinkou = Player._sinkou;
		
		//フラグがスタートの時動く
		if(Player._sinkou >= 1){
			// Move first handles the vertical part: on the ground with _jumppower at 0 or less it
			// moves by _direction, otherwise _jumppower drops by 0.1 each frame, so 0.5 reaches 0
			// after five frames and then turns negative while airborne; the routines add
			// _jumppower as vertical speed.
			Move();
		}
			
	}
	
	//動かす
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
		
		//タイプに合わせて移動
		switch(_type){
		//突進する
		case 0:
			Routine_00();
		break;
		
		//突進して攻撃2
		case 10:
			Routine_10();
		break;
		
		//特定の場所まで動いて攻撃
		case 20:
			Routine_20();
		break;
		
		//特定の場所で遠距離攻撃
		case 40:
			Routine_40();
		break;
		
		// Any other _type leaves the enemy still apart from that vertical handling.
		default:
		break;
		}
	}
	
	/// <summary>
	/// Chaser: beyond 1 unit it turns toward the player by 10 percent of the remaining angle per
	/// frame via Slerp and walks forward at _speed; within 1 unit it stops and only applies
	/// _jumppower. Returns -1 once it has destroyed itself, otherwise 0.
	/// </summary>
	int Routine_00(){
		//自分自身の座標取得
		Vector3 _mypos = this.transform.position;
		//相手の座標取得
		Vector3 _targetpos = player.transform.position;
		
		//相手と自分の距離を取得
		float _distance = Vector3.Distance(_mypos,_targetpos);
		
		//特定の距離より離れたら削除する
		if(_distance > 100){
			GameObject.Destroy(gameObject);
			
			// Removal from the list shared with EnemyGenerator lowers its Count, which lets the
			// spawner create another enemy.
			My_List.Remove(gameObject);
			
			return -1;
		}
		
		//最低距離より近づいて特定の距離より離れていたら
		if((_distance > 1)&&(_distance <= 100)){
			//アニメーション　移動
			anim.SetFloat("Direction",1);
			
			Vector3 _vector = player.transform.position - transform.position;
			
			//プレイヤー追跡の動き
			_vector.y = 0f;
			// Flattening the offset keeps the enemy upright instead of tilting toward a player on
			// higher or lower ground.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_vector), 0.1f);
			
			//目的の方向を取得
			Vector3 _Speed = transform.TransformDirection(Vector3.forward);
			//スピードから目的の地点から下降した位置を算出
			_Speed.y = 0;
			
			//移動速度で掛け合わせて返す
			_Speed = _Speed * _speed;
			
			//段差程度のジャンプ移動
			_Speed = _Speed + new Vector3(0,_jumppower,0);
			//移動
			controller.Move(_Speed * Time.deltaTime);
		}
		
		//プレイヤーに近づいたら
		if(_distance <= 1){
			//アニメーション　攻撃
			anim.SetFloat("Direction",0);
			
			Vector3 _vector = player.transform.position - transform.position;
			
			//プレイヤー追跡の動き
			_vector.y = 0f;
			//回転
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_vector), 0.1f);
			
			// Speed starts at zero, so the multiply leaves only the _jumppower term.
			Vector3 _Speed = Vector3.zero;
			//移動速度で掛け合わせて返す
			_Speed = _Speed * _speed;
			//段差程度のジャンプ移動
			_Speed = _Speed + new Vector3(0,_jumppower,0);
			
			//移動
			controller.Move(_Speed * Time.deltaTime);
		}
		
		return 0;
	}
	
	/// <summary>
	/// Charger: movement speed is _speed times _time, 1 normally and 8 while Attack_ID is 0, so
	/// with _speed 2 a charge covers 16 units per second. Outside 2 units an idle enemy whose
	/// cooldown has run out rolls 0 to 4 and charges on 0, a one-in-five chance; any roll sets a
	/// 60-frame cooldown. Within 2 units an idle enemy backs away at _speed, while a charging one
	/// keeps going.
	/// </summary>
	int Routine_10(){
		int _time = 1;
		
		//自分自身の座標取得
		Vector3 _mypos = this.transform.position;
		//相手の座標取得
		Vector3 _targetpos = player.transform.position;
		//相手と自分の距離を取得
		float _distance = Vector3.Distance(_mypos,_targetpos);
		
		//特定の距離より離れたら削除する
		if(_distance > 100){
			GameObject.Destroy(gameObject);
			
			My_List.Remove(gameObject);
			
			return -1;
		}
		
		//アニメーション設定されたIntegerを取得
		_attack_id= anim.GetInteger("Attack_ID");
		
		//設定された距離より近づいたら
		if((_distance > 2)&&(_distance <= 100)){
			Vector3 _vector = player.transform.position - transform.position;
			
			//プレイヤー追跡の動き
			_vector.y = 0f;
			//回転
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_vector), 0.1f);
				
			//目的の方向を取得
			Vector3 _Speed = transform.TransformDirection(Vector3.forward);
			//スピードから目的の地点から下降した位置を算出
			_Speed.y = 0;
			
			///アニメーション
			//乱数
			int _num = Random.Range(0,5);
		
			//攻撃していたら
			if(_attack_id == 0){
				//移動早くして攻撃
				_time = 8;
			}
			
			//キャンセル中じゃ無かったら//攻撃
			if(_cansel <= 0){
				//攻撃しなかったら
				if(_attack_id == 255){
					Debug.Log("Tacle");
					switch(_num){
						case 0:
							//攻撃0
							anim.SetInteger("Attack_ID",0);
							////動くアニメーション
							anim.SetFloat("Direction",1);
							
							//突進用オブジェクト生成
							Attack_Create();
							// The cooldown counts Update calls, so 60 frames lasts one second only
							// at 60 frames per second.
							_cansel = 60;
						break;
						
						default:
							_cansel = 60;
							//動かないアニメーション
							anim.SetFloat("Direction",0);
						break;
					}
				}
				else{
					_time = 1;
				}
			}
			//キャンセル中だったらキャンセル数減らす
			else{
				_cansel--;
			}
			
			//移動速度で掛け合わせて返す
			_Speed = _Speed * _speed * _time;
			//段差程度のジャンプ移動
			_Speed = _Speed + new Vector3(0,_jumppower,0);
			//移動
			controller.Move(_Speed * Time.deltaTime);
		}
		
		//プレイヤーに近づいたら
		if(_distance <= 2){
		
			//攻撃してなかったら
			if(_attack_id == 255){
				anim.SetFloat("Direction",1);
				Debug.Log("BACK");
				// Backing away: it moves at minus _speed along its facing and adds no vertical
				// term.
				Vector3 _vector = player.transform.position - transform.position;
			//プレイヤー追跡の動き
				_vector.y = 0f;
				//回転
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_vector), 0.1f);
				
				//目的の方向を取得
				Vector3 _Speed = transform.TransformDirection(Vector3.forward);
			//スピードから目的の地点から下降した位置を算出
				_Speed.y = 0;
				
				//移動速度で掛け合わせて返す
				_Speed = _Speed * _speed * -1;
				//段差程度のジャンプ移動
				_Speed = _Speed + new Vector3(0,0,0);
			
				//移動
				controller.Move(_Speed * Time.deltaTime);
			}
			else{
				////アニメーション
				anim.SetFloat("Direction",1);
				
				Vector3 _vector = player.transform.position - transform.position;
			//プレイヤー追跡の動き
				_vector.y = 0f;
				//回転
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_vector), 0.1f);
				
				//目的の方向を取得
				Vector3 _Speed = transform.TransformDirection(Vector3.forward);
			//スピードから目的の地点から下降した位置を算出
				_Speed.y = 0;
				//移動早くして攻撃
				_time = 8;
				
				// The cooldown is only counted down in this branch, so the charge goes on until
				// Attack_End resets Attack_ID.
				if(_cansel <= 0){
				}
				else{
					_cansel--;
				}
				
				//移動速度で掛け合わせて返す
				_Speed = _Speed * _speed * _time;
				//段差程度のジャンプ移動
				_Speed = _Speed + new Vector3(0,_jumppower,0);
			
				//移動
				controller.Move(_Speed * Time.deltaTime);
			}
		}
		return 0;
	}
	
	//ランダムで攻撃
	int Routine_20(){
		// Approaches to within 2 units, then stands facing the player; each time the 60-frame
		// cooldown ends while idle it rolls 0 to 9 and sets Attack_ID to 0, 1 or 2 on those rolls,
		// a 30 percent chance of attacking.
		int _num;

		//自分自身の座標取得
		Vector3 _mypos = this.transform.position;
		//相手の座標取得
		Vector3 _targetpos = player.transform.position;
		
		//相手と自分の距離を取得
		float _distance = Vector3.Distance(_mypos,_targetpos);
		
		//特定の距離より離れたら削除する
		if(_distance > 100){
			GameObject.Destroy(gameObject);
			
			My_List.Remove(gameObject);
			
			return -1;
		}
		
		
		//最低距離より近づいて特定の距離より離れていたら
		if((_distance > 2)&&(_distance <= 100)){
			////アニメーション
			anim.SetFloat("Direction",1);
			
			Vector3 _vector = player.transform.position - transform.position;
			
			//プレイヤー追跡の動き
			_vector.y = 0f;
			//回転
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_vector), 0.1f);
			
			//目的の方向を取得
			Vector3 _Speed = transform.TransformDirection(Vector3.forward);
			//スピードから目的の地点から下降した位置を算出
			_Speed.y = 0;
			
			//移動速度で掛け合わせて返す
			_Speed = _Speed * _speed;
			
			//段差程度のジャンプ移動
			_Speed = _Speed + new Vector3(0,_jumppower,0);
			//移動
			controller.Move(_Speed * Time.deltaTime);
		}
		
		//プレイヤーに近づいたら
		if(_distance <= 2){
			/////アニメーション
			anim.SetFloat("Direction",0);
			
			//プレイヤー追跡の動き
			Vector3 _vector = player.transform.position - transform.position;
			_vector.y = 0f;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_vector), 0.1f);
			
			//目的の方向を取得
			Vector3 _Speed = Vector3.zero;
			
			//移動速度で掛け合わせて返す
			_Speed = _Speed * _speed;
			//段差程度のジャンプ移動
			_Speed = _Speed + new Vector3(0,_jumppower,0);
			//移動
			controller.Move(_Speed * Time.deltaTime);
			
			//乱数を10取得
			_num = Random.Range(0,10);
			//設定されたIntegetを取得
			_attack_id= anim.GetInteger("Attack_ID");
			
			//キャンセルフラグが1以下だったら攻撃を行う
			if(_cansel <= 0){
				_cansel = 0;
				
				//攻撃中じゃ無かったら
				if(_attack_id == 255){
					///パターンを決める
					switch(_num){
						//攻撃0
						case 0:
							anim.SetInteger("Attack_ID",0);
							_cansel = 60;
						break;
						//攻撃1
						case 1:
							anim.SetInteger("Attack_ID",1);
							_cansel = 60;
							break;
						//攻撃2
						case 2:
							anim.SetInteger("Attack_ID",2);
							_cansel = 60;
							break;
						//何もしない
						default:
							_cansel = 60;
						break;
					}
				}
			}
			//キャンセル中だったらキャンセル数減らす
			else{
				_cansel--;
			}
			
			///攻撃しているかを調べる
			_attack_id= anim.GetInteger("Attack_ID");
			
		}
		
		return 0;
	}
	
	//ランダムで攻撃
	int Routine_40(){
		// Ranged: outside 4 units it walks in and, every 240 frames, fires _bullet with a
		// one-in-five chance; within 4 units it stands still and fires with a one-in-three chance
		// on the same cooldown.
		int _num;

		//自分自身の座標取得
		Vector3 _mypos = this.transform.position;
		//相手の座標取得
		Vector3 _targetpos = player.transform.position;
		
		//相手と自分の距離を取得
		float _distance = Vector3.Distance(_mypos,_targetpos);
		
		//特定の距離より離れたら削除する
		if(_distance > 100){
			GameObject.Destroy(gameObject);
			
			My_List.Remove(gameObject);
			
			return -1;
		}
		
		
		//最低距離より近づいて特定の距離より離れていたら
		if((_distance > 4)&&(_distance <= 100)){
			//プレイヤー追跡の動き
			Vector3 _vector = player.transform.position - transform.position;
			_vector.y = 0f;
			//回転
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_vector), 0.1f);
	
			//目的の方向を取得
			Vector3 _Speed = transform.TransformDirection(Vector3.forward);
			//スピードから目的の地点から下降した位置を算出
			_Speed.y = 0;
			
			//移動速度で掛け合わせて返す
			_Speed = _Speed * _speed;
			
			//段差程度のジャンプ移動
			_Speed = _Speed + new Vector3(0,_jumppower,0);
			//移動
			controller.Move(_Speed * Time.deltaTime);
			
			//乱数
			_num = Random.Range(0,5);
			
			//キャンセルを見る
			if(_cansel <= 0){
				//特定の距離より離れている時
				_cansel = 0;
				switch(_num){
						//攻撃0
						case 0:
							_cansel = 240;
							//弾
							Instantiate(_bullet,transform.position,transform.rotation);
						break;
						//何もしないターン消化
						default:
							_cansel = 240;
						break;
				}
			}
			else{
				_cansel--;
			}
		}
		
		//プレイヤーに近づいたら
		if(_distance <= 4){
			//プレイヤー追跡用か？
			Vector3 _vector = player.transform.position - transform.position;
			_vector.y = 0f;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_vector), 0.1f);
			
			//目的の方向を取得
			Vector3 _Speed = Vector3.zero;
			
			// Multiplying by zero leaves only _jumppower, as in the other stand-still branches.
			_Speed = _Speed * _speed * 0;
			_Speed = _Speed + new Vector3(0,_jumppower,0);
			
			//移動させる
			controller.Move(_Speed * Time.deltaTime);
			
			//乱数
			_num = Random.Range(0,3);
			
			//キャンセル中　見る
			if(_cansel <= 0){
				//特定の距離より離れている時
				_cansel = 0;
				switch(_num){
						//攻撃0
						case 0:
							_cansel = 240;
							//弾
							Instantiate(_bullet,transform.position,transform.rotation);
						break;
						//何もしないターン消化
						default:
							_cansel = 240;
						break;
				}
			}
			else{
				_cansel--;
			}
			
		}
		
		return 0;
	}
	
	//当たり判定
	void OnTriggerEnter(Collider c){
		//バレットと当たったら
		if(c.tag == "Player_Bullet"){
			//バレットのダメージを得る
			Damege _Scripts = c.transform.GetComponent<Damege>();
			//HPから減らす
			_hp = _hp - _Scripts._damege;
			
			//まだHPが残っているならヒットエフェクトだす
			if(_hp > 0){
				// Hit sound and effect play only while HP remains; a killing hit takes the branch
				// below instead.
				audio.PlayOneShot(_sound_0);
				Instantiate(_hit_0,transform.position,transform.rotation);
			}
			//倒されたら爆発エフェクトだす
			// Only the bullet that takes the last HP: a second one in the same step finds the enemy
			// already down.
			else if(_hp + _Scripts._damege > 0){
				audio.PlayOneShot(_sound_1);
				Instantiate(_bakuhatu,transform.position,transform.rotation);
				// The score popup receives _score through a numEvent message, and the same amount
				// is added to the shared Player._score.
				GameObject _hyouji = (GameObject)Instantiate(_point,transform.position,transform.rotation);
				_hyouji.SendMessage("numEvent",_score);
				Player._score = Player._score + _score;
			}
			
			//当たった弾を削除する
			GameObject.Destroy(c.gameObject);
			
			// Checked after the bullet is destroyed, so every bullet that hits is consumed,
			// including ones that arrive after death in the same step.
			if(_hp <= 0){
				//自分をリストから削除
				My_List.Remove(gameObject);
				GameObject.Destroy(gameObject);
				return;
			}
			return;
		}
	}
	
	/// <summary>
	/// Resets Attack_ID to the idle value 255 that Routine_10 and Routine_20 check before starting
	/// a new attack.
	/// </summary>
	void Attack_End(){
		anim.SetInteger("Attack_ID",255);
	}
	
	void Attack_Create(){
		GameObject obj = (GameObject) Instantiate(_attack,transform.position,transform.rotation);
		// Parenting makes the attack object follow the enemy while it charges.
		obj.transform.parent = this.transform;
	}
	
	/// <summary>
	/// Fires one _bullet from the enemy's position and facing when called.
	/// </summary>
	void Bullet_0(){
		Instantiate(_bullet,transform.position,transform.rotation);
	}
}
