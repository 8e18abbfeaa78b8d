/*
 * Controls the player during a round, which runs only while the static _sinkou is 1 or more.
 * Start_Pop, tutorial and TimeCount set that value. Each frame, Move picks the nearest "Enemy"
 * when nothing is locked. Fire2 toggles a lock-on with a marker object, the player turns toward a
 * locked target, and Fire1 shoots through Shot with a reload counted in frames. Finally, the
 * position is copied from the object tagged "Kakitubata". Movement keys change only the facing and
 * animation, because position comes from that object.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
  public GameObject _bullet;
  public GameObject _bulletSpawn;
  public GameObject _hit_0;
  public GameObject _target;
  /// <summary>
  /// Instantiated as the lock marker and destroyed when the lock ends. _lockmark holds the live
  /// copy.
  /// </summary>
  public GameObject _lockMarkPrefab;
  public GameObject _kakitubata;

  public AudioClip _shot;
  public AudioClip _damege;

  Vector3 playerDirection = Vector3.zero;
  float walkSpeed = 6.0f;
  float gravity = 20.0f;
  GameObject _lockmark;
  Animator anim;
  AudioSource audioSource;
  CharacterController controller;
  public bool _lockon = false;
  public Vector3 _t_pos = Vector3.zero;
  public float jumppower;
  float key_h;
  float key_v;
  /// <summary>
  /// A countdown in frames. Shot fires only when it is 0 or less.
  /// </summary>
  float reload = 0;
  /// <summary>
  /// TimeCount copies this into Hiscore._score when time runs out.
  /// </summary>
  public static int _score = 0;
  /// <summary>
  /// Round stage: 0 waits, 1 plays, 2 comes after the first boss spawn, and 3 after the second.
  /// </summary>
  public static int _sinkou = 0;
  public int sin;
  // Use this for initialization
  void Start () {
    anim = GetComponent<Animator>();
    _kakitubata = GameObject.FindGameObjectWithTag("Kakitubata");
    // Statics keep their values between scenes, so a new round has to clear them here.
    _sinkou = 0;
    _score = 0;
    Hiscore._score = 0;
    // This copy is taken once in Start and does not follow later changes to _sinkou.
    sin = _sinkou;
  }
	
  // Update is called once per frame
  void Update () {
    if (_sinkou >= 1)
    {
      Move();
    }
  }

  void Move()
  {
    // ロックオン対象がない場合
    float nearDistance = 1000.0f;
    if (!_lockon)
    {
      //　敵をすべて取得
      GameObject[] target = GameObject.FindGameObjectsWithTag("Enemy");
      // すべての敵のうち最も近くにいる敵を取得
      foreach (GameObject enemy in target)
      {
        // Enemies farther than 1000 units are ignored. Because of the <= test, the later enemy in
        // the array wins a tie. If nothing is in range, _target keeps its old value.
        if (Vector3.Distance(enemy.transform.position, transform.position) <= nearDistance)
        {
          nearDistance = Vector3.Distance(enemy.transform.position, transform.position);
          _target = enemy;
        }
      }
    }
    else if (_target == null)
    {
      _lockon = false;
      Destroy(_lockmark);

    }

    Transform camTransform = Camera.main.transform;		// カメラのトランスフォーム情報
    Vector3 cameraForward = camTransform.TransformDirection(Vector3.forward);	// カメラの前方向（ワールド空間）
    cameraForward.y = 0;	// カメラの方向ベクトルを水平面内に
    cameraForward = cameraForward.normalized;
    // The vector is forward turned 90 degrees clockwise about y. Forward (0,0,1) gives (1,0,0), so
    // Horizontal +1 moves to the camera's right.
    Vector3 cameraSide = new Vector3(cameraForward.z, 0, -cameraForward.x);

    key_v = Input.GetAxisRaw("Vertical");			// キーによる前後の入力取得
    key_h = Input.GetAxisRaw("Horizontal");			// キーによる左右の入力取得

    // W plus D gives a length of about 1.41. Only the direction and the 0.1 threshold are used, so
    // it is not normalized.
    playerDirection = key_h * cameraSide + key_v * cameraForward;

    // プレイヤの向き
    if(!_lockon)
    {
      if(playerDirection.magnitude > 0.1)
      { 
        // While Fire1 is held, the facing is kept so that shots go where the player was already
        // aiming.
        if(Input.GetButton("Fire1"))
        {
                
        }
        else
        {
          transform.rotation = Quaternion.LookRotation(playerDirection);
        }

        anim.SetFloat("Direction", 1.0f);
      }
      else
      {
        anim.SetFloat("Direction", 0.0f); 
      }
    }


    if(Input.GetButtonDown("Fire2"))
    {
      if(_lockon)
      {
        _lockon = false;
        Destroy(_lockmark);

      }
      else if(!_lockon && _target)
      {

        _lockmark = Instantiate(_lockMarkPrefab, _target.transform.position, transform.rotation) as GameObject;
        Vector3 direction = _target.transform.position - transform.position;
        direction.y = 0;
        // Slerp by 0.1 turns only 10% of the way each frame. The lock block below continues the
        // turn on later frames.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 0.1f);
			
        _lockon = true;

      }
    }

    //ロックオン中
    if(_lockon)
    {
      // This runs after the null check earlier in the frame, so _target is set here.
      _t_pos = _target.transform.position;
      _lockmark.transform.position = _target.transform.position;
      // ロック時のプレイヤの向き
      Vector3 direction = _target.transform.position - transform.position;
      direction.y = 0;
      transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 0.1f);
    }

    if(Input.GetButton("Fire1"))
    { 
      Shot();
    }


    if(reload <= 0)
    {
      reload = 0;
    }
    else
    {
      // The reload drops by one each frame, so at 60 fps a 30-frame reload lasts about half a
      // second.
      reload--;
    }

    transform.position = _kakitubata.transform.position;
  }

  /// <summary>
  /// Fires one bullet from _bulletSpawn when the reload is done, then starts a new reload.
  /// </summary>
  void Shot()
  {
    if(reload <= 0)
    {
      audio.PlayOneShot(_shot);
      //弾を撃つ処理
      Instantiate(_bullet, _bulletSpawn.transform.position, _bulletSpawn.transform.rotation);

      // Type 0 is the rifle set on the title screen and reloads in 30 frames. Any other type
      // reloads in 10.
      if(Char_select._type == 0)
      {
        reload = 30;
      }
      else
      {
        reload = 10;
      }
    }
  }
}
