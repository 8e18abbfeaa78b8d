/*
 * Plays the closing dialogue one character per frame into this object's UILabel, then loads the
 * "Endhing" scene. It uses the same control codes as the opening conversations. '@' starts a new
 * line with the next string, 'C' clears the label and moves on, 'B' waits for Fire1, 'E' ends, and
 * the digits 2 to 9 and the letters a, b and z store a value in the static ret. This script does
 * not change Char_select._type.
 */
using UnityEngine;
using System.Collections.Generic;	// List, Dictionaryを使うのに必要

public class epilogue : MonoBehaviour {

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
  /// Start resets it because static values survive scene loads.
  /// </summary>
  public static int ret = 0;		//	外部に返すかどうかのフラグ

  private UILabel label;		// ★文書チェック
  static Dictionary<string, int> dictionary;	// ★文書チェック

  string[] s = { "【ヒノクレ】@", "・・・BC", "【フィオナ】@", "・・・BC", "【フィオナ・ヒノクレ】@", "いつもと変わらないね・・・（´・ω・｀）BC", "【フィオナ・ヒノクレ】@", "アレ、オカシイナー （；´・ω・｀）BC", "【フィオナ】@", "普段が一番（｀・ω・´）BC", "【ヒノクレ】@", "なんか納得できない…（´・ω・｀）BC", "【フィオナ】@", "とりあえず焼いて食べよう（ ☆ ∀☆ ）BE", "・・・BC", "・・・BC", "最初にもどるBE", "じゃぁ、何が食べたいのよBC", "【ヒノクレ】@", "普通の食事なら何も文句言わないよ(´・ω・｀)BC", "【フィオナ】@", "いつも普通じゃありませんか ( ´ﾟ Дﾟ ）BC", "【ヒノクレ】@", "虫が主食な時点で普通じゃありません( > 皿 <)BC", "【フィオナ】@", "わかったよB@", "虫以外の獲物獲ってくればいいんでしょ( ´ﾟ Дﾟ ）BC", "【ヒノクレ】@", "フィオ、なにそのやる気のない顔…BC", "【フィオナ】@", "エエ、トッテキマスヨ、ヒノクレサンBC", "【ヒノクレ】@", "なんか、わたしが悪者になってる（；＠Д＠）BE" };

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
      // No character is consumed while waiting. The Fire1 press takes effect from the next frame.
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
        // There is no "1" case here, so a '1' in the text would print as a normal character.
        switch (moji)
        {

          case "@":
            SP++;
            // At a limit of 33, SP would go back to the first string.
            if (SP >= 33)
            {
              SP = 0;
            }
            m_Cursor_X = 0;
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
            // Moving CP past 'B' first means the 'C' or '@' after it runs once the button is
            // pressed.
            m_KeyWaitFlag = 1;
            CP++;
            break;

          case "E":
            // Playback stops at the first 'E' it reaches.
            m_EndFlag = 1;
            CP++;
            break;

          case "C":
            // The whole label is cleared, so each speech replaces the one before it.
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
            // One character is added per frame, so the reveal speed follows the frame rate.
            label.text = label.text + moji;	// 文章のセット
            CP++;
            m_Cursor_X++;
            break;
        }
      }
    }
    else
    {
      // This runs on every frame after 'E' until the scene changes.
      Application.LoadLevel("Endhing");
    }

  }

}
