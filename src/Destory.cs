using UnityEngine;

public class Destory : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Destroys whatever enters this trigger, regardless of tag.
	/// </summary>
	void OnTriggerEnter(Collider c){
		Destroy(c.gameObject);
	}
}
