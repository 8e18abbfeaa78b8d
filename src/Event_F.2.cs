using UnityEngine;
using System.Collections.Generic;	// List, Dictionaryを使うのに必要

public class Event_F : MonoBehaviour {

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
