// Stand-in for the CameraFade script: a full-screen overlay of one colour whose alpha goes to its
// end over frames, written from its callers in src/. The host reads its colour and alpha.
using System;
using UnityEngine;

public class CameraFade : MonoBehaviour {
	static CameraFade _current;
	Color _color;
	bool _isFadeIn, _done;
	float _duration, _delay, _alpha;
	int _frames;
	Action _onEnd;

	/// <summary>The overlay of the current scene, or null where none has been started.</summary>
	public static CameraFade current { get { return _current ? _current : null; } }

	public Color color { get { return _color; } }

	public float alpha { get { return _alpha; } }

	public static void StartAlphaFade(Color color, bool isFadeIn, float duration, float delay) {
		StartAlphaFade(color, isFadeIn, duration, delay, null);
	}

	/// <summary>After the delay the alpha goes 1 to 0 (fade in) or 0 to 1 over the duration; then onEnd runs.</summary>
	public static void StartAlphaFade(Color color, bool isFadeIn, float duration, float delay, Action onEnd) {
		if (!_current) _current = new GameObject("CameraFade").AddComponent<CameraFade>();
		_current._color = color;
		_current._isFadeIn = isFadeIn;
		_current._duration = duration;
		_current._delay = delay;
		_current._onEnd = onEnd;
		_current._frames = 0;
		_current._done = false;
		_current._alpha = isFadeIn ? 1 : 0;
	}

	void Update() {
		if (_done) return;
		_frames++;
		float t = Math.Clamp((_frames * Time.deltaTime - _delay) / _duration, 0f, 1f);
		_alpha = _isFadeIn ? 1 - t : t;
		if (_frames < Math.Round((_delay + _duration) / Time.deltaTime)) return;
		_alpha = _isFadeIn ? 0 : 1;
		_done = true;
		if (_onEnd != null) _onEnd();
	}
}
