// Stand-in for Unity 4's Camera, Animator, CharacterController, Collider, AudioClip and AudioSource:
// only what the scripts in src/ call, written from those callers, plus the settings that a scene
// gives them in Unity's editor (animator defaults and events, collider size).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>A perspective camera, 60° high, with the screen's aspect.</summary>
	public class Camera : MonoBehaviour {
		/// <summary>The camera of the object tagged MainCamera.</summary>
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>The point at the screen position, position.z units in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float halfHeight = position.z * (float)Math.Tan(Math.PI / 6);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			var local = new Vector3((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class Animator : Component {
		Dictionary<string, int> _integers = new Dictionary<string, int>(), _defaults = new Dictionary<string, int>(), _since = new Dictionary<string, int>();
		Dictionary<string, float> _floats = new Dictionary<string, float>();
		List<Tuple<string, int, string>> _events = new List<Tuple<string, int, string>>();

		/// <summary>The state last played.</summary>
		public string state { get; private set; }

		public IReadOnlyDictionary<string, int> integers { get { return _integers; } }

		public void SetInteger(string name, int value) { _integers[name] = value; }

		public int GetInteger(string name) {
			int value;
			return _integers.TryGetValue(name, out value) ? value : 0;
		}

		public void SetFloat(string name, float value) { _floats[name] = value; }

		public void Play(string stateName) { state = stateName; }

		/// <summary>The scene's starting value of an int parameter.</summary>
		public void SetDefault(string name, int value) {
			_defaults[name] = value;
			_integers[name] = value;
		}

		/// <summary>An animation event: the message is sent to the GameObject that many frames after the parameter leaves its default.</summary>
		public void AddEvent(string parameter, int frames, string message) {
			_events.Add(Tuple.Create(parameter, frames, message));
		}

		internal void Step() {
			foreach (string name in _defaults.Keys) {
				int since;
				_since.TryGetValue(name, out since);
				_since[name] = since = GetInteger(name) == _defaults[name] ? 0 : since + 1;
				foreach (var e in _events)
					if (e.Item1 == name && e.Item2 == since) gameObject.SendMessage(e.Item3, null);
			}
		}

		internal override void OnCloned() {
			_integers = new Dictionary<string, int>(_integers);
			_since = new Dictionary<string, int>();
			_floats = new Dictionary<string, float>(_floats);
		}
	}

	/// <summary>Moves its object with the ground as the plane y = 0.</summary>
	public class CharacterController : Component {
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion) {
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}
	}

	/// <summary>A sphere; the engine sends OnTriggerEnter when two of them start to overlap.</summary>
	public class Collider : Component {
		public float radius = 0.5f;
	}

	/// <summary>A named placeholder for a sound.</summary>
	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Logs each sound that it plays.</summary>
	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) { Debug.Log("sound " + (clip == null ? "(none)" : clip.name)); }
	}
}
