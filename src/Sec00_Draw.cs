/*
 * Shows the ones digit of the remaining seconds as a sprite named "00" to "09". For example,
 * _time_sec 47.8 is cut to 47, and 47 % 10 gives 7, which shows "07".
 */
using UnityEngine;

public class Sec00_Draw : MonoBehaviour {

  private UISprite ui;
  // Use this for initialization
  void Start () {

    ui = GetComponent<UISprite>();
    // Start sets a valid sprite before the first Update runs.
    ui.spriteName = "00";
  }
	
  // Update is called once per frame
  void Update () {
    // The int cast drops the fraction before the modulo, so the digit changes only on a
    // whole-second boundary.
    int num = (int)TimeCount._time_sec % 10;

    switch (num)
    {
      case 0:
        ui.spriteName = "00";
        break;
      case 1:
        ui.spriteName = "01";
        break;
      case 2:
        ui.spriteName = "02";
        break;
      case 3:
        ui.spriteName = "03";
        break;
      case 4:
        ui.spriteName = "04"; 
        break;
      case 5:
        ui.spriteName = "05";
        break;
      case 6:
        ui.spriteName = "06"; 
        break;
      case 7:
        ui.spriteName = "07";
        break;
      case 8:
        ui.spriteName = "08";
        break;
      case 9:
        ui.spriteName = "09";
        break;
    }
  }
}
