// Stand-in for Unity 4's UnityEngine.Object, Component, MonoBehaviour, GameObject and Transform:
// only what the scripts in src/ and the host's scene table call, written from those callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Base of every engine object. A destroyed object equals null and is false as a bool, as in Unity.
	/// </summary>
	public class Object {
		public string name;
		internal bool _destroyed;

		internal virtual bool IsDestroyed { get { return _destroyed; } }

		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.IsDestroyed;
			bool bNull = (object)b == null || b.IsDestroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object o) { return ReferenceEquals(this, o); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Clones a GameObject with its children and components at the given place; references into the
		/// original's hierarchy are pointed at the clone's parts, and Awake runs on the clone at once.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			var made = new List<Component>();
			GameObject clone = CloneTree((GameObject)original, null, map, made);
			clone.name = original.name + "(Clone)";
			clone.transform._localPosition = position;
			clone.transform._localRotation = rotation;
			foreach (Component c in made) Remap(c, map);
			foreach (Component c in made) Engine.Awake(c);
			return clone;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> made) {
			var go = new GameObject(source.name);
			go.tag = source.tag;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform._localPosition = source.transform._localPosition;
			go.transform._localRotation = source.transform._localRotation;
			go.transform.localScale = source.transform.localScale;
			go.transform.Attach(parent);
			foreach (Component c in source._components) {
				if (c is Transform) continue;
				Component copy = c.Copy();
				copy.gameObject = go;
				copy._awoken = copy._started = false;
				go._components.Add(copy);
				map[c] = copy;
				made.Add(copy);
			}
			foreach (Transform child in source.transform._children.ToArray()) CloneTree(child.gameObject, go.transform, map, made);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map) {
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue(c);
					Object mapped;
					if (value is Object o && map.TryGetValue(o, out mapped)) f.SetValue(c, mapped);
					else if (value is IList list && !(value is Array)) {
						var copy = (IList)Activator.CreateInstance(value.GetType());
						foreach (object item in list) copy.Add(item is Object e && map.TryGetValue(e, out mapped) ? mapped : item);
						f.SetValue(c, copy);
					}
				}
			}
			c.OnCloned();
		}

		/// <summary>The GameObject leaves the scene at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			if ((object)obj != null) Engine._toDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject._kept = true;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool _awoken, _started;

		internal override bool IsDestroyed { get { return gameObject.IsDestroyed; } }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		/// <summary>The GameObject's AudioSource, as Unity 4's shortcut property.</summary>
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal Component Copy() { return (Component)MemberwiseClone(); }

		/// <summary>Lets a stand-in component give its clone its own copies of inner state.</summary>
		internal virtual void OnCloned() { }
	}

	public class MonoBehaviour : Component {
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> _components = new List<Component>();
		internal bool _kept;
		public readonly Transform transform;

		/// <summary>Makes an empty object that joins the current scene.</summary>
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			_components.Add(transform);
			Engine._objects.Add(this);
		}

		public T AddComponent<T>() where T : Component {
			T c = Activator.CreateInstance<T>();
			c.gameObject = this;
			// As Unity's inspector makes them, public List fields start empty.
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.GetValue(c) == null && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
			_components.Add(c);
			if (!Engine._building && Engine._objects.Contains(this)) Engine.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in _components) if (c is T t) return t;
			return null;
		}

		/// <summary>Calls the method of that name on each component; logs as Unity does when none has it.</summary>
		public void SendMessage(string methodName, object value) {
			if (!Engine.Send(this, methodName, value)) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine._objects.FindAll(o => o.tag == tag && !o._destroyed).ToArray();
		}
	}

	/// <summary>Place of an object; the world position and rotation go through the parent's.</summary>
	public sealed class Transform : Component {
		internal Vector3 _localPosition = Vector3.zero;
		internal Quaternion _localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform _parent;
		internal readonly List<Transform> _children = new List<Transform>();

		public Vector3 position {
			get { return _parent == null ? _localPosition : _parent.position + _parent.rotation * _localPosition; }
			set { _localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation {
			get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
			set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Attach(value);
				position = p;
				rotation = r;
			}
		}

		internal Transform root { get { return _parent == null ? this : _parent.root; } }

		internal void Attach(Transform parent) {
			if (_parent != null) _parent._children.Remove(this);
			_parent = parent;
			if (parent != null) parent._children.Add(this);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

		public Transform FindChild(string name) {
			return _children.Find(c => c.gameObject.name == name);
		}
	}
}
