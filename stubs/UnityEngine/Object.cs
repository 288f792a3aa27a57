// Stand-in for the Unity engine: Object, ScriptableObject, Component, Behaviour, MonoBehaviour and coroutines.
using System;
using System.Collections;
using System.Linq;
#pragma warning disable 660, 661

namespace UnityEngine
{
	public class Object
	{
		static int ids;
		internal readonly int id = ++ids;
		internal bool dead;
		string n = "";
		public virtual string name { get => n; set => n = value; }
		public static bool operator ==(Object a, Object b) => a is null || a.dead ? b is null || b.dead : (object)a == b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null || o.dead);
		public override string ToString() => dead ? "null" : name + " (" + GetType().FullName + ")";
		public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => Engine.Clone(original, parent);
		public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);
		public static void DestroyImmediate(Object obj) => Engine.Kill(obj);
		public static T FindObjectOfType<T>(bool includeInactive = false) where T : Object => FindObjectsOfType<T>(includeInactive).FirstOrDefault();
		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object =>
			Engine.all.Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.comps.Prepend<Object>(g)).OfType<T>().ToArray();
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			var s = (T)Activator.CreateInstance(typeof(T), true);
			Engine.Send(s, "Awake");
			Engine.Send(s, "OnEnable");
			return s;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		/// <summary>
		/// The tag is read-only on a component here, while Unity's Component.tag can also be set.
		/// </summary>
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = 0) => gameObject.SendMessage(methodName, value, options);
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, null, options);
	}

	public class Behaviour : Component
	{
		internal bool en = true;
		public bool enabled { get => en; set { if (en != value) { en = value; if (this is MonoBehaviour m) Engine.Sync(m); } } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, on, started;
		public void Invoke(string methodName, float time) =>
			Engine.timers.Add(new Engine.Timer { due = Time.time + time, owner = this, act = () => Engine.Send(this, methodName) });
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { e = routine, owner = this };
			Engine.cos.Add(c);
			Engine.Run(c);
			return c;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float s;
		public WaitForSeconds(float seconds) => s = seconds;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator e;
		internal MonoBehaviour owner;
		internal Coroutine wait;
		internal float due;
		internal bool done;
	}
}
