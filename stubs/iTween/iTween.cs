// Stands in for the iTween tweening library. Nothing is animated: each call applies its end value
// at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		target.transform.position = position;
	}

	// Reads "position" or "x"/"y"/"z", in local space when "islocal" is true.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		bool isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		Vector3 position = isLocal ? target.transform.localPosition : target.transform.position;
		if (args.ContainsKey("position"))
		{
			position = (Vector3)args["position"];
		}
		if (args.ContainsKey("x"))
		{
			position.x = Convert.ToSingle(args["x"]);
		}
		if (args.ContainsKey("y"))
		{
			position.y = Convert.ToSingle(args["y"]);
		}
		if (args.ContainsKey("z"))
		{
			position.z = Convert.ToSingle(args["z"]);
		}
		if (isLocal)
		{
			target.transform.localPosition = position;
		}
		else
		{
			target.transform.position = position;
		}
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		target.transform.localScale = scale;
	}

	// A tween from the given scale ends at the current one, so there is nothing to apply.
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
	}
}
