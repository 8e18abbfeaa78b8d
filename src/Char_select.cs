using UnityEngine;

public class Char_select : MonoBehaviour {
  /// <summary>
  /// This value is static, so the weapon choice carries from the title or dialogue scenes into the
  /// stage.
  /// </summary>
  public static int _type = 0;
  
	// Use this for initialization
	void Start () {
    DontDestroyOnLoad(transform.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
