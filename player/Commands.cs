// The player's commands, one a line: `tap Type.Method [args]` calls a public method of the scene's
// component (or a static one), as a button or an animation event wired in a scene would;
// `wait SECONDS` runs frames; `show Type.member` prints a value (`Type.member[i].field` an item of a
// list, or its field); `pause true|false` sends the app to the background or back
// (OnApplicationPause); lines starting with # are skipped.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	public const float step = 0.02f;

	public static void Execute (string line)
	{
		line = line.Trim ();
		if (line.Length == 0 || line.StartsWith ("#"))
			return;
		string[] words = line.Split (new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		switch (words[0]) {
		case "tap":
			Tap (words[1], words.Skip (2).ToArray ());
			break;
		case "wait":
			EngineHost.Run (float.Parse (words[1], CultureInfo.InvariantCulture), step);
			break;
		case "show":
			Console.WriteLine (words[1] + " = " + Show (words[1]));
			break;
		case "pause":
			EngineHost.ApplicationPause (bool.Parse (words[1]));
			break;
		default:
			Console.WriteLine ("unknown command: " + words[0]);
			break;
		}
	}

	public static void Tap (string target, params string[] args)
	{
		int dot = target.LastIndexOf ('.');
		Type type = FindType (target.Substring (0, dot));
		string name = target.Substring (dot + 1);
		MethodInfo method = type.GetMethods (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
			.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == args.Length);
		if (method == null)
			throw new ArgumentException ("no public method " + target + " taking " + args.Length + " arguments");
		object owner = method.IsStatic ? null : Find (type);
		object[] values = method.GetParameters ().Select ((p, i) => Convert (args[i], p.ParameterType)).ToArray ();
		object result;
		try {
			result = method.Invoke (owner, values);
		} catch (TargetInvocationException e) {
			EngineHost.exceptions.Add (e.InnerException);
			Console.Error.WriteLine (e.InnerException);
			return;
		}
		// A method that is a coroutine runs as one, on the component it belongs to.
		if (result is IEnumerator routine && owner is MonoBehaviour behaviour)
			behaviour.StartCoroutine (routine);
	}

	public static string Show (string target)
	{
		// Type.member[i].field…: an item of a list and its fields.
		string[] path = target.Split ('[');
		target = path[0];
		int dot = target.LastIndexOf ('.');
		Type type = FindType (target.Substring (0, dot));
		string name = target.Substring (dot + 1);
		const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		MemberInfo member = (MemberInfo)type.GetField (name, flags) ?? type.GetProperty (name, flags);
		if (member == null)
			throw new ArgumentException ("no member " + target);
		bool isStatic = member is FieldInfo f ? f.IsStatic : ((PropertyInfo)member).GetGetMethod (true).IsStatic;
		object owner = isStatic ? null : Find (type);
		object value = member is FieldInfo field ? field.GetValue (owner) : ((PropertyInfo)member).GetValue (owner);
		foreach (string step in path.Skip (1)) {
			string[] parts = step.Split (']');
			value = ((IList)value)[int.Parse (parts[0])];
			foreach (string fieldName in parts[1].Split ('.', StringSplitOptions.RemoveEmptyEntries))
				value = value.GetType ().GetField (fieldName, flags).GetValue (value);
		}
		return Text (value);
	}

	static string Text (object value)
	{
		if (value is Text text)
			return text ? text.text : "null";
		if (value is UnityEngine.Object obj)
			return obj ? obj.name + (obj is GameObject go ? (go.activeSelf ? " (active)" : " (inactive)") : "") : "null";
		if (value is string s)
			return s;
		if (value is IEnumerable list)
			return "[" + string.Join (", ", list.Cast<object> ().Select (Text)) + "]";
		return value == null ? "null" : System.Convert.ToString (value, CultureInfo.InvariantCulture);
	}

	// The scene's component of that type: an active one first, else any.
	public static Component Find (Type type)
	{
		Component[] all = EngineHost.components.Where (c => type.IsInstanceOfType (c) && c).ToArray ();
		Component found = all.FirstOrDefault (c => c.gameObject.activeInHierarchy) ?? all.FirstOrDefault ();
		if (found == null)
			throw new ArgumentException ("no " + type.Name + " in the scene");
		return found;
	}

	public static Type FindType (string name)
	{
		Type type = typeof (MenuSystem).Assembly.GetType (name.Replace ('.', '+'))
			?? typeof (GameObject).Assembly.GetType ("UnityEngine." + name);
		if (type == null)
			throw new ArgumentException ("no type " + name);
		return type;
	}

	static object Convert (string text, Type type)
	{
		if (type.IsEnum)
			return Enum.Parse (type, text);
		if (type == typeof (string))
			return text;
		if (typeof (UnityEngine.Object).IsAssignableFrom (type))
			return EngineHost.objects.FirstOrDefault (o => o && o.name == text);
		return System.Convert.ChangeType (text, type, CultureInfo.InvariantCulture);
	}
}
