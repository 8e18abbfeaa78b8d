using UnityEngine;

/// <summary>
/// Score popup made where an enemy is destroyed; Enemy sends it the points through "numEvent".
/// </summary>
public class Point : MonoBehaviour {
	
	//敵から得点を受け取って表示
	void numEvent(int _num){
		GetComponent<UILabel>().text = _num.ToString();
	}
}
