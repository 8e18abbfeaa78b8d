using UnityEngine;

/// <summary>
/// Data holder read on collision; the hit object looks up _damege from this component.
/// </summary>
public class Damege : MonoBehaviour {
	public int _type;
	/// <summary>
	/// Subtracted from an enemy's _hp per hit, so the default 100 HP takes ten hits.
	/// </summary>
	public int _damege = 10;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
