/*
 * Spawns enemies at random points inside this object's footprint: x and z are drawn within half of
 * localScale on each side of transform.position, and y comes from the spawner. Start places
 * Start_Poped enemies; afterwards Update counts frames and spawns one more each interval while
 * MyList holds fewer than max_Pop_Count. Every enemy gets a reference to MyList so it can remove
 * itself when it is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyGenerator : MonoBehaviour {
	//ポップさせるエネミーオブジェクト
	public GameObject pop_enemy0;
	public GameObject pop_enemy1;
	public GameObject pop_enemy2;
	public GameObject pop_enemy3;
	
	//障害物オブジェクト
	public GameObject obstacle;
	
	//ポップさせる間隔
	public int pop_Interval;
	
	//ポップさせるかんかく計測用0に戻す
	public int _interval;
	
	//初期ポップ数
	public int Start_Poped;
	
	//ポップさせる時の最大数
	public int max_Pop_Count;
	
	/// <summary>
	/// Once _Count, which includes the Start spawns, reaches this value, the spawner destroys
	/// itself.
	/// </summary>
	public int max_break_Count;
	
	//規定数ポップしたかどうかのカゥント
	int _Count;
	
	/// <summary>
	/// Shared by reference with every spawned Enemy, so its Count drops as enemies remove
	/// themselves.
	/// </summary>
	public List<GameObject> MyList; 

	// Use this for initialization
	void Start () {
		int _num = 0;
		//初期ポップ
		for(int i = 0; i < Start_Poped; i++){
			float x = Random.Range(transform.localScale.x/-2,transform.localScale.x/2);
			float z = Random.Range(transform.localScale.z/-2,transform.localScale.z/2);
			//距離の硬化を足す
			Vector3 pos = new Vector3(x, 0, z);
			//生成位置
			pos += transform.position;
			
			//何を生成するか乱数で決める
			_num = Random.Range(0,5);
			
			///生成
			GameObject _enemy;
			// Random.Range with ints excludes the upper bound, so rolls are 0 to 4 and a 4 falls
			// to default: pop_enemy0 comes up two times in five.
			switch(_num){
			case 0:
				_enemy = Instantiate(pop_enemy0, pos, Quaternion.identity) as GameObject;
			break;
			case 1:
				_enemy = Instantiate(pop_enemy1, pos, Quaternion.identity) as GameObject;
			break;
			case 2:
				_enemy = Instantiate(pop_enemy2, pos, Quaternion.identity) as GameObject;
			break;
			case 3:
				_enemy = Instantiate(pop_enemy3, pos, Quaternion.identity) as GameObject;
			break;
			default:
				_enemy = Instantiate(pop_enemy0, pos, Quaternion.identity) as GameObject;
			break;
			}	
			
			//生成直後にリストに格納
			MyList.Add(_enemy);
			
			Enemy _Scripts = _enemy.GetComponent<Enemy>();
			_Scripts.My_List = MyList;
			
			//ポップカゥント加算
			_Count++;
		}
	}
	
	// Update is called once per frame
	int Update () {
		// Destroy takes effect at the end of the frame, so the spawn check below still runs in the
		// frame the limit is reached.
		int _num=0;
		
		//特定の数ポップしたら
		if(_Count >= max_break_Count){
			//生成位置のオブジェクトを削除する
			Destroy(gameObject);
		}
		
		//イベントポップ
		//設定されたポップ間隔より時間経過が超えたら
		if(_interval > pop_Interval){
			
			//なにもしない
			if(MyList.Count >= max_Pop_Count){
			}
			else{
				float x = Random.Range(transform.localScale.x/-2,transform.localScale.x/2);
				float z = Random.Range(transform.localScale.z/-2,transform.localScale.z/2);
				//距離の硬化を足す
				Vector3 pos = new Vector3(x, 0, z);
				//生成位置
				pos += transform.position;
				
				//生成IDの指定
				_num = Random.Range(0,5);
				
				///生成
				GameObject _enemy;
				switch(_num){
				case 0:
					_enemy = Instantiate(pop_enemy0, pos, Quaternion.identity) as GameObject;
				break;
				case 1:
					_enemy = Instantiate(pop_enemy1, pos, Quaternion.identity) as GameObject;
				break;
				case 2:
					_enemy = Instantiate(pop_enemy2, pos, Quaternion.identity) as GameObject;
				break;
				case 3:
					_enemy = Instantiate(pop_enemy3, pos, Quaternion.identity) as GameObject;
				break;
				default:
					_enemy = Instantiate(pop_enemy0, pos, Quaternion.identity) as GameObject;
				break;
				}	
				
				//生成直後にリストに格納
				MyList.Add(_enemy);
				
				Enemy _Scripts = _enemy.GetComponent<Enemy>();
				_Scripts.My_List = MyList;
				
				//ポップカゥント加算
				_Count++;
			}
			
			//スポーンする感覚初期化
			_interval = 0;
		}
		else{
			// _interval must exceed pop_Interval, so with pop_Interval 60 a spawn happens every 62
			// frames: 61 increments, then the spawning frame.
			_interval++;
		}
		
		
		return 1;
	}
	
	//生成障害物削除
	void Destory_Block(){
		
	}
}
