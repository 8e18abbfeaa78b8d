// Stand-in for NGUI's UILabel and UISprite: only the members that the scripts in src/ call.
using UnityEngine;

/// <summary>A text on the screen.</summary>
public class UILabel : MonoBehaviour {
	public string text = "";
}

/// <summary>A picture on the screen, named after its sprite in the atlas.</summary>
public class UISprite : MonoBehaviour {
	public string spriteName = "";
}
