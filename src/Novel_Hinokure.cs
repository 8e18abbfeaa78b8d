/*
 * Plays a scripted conversation one character per frame into the UILabel on this object, then
 * loads the "Stage" scene. Update reads the character at position CP of string s[SP]. Plain
 * characters are appended to the label, and letters and digits act as control codes. Digit codes
 * store a number in the static ret, which Event_F and Event_H pass to their Animator's "Event"
 * integer every frame. Start also sets Char_select._type to 1, which Player_Select, Player and
 * TimeCount read in the next scene.
 */
using UnityEngine;
using System.Collections.Generic;	// List, Dictionaryを使うのに必要

public class Novel_Hinokure : MonoBehaviour
{

  int m_Flag = 0;			//	スクリプトの中で使用するフラグ
  int m_EndFlag = 0;			//	メッセージが終了したかどうかのフラグ
  int m_KeyWaitFlag = 0;			//	キー入力待ちフラグ
  // 
  public int SP = 0;			// ★文書チェック用のMAX宣言
  public int CP = 0;			// ★文書チェック
  // 
  int m_Cursor_X = 0;			// ★文書チェック
  string moji = string.Empty;		// ★文書チェック

  /// <summary>
  /// Static, so other scripts read it without a reference. It keeps its value across scene loads,
  /// which is why Start sets it back to 0.
  /// </summary>
  public static int ret = 0;		//	外部に返すかどうかのフラグ

  private UILabel label;		// ★文書チェック
  static Dictionary<string, int> dictionary;	// ★文書チェック

  /// <summary>
  /// Every string ends with '@', 'C' or 'E', so CP is reset or reading stops before it passes the
  /// end. Full-width '＠' inside the faces is a different character and prints as text.
  /// </summary>
  string[] s = { "【ヒノクレ】@", "フィオ！BC", "【フィオナ】@", "なによ？（；｀・ω・´）BC", "1【ヒノクレ】@", "（；＠皿＠）もう虫ばっかの食事は嫌だよ！BC", "2【フィオナ】@", "あんな美味しいものの何が不満なの！BC", "3【ヒノクレ】@", "わたしが苦手なものばかりだしてくるじゃない！B@", "というか無理に虫を食べさせなくてもいいじゃない！BC", "4【フィオナ】@", "む、貴重な食料にものもうすか！(´・ε・｀)BC", "5【ヒノクレ】@", "フィオはいいかもしれないけどB@", "わたしはもう限界だよ( Ｔ ∀Ｔ )BC", "6【フィオナ】@", "じゃぁ、何が食べたいのよBC", "【ヒノクレ】@", "普通の食事なら何も文句言わないよ(´・ω・｀)BC", "【フィオナ】@", "いつも普通じゃありませんか ( ´ﾟ Дﾟ ）BC", "【ヒノクレ】@", "虫が主食な時点で普通じゃありません( > 皿 <)BC", "7【フィオナ】@", "じゃぁB@", "ヒノクレが獲ってくればいいじゃない( ´ﾟ Дﾟ ）BC", "8【ヒノクレ】@", "む、言ったな （ ＞ 皿 ＜）BC", "【フィオナ】@", "エエ、キタイシテマスヨ、ヒノクレサンBC", "【ヒノクレ】@", "フィオの鼻あかしてやる（｀・ω・´）BE" };

  void Start()
  {
    ret = 0;
    message = true;
    label = GetComponent<UILabel>();
    label.text = string.Empty;
    // Type 1 makes Player_Select spawn player_2, gives Player.Shot a 10-frame reload, and sends
    // TimeCount to "Goal_Hinokure" when time runs out.
    Char_select._type = 1;
  }

  public static bool message = true;

  // Update is called once per frame
  void Update()
  {
    if (m_EndFlag == 0)
    {
      // While waiting, no character is consumed. A Fire1 press only clears the flag, so reading
      // resumes on the next frame.
      if (m_KeyWaitFlag == 1)
      {		// ★文書チェック
        if (Input.GetButtonDown("Fire1"))
        {
          m_KeyWaitFlag = 0;
        }
      }
      else
      {
        // ★ここから下のすべてが文書チェック
        moji = s[SP].Substring(CP, 1);
        // Trace of "1【ヒノクレ】@": the first frame sets ret to 1 and prints nothing, the next frames
        // print the name, and '@' moves SP to the next string.
        switch (moji)
        {

          case "@":
            SP++;
            // s holds 33 strings, so indexes run from 0 to 32.
            if (SP >= 33)
            {
              SP = 0;
            }
            m_Cursor_X = 0;
            // The newline keeps the speaker's name on its own line above the speech that follows.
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
            // CP already points past 'B', so after the press the next code runs. For "フィオ！BC" that
            // is 'C', which wipes the label.
            m_KeyWaitFlag = 1;
            CP++;
            break;

          case "E":
            m_EndFlag = 1;
            CP++;
            break;

          case "C":
            // 'C' does not add a newline. It starts the next string on an empty label, so each
            // speech replaces the last one.
            label.text = string.Empty;
            m_Cursor_X = 0;
            CP = 0;
            SP++;
            break;

          case "z":
            ret = 0;
            CP++;
            break;

          // The digit sets ret and is not printed. A new digit replaces the old value, so the
          // Animator sees the latest cue until the next one.
          case "1":
            ret = 1;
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
            // One visible character is added per frame, so the text speed depends on the frame
            // rate.
            label.text = label.text + moji;	// 文章のセット
            CP++;
            m_Cursor_X++;
            break;
        }
      }
    }
    else
    {
      // After 'E', this branch runs on every frame until the new scene replaces this one.
      Application.LoadLevel("Stage");
    }

  }

}
