/*
 * Plays the tutorial text one character per frame into this object's UILabel, using the same
 * control codes as the dialogue scripts. Pauses are cleared by the on-screen "つぎへ" button in OnGUI
 * instead of Fire1. At the closing 'E', it sets Player._sinkou to 1 so that Player and TimeCount
 * begin their per-frame Move. The "Title" button returns to the title scene at any time.
 */
using UnityEngine;
using System.Collections.Generic;	// List, Dictionaryを使うのに必要

public class tutorial : MonoBehaviour
{

  int m_Flag = 0;			//	スクリプトの中で使用するフラグ
  int m_EndFlag = 0;			//	メッセージが終了したかどうかのフラグ
  int m_KeyWaitFlag = 0;			//	キー入力待ちフラグ
  public int SP = 0;			// ★文書チェック用のMAX宣言
  public int CP = 0;			// ★文書チェック
  int m_Cursor_X = 0;			// ★文書チェック
  string moji = string.Empty;		// ★文書チェック
  public static int ret = 0;		//	外部に返すかどうかのフラグ
  private UILabel label;		// ★文書チェック
  static Dictionary<string, int> dictionary;	// ★文書チェック
  /// <summary>
  /// Each string ends with '@', 'C' or 'E'. The last one, "BE", waits once more and then ends.
  /// </summary>
  string[] s = { "このゲームはシューティングですB@", "マウスとキーボードで操作しますBC", "左クリックでショット、右ボタンをロックオンB@", "キーボードのＷＡＳＤで移動できますBC", "ライフルでの攻撃はB@", "威力はありますがリロードに時間がかかりますBC", "ハンドガンはリロードは短いですが@", "威力は低くなりますBC", "左クリックは押しっぱなしで連射になりますBC", "一定時間出てきた獲物を@", "ショットで捕獲（ハント）するのが目的ですBC", "多くハントしてハイスコアを目指しましょうBC", "プレイヤにＨＰはありません、攻撃を受けると@", "残り時間が減ります。B@", "敵の弾は左右に移動して避けましょう。BC", "画面右のボタンでタイトルへ戻れますBC", "BE" };

  void Start()
  {
    ret = 0;
    message = true;
    label = GetComponent<UILabel>();
    label.text = string.Empty;
  }

  public static bool message = true;

  // Update is called once per frame
  void Update()
  {
    if (m_EndFlag == 0)
    {
      Debug.Log("END");
      // While waiting, Update does nothing. Only the "つぎへ" button in OnGUI clears this flag.
      if (m_KeyWaitFlag == 1)
      {		// ★文書チェック
      }
      else
      {
        // ★ここから下のすべてが文書チェック
        moji = s[SP].Substring(CP, 1);
        switch (moji)
        {

          case "@":
            SP++;
            if (SP >= 48)
            {
              SP = 0;
            }
            m_Cursor_X = 0;
            // The newline lets the next string continue on the following line of the same page.
            label.text = label.text + "\n";
            CP = 0;
            break;

          case "a":
            ret = 1;
            CP++;
            break;

          case "b":
            ret = 2;
            CP++;
            break;

          case "B":
            // The wait starts here. OnGUI's button clears it, and reading then goes on with the
            // character after 'B'.
            m_KeyWaitFlag = 1;
            CP++;
            break;

          case "E":
            m_EndFlag = 1;
            CP++;
            // Ending the text starts the round: Player.Update and TimeCount.Update run Move once
            // _sinkou is 1 or more.
            Player._sinkou = 1;
            break;

          case "C":
            // This starts a new page, and the next string starts at its first character.
            label.text = string.Empty;
            m_Cursor_X = 0;
            CP = 0;
            SP++;
            break;

          case "z":
            ret = 0;
            CP++;
            break;

          case "2":
            ret = 2;
            CP++;
            break;

          case "3":
            ret = 3;
            CP++;
            break;

          case "4":
            ret = 4;
            CP++;
            break;

          case "5":
            ret = 5;
            CP++;
            break;

          case "6":
            ret = 6;
            CP++;
            break;

          case "7":
            ret = 7;
            CP++;
            break;

          case "8":
            ret = 8;
            CP++;
            break;

          case "9":
            ret = 9;
            CP++;
            break;

          default:
            // One character per frame, so the reveal speed depends on the frame rate.
            label.text = label.text + moji;	// 文章のセット
            CP++;
            m_Cursor_X++;
            break;
        }
      }
    }

  }
  void OnGUI()
  {
    // The button is always drawn, so the tutorial can be left at any point.
    if (GUI.Button(new Rect(Screen.width / 2 + 350, Screen.height / 2, 100, 30), "Title"))
    {
      Application.LoadLevel("Title");
    }

    if (m_EndFlag == 0)
    {
      // The button is shown only until the text ends. Clicking it when there is no pause has no
      // effect.
      if (GUI.Button(new Rect(Screen.width / 2, Screen.height - 32, 100, 30), "つぎへ"))
      {
        m_KeyWaitFlag = 0;
      }
    }
  }
}
