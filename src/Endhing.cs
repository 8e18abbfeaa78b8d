/*
 * Types a fixed dialogue script into a UILabel one character per frame, reading strings from s at
 * index SP and characters at index CP. Some characters are control codes rather than text: @ adds
 * a line break and moves to the next string, B waits for Fire1, C clears the label and moves to
 * the next string, E ends the script, and lowercase letters or digits set the static ret. Once E
 * has been read, every later frame loads the Staff scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class Endhing : MonoBehaviour {
	int m_Flag;
	int m_EndFlag; 
	int m_KeyWaitFlag; 
	/// <summary>
	/// Index of the current string in s; when an @ pushes it to 33, the length of s, it wraps back
	/// to 0.
	/// </summary>
	public int SP; 
	/// <summary>
	/// Index of the next character to read in the current string; reset to 0 whenever SP moves on.
	/// </summary>
	public int CP; 
	int m_Cursor_X; 
	public static int ret;
	UILabel label;
	static Dictionary<string, int> dictionary;
	string moji = string.Empty;
	public static bool message = true;
	// メッセージ
	string[] s = {
		"・・・BC","・・・BC","最初にもどるBE",
		"【ヒノクレ】@",
		"・・・BC",
		"【フィオナ】@",
		"・・・BC",
		"【フィオナ・ヒノクレ】@",
		"いつもと変わらないね・・・（´・ω・｀）BC",
		"【フィオナ・ヒノクレ】@",
		"アレ、オカシイナー （；´・ω・｀）BC",
		"【フィオナ】@",
		"普段が一番（｀・ω・´）BC",
		"【ヒノクレ】@",
		"なんか納得できない…（´・ω・｀）BC",
		"【フィオナ】@",
		"とりあえず焼いて食べよう（ ☆ ∀☆ ）BC",
		"じゃぁ、何が食べたいのよBC",
		"【ヒノクレ】@",
		"普通の食事なら何も文句言わないよ(´・ω・｀)BC",
		"【フィオナ】@",
		"いつも普通じゃありませんか ( ´ﾟ Дﾟ ）BC",
		"【ヒノクレ】@",
		"虫が主食な時点で普通じゃありません( > 皿 <)BC",
		"【フィオナ】@",
		"わかったよB@",
		"虫以外の獲物獲ってくればいいんでしょ( ´ﾟ Дﾟ ）BC",
		"【ヒノクレ】@",
		"フィオ、なにそのやる気のない顔…BC",
		"【フィオナ】@",
		"エエ、トッテキマスヨ、ヒノクレサンBC",
		"【ヒノクレ】@",
		"なんか、わたしが悪者になってる（；＠Д＠）BE"
	};
	
	/// <summary>
	/// Statics keep their values across scene loads, so ret and message are reset here each time
	/// this scene starts.
	/// </summary>
	void Start () {
		ret = 0;
		message = true;
		
		label = GetComponent<UILabel>();	// ラベルコンポーネント取得
		
		label.text = string.Empty;
	}
	
	void Update () {
		// エンド表示
		if (m_EndFlag == 0)
		{
			// キー待ち
			if (m_KeyWaitFlag == 1)
			{
				// While waiting, no character is read; Fire1 clears the wait and reading resumes
				// on the next frame.
				if (Input.GetButtonDown("Fire1"))
				{
					m_KeyWaitFlag = 0;
				}
				
				return;
			}
			
			
			
			// 表示文字
			moji = s[SP].Substring(CP,1);
			
			switch (moji)
			{
			// 改行
			case "@":
				SP++;
				if(SP >= 33){
					SP = 0;
				}
				m_Cursor_X = 0;
				label.text += "\n";
				CP = 0;
				break;
			
			case "a":
				ret =1;
				CP++;
				break;
			case "b":
				ret =2;
				CP++;
				break;
			
			// クリック待ち
			case "B":
				m_KeyWaitFlag = 1;
				CP++;
				break;
			
			// ウィンドウ消去
			case "E":
				// ウィンドウ非表示
				m_EndFlag = 1;
				CP++;
				break;
			
			case "C":
				//文字リセット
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
			// Any other character is appended as it stands, one per frame, so a line appears
			// letter by letter.
			default: 
				label.text += moji;
				CP++;
				m_Cursor_X++;                
				break;
			}
		}
		// 文章終了
		else
		{
			//終了時にスタッフロールへ
			Application.LoadLevel("Staff");
		}
	}
}
