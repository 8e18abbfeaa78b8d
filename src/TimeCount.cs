/*
 * Runs a 180-second round timer that starts once Player._sinkou reaches 1. When the count passes
 * 90 and then 30, it spawns _boss and moves _sinkou on. At 0 it saves the score and loads the
 * ending scene for the chosen character. The static _time_min and _time_sec are recomputed every
 * frame for the digit sprites.
 */
using UnityEngine;

public class TimeCount : MonoBehaviour {
	public GameObject _boss;
  public static float _time_Count = 180;
  public static float _time_min;
  public static float _time_sec;
	// Use this for initialization
	void Start () {
    _time_Count = 180;
    // This is not rounded: 180 / 60 gives 3, but 150 would give 2.5.
    _time_min = _time_Count / 60;
    _time_sec = 0;
	}
	
	// Update is called once per frame
	void Update () {
    if (Player._sinkou >= 1)
    {
      Move();
    }
	}

  void Move()
  {
    _time_Count -= Time.deltaTime;

		// Moving _sinkou to 2 here keeps this spawn from running on later frames. The second spawn
		// needs stage 2, so the order is fixed.
		if(_time_Count <= 90 && Player._sinkou == 1)
		{
			Player._sinkou = 2;
			Instantiate(_boss, transform.position, transform.rotation);
		}

		if(_time_Count <= 30 && Player._sinkou == 2)
		{
			Player._sinkou = 3;
			Vector3 spawn = transform.position;
			// The second boss appears 5 units behind the spawner on z, so the two bosses do not
			// overlap.
			spawn.z -= 5;
			Instantiate(_boss, spawn, transform.rotation);

		}

    if(_time_Count <= 0)
    {
      // Clamping to 0 keeps the time display from showing a negative value on this last frame.
      _time_Count = 0;
      Hiscore._score = Player._score;
      if (Hiscore._score > Hiscore._hiscore) Hiscore._hiscore = Hiscore._score;

      if(Char_select._type == 0)
      {
        Application.LoadLevel("Goal_Fiona");
      }
      else
      {
        Debug.Log(Player._score.ToString());
        Hiscore._score = Player._score;
        Application.LoadLevel("Goal_Hinokure");
      }

    }

    _time_min = _time_Count / 60;
    // Example: a count of 125.3 gives _time_sec 5.3 and _time_min about 2.09.
    _time_sec = _time_Count % 60;
  }
}
