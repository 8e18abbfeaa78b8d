using UnityEngine;

public class Event_H : MonoBehaviour {

  Animator anim;

  // Use this for initialization
  void Start () {
    anim = GetComponent<Animator>();
  }
	
  // Update is called once per frame
  void Update () {
    anim.SetInteger("Event", Novel_Hinokure.ret);
  }
}
