// Stand-in for the Unity engine: the frame step (the one non-Unity API), messages, cloning and 2D trigger overlap.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static event Action LateTick;
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<Coroutine> cos = new List<Coroutine>();
		static readonly List<Object> doomed = new List<Object>();
		static HashSet<(Collider2D, Collider2D)> pairs = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal class Timer
		{
			public float due;
			public Object owner;
			public Action act;
		}

		public static void SetPointer(float x, float y) => Input.mousePosition = new Vector3(x, y);

		public static void SetButton(bool down)
		{
			if (Input.held && !down) Input.up = true;
			Input.held = down;
		}

		public static void Step(float seconds)
		{
			// Each call is one frame, and FixedUpdate runs exactly once per Step, while Unity runs
			// it on its fixed timestep zero or more times per frame.
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var t in timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList())
			{
				timers.Remove(t);
				if (t.owner is null || !t.owner.dead) t.act();
			}
			// Coroutines resume here before FixedUpdate and Update, while Unity resumes yield null
			// and WaitForSeconds after Update.
			foreach (var c in cos.ToArray())
			{
				if (c.owner.dead) c.done = true;
				if (!c.done && (c.wait?.done ?? Time.time >= c.due)) Run(c);
			}
			cos.RemoveAll(c => c.done);
			Each("FixedUpdate", m => m.on && m.started);
			Physics();
			for (bool any = true; any;)
			{
				any = false;
				foreach (var m in Behaviours())
					if (m.on && !m.started) { m.started = any = true; Send(m, "Start"); }
			}
			Each("Update", m => m.on && m.started);
			// Behaviours get no LateUpdate message here; only the LateTick event runs at this
			// point, unlike Unity.
			LateTick?.Invoke();
			var cam = Camera.main;
			foreach (var r in all.ToArray().SelectMany(g => g.comps.OfType<Renderer>()).ToList())
			{
				// Visibility is judged only against Camera.main's view box, while Unity counts any
				// camera, including the editor's Scene view.
				bool v = cam && r.en && !r.dead && r.gameObject.activeInHierarchy && cam.View.Intersects(r.bounds);
				if (v != r.isVisible) { r.isVisible = v; Tell(r, v ? "OnBecameVisible" : "OnBecameInvisible", null); }
			}
			while (doomed.Count > 0)
			{
				var d = doomed.ToArray();
				doomed.Clear();
				foreach (var o in d) Kill(o);
			}
			Input.up = false;
		}

		static List<MonoBehaviour> Behaviours() => all.ToArray().SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();

		static void Each(string message, Func<MonoBehaviour, bool> ok)
		{
			foreach (var m in Behaviours()) if (ok(m)) Send(m, message);
		}

		static void Physics()
		{
			var cs = all.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Collider2D>()).Where(c => c.en).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					Collider2D a = cs[i], b = cs[j];
					// Trigger messages here need no Rigidbody2D, while Unity requires one on
					// either collider. Two non-trigger colliders send nothing here, where Unity
					// would send collision messages.
					if ((a.isTrigger || b.isTrigger) && !Under(a.transform, b.transform) && !Under(b.transform, a.transform) && a.Hits(b))
						now.Add(a.id < b.id ? (a, b) : (b, a));
				}
			var old = pairs;
			pairs = now;
			foreach (var p in old) if (!now.Contains(p)) Trigger(p, "Exit");
			foreach (var p in now) Trigger(p, old.Contains(p) ? "Stay" : "Enter");
		}

		static bool Under(Transform t, Transform p)
		{
			for (; t is object; t = t.p) if (t == p) return true;
			return false;
		}

		static void Trigger((Collider2D a, Collider2D b) p, string kind)
		{
			Tell(p.a, "OnTrigger" + kind + "2D", p.b);
			Tell(p.b, "OnTrigger" + kind + "2D", p.a);
		}

		static void Tell(Component c, string message, object arg)
		{
			if (!c.dead) foreach (var m in c.gameObject.comps.OfType<MonoBehaviour>().ToArray()) Send(m, message, arg);
		}

		internal static bool Send(object o, string name, object arg = null)
		{
			var t = o.GetType();
			if (!methods.TryGetValue((t, name), out var m))
			{
				for (var b = t; m == null && b != typeof(MonoBehaviour) && b != typeof(ScriptableObject) && b != null; b = b.BaseType)
					m = b.GetMethods(Any).FirstOrDefault(x => x.Name == name && x.GetParameters().Length < 2);
				methods[(t, name)] = m;
			}
			if (m == null) return false;
			var ps = m.GetParameters();
			try
			{
				var a = ps.Length == 0 ? null : new[] { arg is IConvertible && !ps[0].ParameterType.IsInstanceOfType(arg) ? Convert.ChangeType(arg, ps[0].ParameterType) : arg };
				if (m.Invoke(o, BindingFlags.DoNotWrapExceptions, null, a, null) is IEnumerator e && o is MonoBehaviour mb) mb.StartCoroutine(e);
			}
			catch (Exception x) { Debug.LogError(x); }
			return true;
		}

		internal static void Run(Coroutine c)
		{
			try
			{
				if (!c.e.MoveNext()) { c.done = true; return; }
			}
			catch (Exception x) { Debug.LogError(x); c.done = true; return; }
			var y = c.e.Current;
			c.wait = y as Coroutine ?? (y is IEnumerator e ? c.owner.StartCoroutine(e) : null);
			c.due = y is WaitForSeconds w ? Time.time + w.s : float.MinValue;
		}

		internal static void Stop(MonoBehaviour m) => cos.ForEach(c => c.done |= (object)c.owner == m);

		internal static void Wake(MonoBehaviour m)
		{
			if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
			Sync(m);
		}

		internal static void Sync(MonoBehaviour m, bool off = false)
		{
			bool w = !off && m.en && m.awoken && !m.dead && m.gameObject.activeInHierarchy;
			if (w != m.on) { m.on = w; Send(m, w ? "OnEnable" : "OnDisable"); }
		}

		internal static void Prop(GameObject g, bool on)
		{
			foreach (var m in g.comps.OfType<MonoBehaviour>().ToArray())
				if (g.activeInHierarchy == on) { if (on) Wake(m); else { Sync(m); Stop(m); } }
			foreach (var t in g.transform.ch.ToArray()) if (t.gameObject.self) Prop(t.gameObject, on);
		}

		internal static IEnumerable<GameObject> Tree(GameObject g) => g.transform.ch.ToArray().SelectMany(t => Tree(t.gameObject)).Prepend(g);

		internal static void Destroy(Object o, float t)
		{
			if (t > 0) timers.Add(new Timer { due = Time.time + t, act = () => doomed.Add(o) });
			else if (o is object) doomed.Add(o);
		}

		internal static void Kill(Object o)
		{
			if (o is null || o.dead) return;
			if (o is GameObject g)
			{
				foreach (var t in g.transform.ch.ToArray()) Kill(t.gameObject);
				foreach (var c in g.comps.ToArray()) Drop(c);
				g.transform.p?.ch.Remove(g.transform);
				all.Remove(g);
			}
			else if (o is Component c)
			{
				Drop(c);
				c.gameObject.comps.Remove(c);
			}
			o.dead = true;
		}

		static void Drop(Component c)
		{
			if (c is MonoBehaviour m)
			{
				Sync(m, true);
				Stop(m);
			}
			c.dead = true;
		}

		internal static T Clone<T>(T o, Transform parent) where T : Object
		{
			var src = o as GameObject ?? (o as Component).gameObject;
			var map = new Dictionary<object, object>();
			var root = Copy(src, map);
			root.name = src.name + "(Clone)";
			root.self = false;
			var rt = root.transform;
			if (parent is null) rt.lp = src.transform.position;
			else rt.SetParent(parent, false);
			foreach (var p in map) if (p.Key is Component c && !(c is Transform)) CopyFields(c, p.Value, map);
			root.SetActive(src.self);
			return (T)map[o];
		}

		static GameObject Copy(GameObject s, Dictionary<object, object> map)
		{
			var d = new GameObject(s.name) { tag = s.tag, self = s.self };
			Transform st = s.transform, dt = d.transform;
			dt.lp = st.lp; dt.ls = st.ls; dt.e = st.e;
			map[s] = d;
			map[st] = dt;
			foreach (var c in s.comps)
				if (!(c is Transform))
				{
					var k = (Component)Activator.CreateInstance(c.GetType(), true);
					k.gameObject = d;
					if (k is Behaviour b) b.en = ((Behaviour)c).en;
					d.comps.Add(k);
					map[c] = k;
				}
			foreach (var t in st.ch)
			{
				var k = Copy(t.gameObject, map).transform;
				k.p = dt;
				dt.ch.Add(k);
			}
			return d;
		}

		static void CopyFields(object s, object d, Dictionary<object, object> map)
		{
			var t = s.GetType();
			if (!fields.TryGetValue(t, out var fs))
			{
				var l = new List<FieldInfo>();
				for (var b = t; b != null && b != typeof(Object); b = b.BaseType)
					l.AddRange(b.GetFields(Any).Where(f => !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Ser(f.FieldType)));
				fields[t] = fs = l.ToArray();
			}
			foreach (var f in fs) f.SetValue(d, Conv(f.GetValue(s), map));
		}

		static bool Ser(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
			|| t.IsArray && Ser(t.GetElementType())
			|| t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Ser(t.GetGenericArguments()[0])
			|| t.IsClass && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t);

		static object Conv(object v, Dictionary<object, object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var r) ? r : o;
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			if (v is Array a)
			{
				var n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Conv(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList l)
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var x in l) n.Add(Conv(x, map));
				return n;
			}
			var d = v.GetType().IsValueType ? v : Activator.CreateInstance(v.GetType(), true);
			CopyFields(v, d, map);
			return d;
		}
	}
}
