using UnityEngine;

public class Hiscore : MonoBehaviour {

  public static int _score = 0;
  public static int _hiscore;

	// Use this for initialization
	void Start () {
    // The score is kept in static fields; this object is kept across scene loads.
    DontDestroyOnLoad(transform.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
