// The host: loads a scene as the engine would and feeds it the commands a player types, one a line.
// Debug.Log lines and the answers go to standard output.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Each entry's first word is a command name. Execute picks the entry whose text starts with
	/// the typed first word plus a space, and prints that whole entry when the command fails.
	/// </summary>
	static readonly string[] Usage = { "scene <Name>", "frames <N>", "click <Object> <Component>.<Method> [arg]", "touch <Object> <x> <y>",
		"release <Object>", "move <Object> <x> <y> <z>", "show <Object> [<Component>.<member>]", "prefs <key>" };

	static void Main (string[] args) {
		if (args.Length == 0) {
			Console.WriteLine ("Usage: dotnet run --project example -- <Menu|SharkSelection|GamePlay|Swim3D> [Android]");
			return;
		}
		// The platform is set before Load, so scene scripts already see Android in their Awake and
		// Start.
		if (args.Length > 1 && args [1] == "Android")
			Application.platform = RuntimePlatform.Android;
		Load (args [0]);
		// Lines are read until standard input ends, when ReadLine returns null.
		for (string line; (line = Console.ReadLine ()) != null;)
			Execute (line);
	}

	// One typed line, as a player types it.
	public static void Execute (string line) {
		// A null separator array splits on any whitespace, and RemoveEmptyEntries drops repeated
		// spaces. A blank line gives no words, and Execute then does nothing.
		string[] w = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string usage = w.Length > 0 ? Usage.FirstOrDefault (u => u.StartsWith (w [0] + " ")) : null;
		try {
			if (usage == null && w.Length > 0)
				Console.WriteLine ("Unknown command " + w [0] + "; the commands are " + string.Join (", ", Usage.Select (u => u.Split (' ') [0])) + ".");
			else if (usage != null)
				Run (w);
		} catch (TargetInvocationException e) {
			Console.WriteLine ("Error: " + e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
		} catch (Exception) {
			Console.WriteLine ("Usage: " + usage);
		}
	}

	// Loads the scene and runs one frame, so Start runs.
	static void Load (string name) {
		Scenes.Load (name);
		// An unknown name leaves SceneName unchanged, so no frame is stepped for a scene that
		// never loaded.
		if (Host.SceneName == name)
			Host.Step ();
	}

	static void Run (string[] w) {
		if (w [0] == "scene")
			Load (w [1]);
		else if (w [0] == "frames")
			Host.Step (int.Parse (w [1]));
		else if (w [0] == "prefs")
			Prefs (w [1]);
		else if (Host.Find (w [1]) is GameObject g) {
			// This is null when no third word was typed. "click Shark_1" then throws on member[0]
			// and prints the usage.
			string[] member = w.Length > 2 ? w [2].Split ('.') : null;
			if (w [0] == "click" && Part (g, member [0]) is Component c)
				Click (c, member [1], w.Length > 3 ? string.Join (" ", w.Skip (3)) : null);
			else if (w [0] == "touch") {
				Vector2 at = new Vector2 (Number (w [2]), Number (w [3]));
				// A touch presses and then drags at the same point. A release always happens at
				// the zero point.
				Host.PointerDown (g, at);
				Host.Drag (g, at);
			} else if (w [0] == "release")
				Host.PointerUp (g, Vector2.zero);
			else if (w [0] == "move")
				g.transform.position = new Vector3 (Number (w [2]), Number (w [3]), Number (w [4]));
			else if (w [0] == "show" && member == null)
				Console.WriteLine (g.name + ": " + (g.activeInHierarchy ? "active" : "inactive") + ", position " + Format (g.transform.position));
			else if (w [0] == "show" && Part (g, member [0]) is Component shown)
				Show (shown, member [1], w [1] + " " + w [2]);
		} else
			Console.WriteLine ("There is no object " + w [1] + " in " + Host.SceneName + ".");
	}

	static float Number (string s) => float.Parse (s, CultureInfo.InvariantCulture);

	static Component Part (GameObject g, string type) {
		// The component's class name must match exactly, with no namespace. When several
		// components match, the first in GetComponents order wins.
		Component c = g.GetComponents<Component> ().FirstOrDefault (x => x.GetType ().Name == type);
		if (c == null)
			Console.WriteLine (g.name + " has no component " + type + ".");
		return c;
	}

	// The public method of that name taking the argument (converted to its parameter's type) or none.
	static void Click (Component c, string method, string arg) {
		// Overloads with the right parameter count are tried in turn. Convert returns null when
		// the text does not fit a parameter's type, so the next overload gets its chance.
		foreach (MethodInfo m in c.GetType ().GetMethods ().Where (m => m.Name == method && m.GetParameters ().Length == (arg == null ? 0 : 1))) {
			object[] args = arg == null ? null : new[] { Convert (arg, m.GetParameters () [0].ParameterType) };
			if (arg == null || args [0] != null) {
				m.Invoke (c, args);
				return;
			}
		}
		Console.WriteLine (c.GetType ().Name + " has no public method " + method + (arg == null ? " without an argument." : " taking " + arg + "."));
	}

	static object Convert (string s, Type type) {
		try {
			// Enum parameters take a member name through Enum.Parse. Other types use ChangeType
			// with the invariant culture, so "1.5" means one and a half on any machine.
			return type.IsEnum ? Enum.Parse (type, s) : System.Convert.ChangeType (s, type, CultureInfo.InvariantCulture);
		} catch (Exception) {
			return null;
		}
	}

	// A field or property, public or not, of the component's class or a base class.
	static void Show (Component c, string name, string label) {
		const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
		// DeclaredOnly plus this walk up BaseType reaches private members of base classes, which a
		// lookup on the derived type alone would miss. At each level a field is found before a
		// property.
		for (Type t = c.GetType (); t != null; t = t.BaseType) {
			MemberInfo m = (MemberInfo)t.GetField (name, any) ?? t.GetProperty (name, any);
			if (m != null) {
				Console.WriteLine (label + " = " + Format (m is FieldInfo f ? f.GetValue (c) : ((PropertyInfo)m).GetValue (c)));
				return;
			}
		}
		Console.WriteLine (c.GetType ().Name + " has no field or property " + name + ".");
	}

	static string Format (object v) {
		// Strings are caught before the IEnumerable test, which would otherwise print them as a
		// list of characters.
		if (v == null || v is UnityEngine.Object || v is string)
			return v == null ? "null" : v.ToString ();
		if (v is Vector3 p)
			return string.Format (CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", p.x + 0f, p.y + 0f, p.z + 0f);
		if (v is IEnumerable items)
			return "[" + string.Join (", ", items.Cast<object> ().Select (Format)) + "]";
		return System.Convert.ToString (v, CultureInfo.InvariantCulture);
	}

	// The saved value, whichever of string, int or float it is.
	static void Prefs (string key) {
		if (!PlayerPrefs.HasKey (key))
			Console.WriteLine ("No value is saved under " + key + ".");
		else if (PlayerPrefs.GetString (key, null) is string text)
			Console.WriteLine (key + " = \"" + text + "\"");
		else if (PlayerPrefs.GetInt (key, 1) == PlayerPrefs.GetInt (key, 2))
			Console.WriteLine (key + " = " + PlayerPrefs.GetInt (key));
		else
			Console.WriteLine (key + " = " + PlayerPrefs.GetFloat (key).ToString (CultureInfo.InvariantCulture));
	}
}
