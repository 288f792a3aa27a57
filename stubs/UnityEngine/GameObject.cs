// Stand-in for the Unity engine: GameObject and Transform (positions compose by translation only).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool self = true;
		public Transform transform { get; }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.p is null || transform.p.gameObject.activeInHierarchy);

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			comps.Add(transform = new Transform { gameObject = this });
			Engine.all.Add(this);
		}

		public void SetActive(bool value)
		{
			if (self == value || dead) return;
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy) Engine.Prop(this, value);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var t in r.types) if (GetComponent(t) == null) AddComponent(t);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			comps.Add(c);
			if (c is MonoBehaviour m && activeInHierarchy) Engine.Wake(m);
			return c;
		}

		public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
			Engine.Tree(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.comps.OfType<T>()).ToArray();

		public T GetComponentInParent<T>()
		{
			// This loop looks at inactive parents too, unlike Unity, which by default returns only
			// components on active GameObjects.
			for (var t = transform; t is object; t = t.p)
			{
				var c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = 0)
		{
			bool r = false;
			foreach (var m in comps.OfType<MonoBehaviour>().ToArray()) r |= Engine.Send(m, methodName, value);
			if (!r && options == 0) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// A name containing '/' is matched here as one whole name, while Unity treats it as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Transform : Component
	{
		internal Transform p;
		internal List<Transform> ch = new List<Transform>();
		internal Vector3 lp, ls = Vector3.one, e;
		internal Transform() { }

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Vector3 position { get => p is null ? lp : p.position + lp; set => lp = p is null ? value : value - p.position; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Vector3 lossyScale => p is null ? ls : Vector3.Scale(p.lossyScale, ls);
		public Vector3 eulerAngles { get => e; set => e = new Vector3(N(value.x), N(value.y), N(value.z)); }
		public Transform parent { get => p; set => SetParent(value); }
		public int childCount => ch.Count;
		public Transform GetChild(int index) => ch[index];
		/// <summary>
		/// The angles are added axis by axis, which matches Unity's rotation only for turns about a
		/// single axis.
		/// </summary>
		public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
		static float N(float a) => (a % 360 + 360) % 360;
		static float D(float a, float b) => b == 0 ? a : a / b;

		public Transform Find(string n)
		{
			var t = this;
			foreach (var s in n.Split('/'))
				if ((t = t.ch.FirstOrDefault(c => c.name == s)) is null) break;
			return t;
		}

		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			var g = gameObject;
			bool was = g.activeInHierarchy;
			Vector3 wp = position, ws = lossyScale;
			p?.ch.Remove(this);
			p = parent;
			p?.ch.Add(this);
			if (worldPositionStays)
			{
				var s = p is null ? Vector3.one : p.lossyScale;
				ls = new Vector3(D(ws.x, s.x), D(ws.y, s.y), D(ws.z, s.z));
				position = wp;
			}
			if (was != g.activeInHierarchy) Engine.Prop(g, !was);
		}
	}
}
