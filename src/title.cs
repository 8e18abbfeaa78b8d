/*
 * Shows the title menu with IMGUI buttons. Each play button stores the weapon type in
 * Char_select._type, then hands the scene load to CameraFade.StartAlphaFade as a callback with a
 * black fade. "終了" quits, and F1 deletes all saved PlayerPrefs.
 */
using UnityEngine;

public class Title : MonoBehaviour
{

  private int _select;
  CameraFade _camera;
  // Use this for initialization
  void Start()
  {
    _select = 0;
  }

  // Update is called once per frame
  void Update()
  {
    if (Input.GetKeyDown("f1"))
    {
      Debug.Log("DELETE");
      // This clears every key saved in PlayerPrefs, not just one setting.
      PlayerPrefs.DeleteAll();
    }
  }

  void OnGUI()
  {
    // The buttons form a 2×2 grid. The left column starts 200 pixels left of centre, the right
    // column starts at centre, and the rows sit 100 and 150 pixels below centre.
    if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 100, 200, 30), "ライフルでプレイ"))
    {
      Char_select._type = 0;
      CameraFade.StartAlphaFade( Color.black, false, 1.0f , 0.0f , () => {
				Application.LoadLevel("Stage");
			}) ;


    }


    if (GUI.Button(new Rect(Screen.width / 2-200, Screen.height / 2 + 150, 200, 30), "チュートリアル"))
    {
      // The tutorial uses type 0, so it runs with rifle settings.
      Char_select._type = 0;
      CameraFade.StartAlphaFade( Color.black, false, 1.0f , 0.0f , () => {
				Application.LoadLevel("tutorial");
			}) ;
    }


    if (GUI.Button(new Rect(Screen.width / 2, Screen.height / 2 + 100, 200, 30), "ハンドガンでプレイ"))
    {
      // Type 1 means the handgun: player_2 and a 10-frame reload.
      Char_select._type = 1;
      CameraFade.StartAlphaFade( Color.black, false, 1.0f , 0.0f , () => {
				Application.LoadLevel("Stage");
			}) ;
    }

    if (GUI.Button(new Rect(Screen.width / 2, Screen.height / 2 + 150, 200, 30), "終了"))
    {
      Application.Quit();
    }

  }

}
