/*
 * Spawns the character chosen earlier in place of this marker object, then removes the marker.
 * player_2 is used for type 1, and player_1 for 0 or any other value. The spawn point is one unit
 * above the marker.
 */
using UnityEngine;

public class Player_Select : MonoBehaviour {
  public GameObject player_1;
  public GameObject player_2;

  public int _type = 1;


  void Awake()
  {
    _type = Char_select._type;

    Vector3 spos = transform.position;
    spos.y += 1;

    switch(_type)
    {
      case 0:
      Instantiate(player_1, spos, transform.rotation);
      break;

      case 1:
      Instantiate(player_2, spos, transform.rotation);
      break;

      default:
      Instantiate(player_1, spos, transform.rotation);
      break;

    }
    // The marker destroys itself after one spawn, so only one player is created.
    Destroy(gameObject);
  }
	
  // Update is called once per frame
  void Update () {
  
  }
}
