/*
 * Runs a scene headless from a script read on standard input. Main builds the named scene, then
 * reads one command per line, strips '#' remarks, echoes the command and hands its words to Run.
 * Run steps the engine in fixed 0.02 ticks, sets the pointer or button, sends messages to named
 * objects, or prints objects. Every command except wait and show ends with one extra step. All,
 * Find and Path locate objects by name or path, and ShowObject, Line, V and N format them with
 * invariant culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

static class Program
{
    static readonly CultureInfo inv = CultureInfo.InvariantCulture;

    static int Main(string[] args)
    {
        // && binds tighter than ||, so this rejects both an empty argument list and any first word
        // other than gameplay or worldmap.
        if (args.Length == 0 || args[0] != "gameplay" && args[0] != "worldmap")
        {
            Console.WriteLine("usage: dotnet run --project example -- gameplay [map] [level] [weapon] [canvas] | worldmap");
            return 1;
        }
        Scenes.Build(args[0], args.Skip(1).ToArray());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Everything from the first '#' is dropped: "wait 1 # settle" runs as "wait 1".
            int hash = line.IndexOf('#');
            line = (hash < 0 ? line : line.Substring(0, hash)).Trim();
            if (line == "") continue;
            Console.WriteLine("> " + line);
            // A failing command prints the inner exception's message when there is one, which
            // unwraps errors raised through reflective calls, and the loop continues.
            try { Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        }
        return 0;
    }

    static void Run(string[] a)
    {
        switch (a[0])
        {
            case "wait":
                // The seconds become rounded 0.02 steps: "wait 1" gives 50 steps, "wait 0.1" gives
                // 5, and "wait 0.005" gives none.
                for (int n = (int)Math.Round(float.Parse(a[1], inv) / 0.02f); n > 0; n--) Engine.Step(0.02f);
                return;
            case "pointer": Engine.SetPointer(float.Parse(a[1], inv), float.Parse(a[2], inv)); break;
            case "press": Engine.SetButton(true); break;
            case "release": Engine.SetButton(false); break;
            case "send":
                // The last word may be an argument, so names ending before it are tried. For "send
                // Canvas SetValue 5", "Canvas SetValue" fails, "Canvas" matches, m is 2 and
                // SetValue receives 5.
                var go = Find(a, a.Length - 1, out int m);
                if (a.Length < m + 2) go.SendMessage(a[m]);
                else
                {
                    var s = string.Join(" ", a.Skip(m + 1));
                    // The argument is tried as int, then float, then plain text: "5" gives 5,
                    // "0.5" gives 0.5f, "a b" gives "a b".
                    go.SendMessage(a[m], int.TryParse(s, NumberStyles.Integer, inv, out var i) ? i
                        : float.TryParse(s, NumberStyles.Float, inv, out var f) ? f : (object)s);
                }
                break;
            case "show":
                // With a name, every word after show belongs to it; without one, each active
                // object is listed on its own line.
                if (a.Length > 1) ShowObject(Find(a, a.Length, out _));
                else foreach (var o in All().Where(o => o.activeInHierarchy)) Console.WriteLine(Line(o));
                return;
            default: throw new Exception("unknown command " + a[0]);
        }
        // pointer, press, release and send each advance one 0.02 step, so the next command sees
        // their effect.
        Engine.Step(0.02f);
    }

    static List<GameObject> All()
    {
        // Passing true includes inactive objects; each is climbed to its root, and Distinct keeps
        // one entry per root, so Walk lists every object once, parents before children.
        var roots = Object.FindObjectsOfType<Transform>(true).Select(t => { while (t.parent != null) t = t.parent; return t; }).ToList();
        var list = new List<GameObject>();
        void Walk(Transform t) { list.Add(t.gameObject); for (int i = 0; i < t.childCount; i++) Walk(t.GetChild(i)); }
        foreach (var r in roots.Distinct()) Walk(r);
        return list;
    }

    // The name may hold spaces: the longest run of words after the command that names an object, ending before `end`.
    static GameObject Find(string[] a, int end, out int next)
    {
        // Active objects sort first (false before true), and OrderBy is stable, so an active match
        // beats an inactive one with the same name.
        var all = All().OrderBy(o => !o.activeInHierarchy).ToList();
        // For "show Start Wave", "Start Wave" is tried before "Start"; next is left at the index
        // just after the matched name.
        for (next = end; next > 1; next--)
        {
            var name = string.Join(" ", a, 1, next - 1);
            // An object matches by its own name or by its full path, such as "Canvas/Money".
            var go = all.FirstOrDefault(o => o.name == name || Path(o) == name);
            if (go != null) return go;
        }
        // Only the first word after the command appears in the message.
        throw new Exception("no object " + (a.Length > 1 ? a[1] : ""));
    }

    /// <summary>
    /// Builds a root-first slash path by recursing up the parents.
    /// </summary>
    static string Path(GameObject o) => o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;

    static string Line(GameObject o)
    {
        var p = o.transform.position;
        var s = Path(o) + " (" + N(p.x) + ", " + N(p.y) + ")";
        // The first text found among UILabel, UI Text and TextMesh is shown; null means none of
        // them is present.
        var text = o.GetComponent<UILabel>()?.text ?? o.GetComponent<UnityEngine.UI.Text>()?.text ?? o.GetComponent<TextMesh>()?.text;
        if (text != null) s += " text=\"" + text + "\"";
        var sprite = o.GetComponent<UISprite>();
        if (sprite != null) s += " sprite=" + sprite.spriteName;
        var widget = o.GetComponent<UIWidget>();
        // alpha is printed only when it is below 1.
        if (widget != null && widget.alpha < 1) s += " alpha=" + N(widget.alpha);
        return s;
    }

    static void ShowObject(GameObject o)
    {
        // An empty or "Untagged" tag is left out.
        Console.WriteLine(Path(o) + (o.activeSelf ? "" : " (inactive)") + (string.IsNullOrEmpty(o.tag) || o.tag == "Untagged" ? "" : " tag=" + o.tag));
        const BindingFlags own = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        foreach (var c in o.GetComponents<Component>())
        {
            Console.WriteLine(c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : ""));
            // Walks the type chain up to, but not including, Component, Behaviour or
            // MonoBehaviour, so DeclaredOnly prints each class's own members once.
            for (var t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                // Engine types show only public fields plus public properties; game types show all
                // fields, private ones included, but no properties.
                var flags = IsEngine(t) ? own & ~BindingFlags.NonPublic : own;
                // Delegate-typed fields, such as events, are skipped.
                foreach (var f in t.GetFields(flags).Where(f => !typeof(Delegate).IsAssignableFrom(f.FieldType)))
                    Console.WriteLine("  " + f.Name.Replace("k__BackingField", "").Trim('<', '>') + " = " + V(f.GetValue(c)));
                if (IsEngine(t))
                    foreach (var p in t.GetProperties(flags).Where(p => p.GetIndexParameters().Length == 0))
                        Console.WriteLine("  " + p.Name + " = " + Get(() => V(p.GetValue(c))));
            }
        }
    }

    static bool IsEngine(Type t) => t.Namespace != null && t.Namespace.StartsWith("UnityEngine");

    static string Get(Func<string> f)
    {
        try { return f(); } catch (Exception e) { return "(" + (e.InnerException ?? e).GetType().Name + ")"; }
    }

    /// <summary>
    /// Up to three decimals with trailing zeros dropped: 1.5f gives "1.5", 2f gives "2", 0.12345f
    /// gives "0.123".
    /// </summary>
    static string N(float f) => f.ToString("0.###", inv);

    /// <summary>
    /// Formats any value for display. depth grows with each collection or object level, so objects
    /// nested deeper than one level print only their type name.
    /// </summary>
    static string V(object v, int depth = 0)
    {
        switch (v)
        {
            case null: return "null";
            // Unity's == makes a destroyed object equal null, so it prints "null"; live objects
            // print their name.
            case Object o: return o != null ? o.name : "null";
            case string s: return "\"" + s + "\"";
            case bool b: return b ? "true" : "false";
            case float f: return N(f);
            // The string case comes first, so text is not listed char by char; each element goes
            // one level deeper.
            case IEnumerable e: return "[" + string.Join(", ", e.Cast<object>().Select(x => V(x, depth + 1))) + "]";
        }
        var t = v.GetType();
        if (t.IsPrimitive || t.IsEnum) return Convert.ToString(v, inv);
        var fields = t.GetFields(BindingFlags.Instance | BindingFlags.Public);
        // A one-field engine struct prints just that field; other engine structs print as a tuple,
        // e.g. a Vector2 as (1, 2).
        if (IsEngine(t) && t.IsValueType && fields.Length == 1) return V(fields[0].GetValue(v), depth);
        if (IsEngine(t) && t.IsValueType) return "(" + string.Join(", ", fields.Select(f => V(f.GetValue(v), depth))) + ")";
        // Other engine objects, and game objects beyond depth 1, print only their type name.
        if (IsEngine(t) || depth > 1) return t.Name;
        // A type with no public instance fields falls back to ToString.
        if (fields.Length == 0) return v.ToString();
        return "{" + string.Join(", ", fields.Select(f => f.Name + "=" + V(f.GetValue(v), depth + 1))) + "}";
    }
}
