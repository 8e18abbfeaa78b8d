/*
 * Shows a centred "Start" button that starts the round: the click sets Player._sinkou to 1.
 */
using UnityEngine;

public class Start_Pop : MonoBehaviour {


  // Use this for initialization
  void Start () {
  
  }

  void OnGUI()
  {
    if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2, 100, 30), "Start"))
    {
      Player._sinkou = 1;
      // The button is drawn only while this object exists.
      Destroy(gameObject);
    }
  }
 
}
