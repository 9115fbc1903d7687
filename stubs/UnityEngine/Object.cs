// Stand-in for the Unity engine (not Unity): Object, GameObject, Component, Transform and the behaviours,
// only the members that the game's scripts call, doing the plain work the scripts expect of them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Models Unity's objects, components, transforms and behaviours as plain fields and lists kept
	/// by Engine.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		public virtual string name { get; set; } = "";
		internal bool destroyed;

		public static Object Instantiate(Object original) => Engine.Clone((GameObject)original);
		/// <summary>
		/// Destruction here happens at once, unlike Unity, which waits until the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) => Engine.Destroy(obj);

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf_ = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.owner = this;
			components.Add(transform);
			Engine.Add(this);
		}

		public static GameObject Find(string name) => Engine.Find(name);

		public bool activeSelf => activeSelf_;
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public bool activeInHierarchy => activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf_ = value;

		/// <summary>
		/// A missing component is added and returned here, unlike Unity, which gives null.
		/// </summary>
		public T GetComponent<T>() where T : Component => (T)(components.FirstOrDefault(c => c is T) ?? Engine.AddComponent(this, typeof(T)));
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() where T : Component =>
			GetComponentsInChildren<T>().FirstOrDefault() ?? (T)Engine.AddComponent(this, typeof(T));
		public T[] GetComponentsInChildren<T>() =>
			components.OfType<T>().Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		public Component AddComponent(Type type) => Engine.AddComponent(this, type);
		/// <summary>
		/// A message that no behaviour receives is silently dropped here, unlike Unity, which logs
		/// an error by default.
		/// </summary>
		public void SendMessage(string method, object value = null) => Engine.SendMessage(this, method, value);
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject => owner;
		public override string name { get => owner.name; set => owner.name = value; }
		public Transform transform => owner.transform;
		public string tag { get => owner.tag; set => owner.tag = value; }
		public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
		public T[] GetComponents<T>() => owner.GetComponents<T>();
		public T GetComponentInChildren<T>() where T : Component => owner.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
		public void SendMessage(string method, object value = null) => owner.SendMessage(method, value);
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parent_;
		public Vector3 position, localPosition, localScale = new Vector3(1, 1, 1);
		public Transform parent { get => parent_; set => SetParent(value); }
		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];
		/// <summary>
		/// Positions are left as they are here, unlike Unity, whose SetParent keeps the world
		/// position by default.
		/// </summary>
		public void SetParent(Transform p)
		{
			parent_?.children.Remove(this);
			parent_ = p;
			p?.children.Add(this);
		}
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal float wakeAt;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string method, float time) => Engine.Schedule(this, method, time, -1);
		public void InvokeRepeating(string method, float time, float repeatRate) => Engine.Schedule(this, method, time, repeatRate);
		public void CancelInvoke(string method) => Engine.timers.RemoveAll(t => t.target == this && t.method == method);
		public void CancelInvoke() => Engine.timers.RemoveAll(t => t.target == this);
		public bool IsInvoking(string method) => Engine.timers.Any(t => t.target == this && t.method == method);
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public Coroutine StartCoroutine(string method, object value) => Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, method, value));
	}
}
