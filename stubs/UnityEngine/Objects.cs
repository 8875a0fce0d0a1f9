// Stand-in for Unity's scene objects and components: only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object _original, Vector3 _position, Quaternion _rotation)
		{
			GameObject original = (GameObject)_original;
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			copy.transform.localScale = original.transform.localScale;
			copy.transform.position = _position;
			// Only the object's own components are copied, not its child objects, and the original
			// must be a GameObject; Unity's Instantiate copies the whole hierarchy and accepts any
			// Object.
			foreach (Component c in original.ml_Components.Skip(1))
			{
				copy.f_Attach(c.f_Clone());
			}
			return copy;
		}

		public static void DontDestroyOnLoad(Object _target)
		{
			GameObject go = _target as GameObject ?? ((Component)_target).gameObject;
			go.transform.root.gameObject.m_Keep = true;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		public readonly List<Component> ml_Components = new List<Component>();
		public bool m_Keep;
		public bool m_Destroyed;
		bool m_Active = true;

		public GameObject(string _name)
		{
			name = _name;
			ml_Components.Add(transform);
			transform.gameObject = this;
			Engine.ml_Objects.Add(this);
		}

		public bool activeSelf { get { return m_Active; } }

		public bool activeInHierarchy
		{
			get { return m_Active && !m_Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool _value)
		{
			// Only the flag changes: unlike Unity, no OnEnable or OnDisable is sent.
			m_Active = _value;
		}

		public T GetComponent<T>() where T : Component
		{
			return ml_Components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			f_Attach(c);
			return c;
		}

		internal void f_Attach(Component _c)
		{
			_c.gameObject = this;
			ml_Components.Add(_c);
			Engine.f_Created(_c);
		}

		/// <summary>
		/// Calls the method of that name on every script of this object, with the argument where it takes one.
		/// </summary>
		public void SendMessage(string _method, object _value = null)
		{
			foreach (Component c in ml_Components.ToArray())
			{
				MethodInfo m = Engine.f_Method(c, _method);
				if (m != null)
				{
					// If no component has the method, nothing happens and no error is logged,
					// unlike Unity's default SendMessage, which logs an error.
					Engine.f_Call(() => m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { _value }));
				}
			}
		}

		public static GameObject Find(string _name)
		{
			return Engine.ml_Objects.LastOrDefault(o => o.name == _name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public bool CompareTag(string _tag)
		{
			return gameObject.tag == _tag;
		}

		internal virtual Component f_Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	/// <summary>
	/// Position and scale; a child's position is its parent's plus its local one.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform m_Parent;

		public Vector3 position
		{
			// World position is the parent's plus the local one, ignoring the parents' scale,
			// which Unity applies along with rotation.
			get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
		}

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 world = position;
				m_Parent = value;
				position = world;
			}
		}

		public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;

		public void StartCoroutine(IEnumerator _routine)
		{
			Engine.f_StartCoroutine(this, _routine);
		}

		public void StartCoroutine(string _method)
		{
			StartCoroutine((IEnumerator)Engine.f_Method(this, _method).Invoke(this, null));
		}

		public void Invoke(string _method, float _delay)
		{
			Engine.f_Later(_delay, this, () => Engine.f_Method(this, _method).Invoke(this, null));
		}

		public static void print(object _message)
		{
			Debug.Log(_message);
		}

		internal override Component f_Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)base.f_Clone();
			copy.m_Awoken = copy.m_Started = false;
			return copy;
		}
	}

	public class Sprite : Object
	{
		public Sprite(string _name)
		{
			name = _name;
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public int sortingOrder;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>
	/// A box around its object's position, of its size, that Physics.Raycast hits.
	/// </summary>
	public class BoxCollider : Behaviour
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	/// <summary>
	/// Keeps its bools; the scene registers the animation events that its clips fire when a bool turns on.
	/// </summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> md_Bools = new Dictionary<string, bool>();
		readonly List<Tuple<string, float, string>> ml_Events = new List<Tuple<string, float, string>>();

		public void AddEvent(string _bool, float _time, string _method)
		{
			ml_Events.Add(Tuple.Create(_bool, _time, _method));
		}

		public bool GetBool(string _name)
		{
			return md_Bools.TryGetValue(_name, out bool value) && value;
		}

		public void SetBool(string _name, bool _value)
		{
			bool was = GetBool(_name);
			md_Bools[_name] = _value;
			Debug.Log(gameObject.name + " " + _name + "=" + _value);
			if (_value && !was)
			{
				foreach (Tuple<string, float, string> e in ml_Events.Where(e => e.Item1 == _name))
				{
					Engine.f_Later(e.Item2, this, () => gameObject.SendMessage(e.Item3));
				}
			}
		}
	}

	/// <summary>
	/// A clip is not decoded here: each lasts one second.
	/// </summary>
	public class AudioClip : Object
	{
		public float length = 1;
		public string m_Path;

		public AudioClip(string _name)
		{
			name = _name;
		}

		public override string ToString()
		{
			return m_Path ?? name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float m_End;

		public bool isPlaying { get { return Time.time < m_End; } }

		public void Play()
		{
			Debug.Log("play " + clip);
			m_End = Time.time + clip.length;
		}

		public void PlayOneShot(AudioClip _clip)
		{
			Debug.Log("play " + _clip);
			m_End = Math.Max(m_End, Time.time + _clip.length);
		}
	}
}
