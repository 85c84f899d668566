// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members the game's scripts call. The Player class runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed, keepOnLoad;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>False once destroyed, as in Unity.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aLive = a, bLive = b;
			return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Destruction happens at once in this stub, so the object is already gone for the rest of
		/// the call, unlike Unity, which delays the actual destruction until after the current
		/// Update loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			GameObject go = o as GameObject;
			if (go) go.DestroyNow();
			else if (o is Component c && o) { c.gameObject.components.Remove(c); c.destroyed = true; }
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			go.keepOnLoad = true;
		}

		/// <summary>A copy of the object with its components' fields and its children.</summary>
		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned in this stub, and a Component throws an
			// InvalidCastException, unlike Unity, which clones the component's whole GameObject
			// and returns the copied component.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			if (copy.activeInHierarchy) Player.Activate(copy);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Player.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value || destroyed) return;
			bool was = activeInHierarchy;
			active = value;
			if (Player.building) return;
			if (!was && activeInHierarchy) Player.Activate(this);
			else if (was && !activeInHierarchy) Player.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m && activeInHierarchy && !Player.building) Player.Wake(m);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			if (!includeInactive && !activeInHierarchy) return new T[0];
			return components.OfType<T>().Concat(transform.Cast<Transform>().SelectMany(t => t.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
		}

		/// <summary>
		/// Only a whole name matches in this stub, unlike Unity, which also accepts a path such as
		/// "parent/child".
		/// </summary>
		public static GameObject Find(string name) { return Player.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		/// <summary>Calls the method on every script of this object, by name and of any access.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
				received |= Player.Send(m, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, active = active };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.eulerAngles = transform.eulerAngles;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Skip(1))
				copy.components.Add(c.CopyTo(copy));
			foreach (Transform child in transform)
				child.gameObject.Copy(copy.transform);
			return copy;
		}

		internal void DestroyNow()
		{
			if (activeInHierarchy) Player.Deactivate(this);
			foreach (Transform child in transform) child.gameObject.DestroyNow();
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			transform.parent = null;
			Player.Forget(this);
		}
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component { return gameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, null, options); }

		/// <summary>Sends to this object and then to each of its parents.</summary>
		public void SendMessageUpwards(string methodName, object value = null)
		{
			for (Transform t = transform; t; t = t.parent)
				t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}

		internal virtual Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour m) m.awake = m.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>Enabling or disabling a woken script on an active object calls OnEnable or OnDisable.</summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour m && m.awake && gameObject.activeInHierarchy)
					Player.Send(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public void Invoke(string methodName, float time) { Player.Invoke(this, methodName, time); }
		public void CancelInvoke() { Player.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { Player.invokes.RemoveAll(i => i.owner == this && i.method.Name == methodName); }

		/// <summary>
		/// Nothing is returned in this stub, unlike Unity, which returns a Coroutine that another
		/// coroutine can yield on to wait for it to finish.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Player.StartCoroutine(this, routine); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Player.Run(this, Player.Method(GetType(), methodName, 0))); }

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>
	/// Parent and children; world position is the parent's position plus its lossy scale times the
	/// local position. Rotation is kept as angles and not composed.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition, eulerAngles;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parentTransform ? parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition) : localPosition; }
			set
			{
				if (!parentTransform) { localPosition = value; return; }
				Vector3 s = parentTransform.lossyScale, d = value - parentTransform.position;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		public Vector3 lossyScale { get { return parentTransform ? Vector3.Scale(parentTransform.lossyScale, localScale) : localScale; } }

		public void Rotate(Vector3 eulers) { eulerAngles += eulers; }

		/// <summary>Turns the position about the axis through point, and adds the angle about that axis.</summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			double r = angle * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
			Vector3 k = axis * (1f / (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z)), v = position - point;
			Vector3 cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
			float dot = k.x * v.x + k.y * v.y + k.z * v.z;
			position = point + v * (float)cos + cross * (float)sin + k * (float)(dot * (1 - cos));
			eulerAngles += k * angle;
		}

		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
		public int GetChildCount() { return children.Count; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
