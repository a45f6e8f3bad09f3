// Stand-in for UnityEngine.Animator: no animation runs; it remembers bools and the current state name.
// With no controller to follow, Play(name) and SetTrigger(name) both make `name` the current state (the
// game names its triggers after the states they lead to); Rebind clears both.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public AnimatorUpdateMode updateMode;

		string state = "";
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void Play(string stateName)
		{
			state = stateName;
		}

		public void SetTrigger(string name)
		{
			state = name;
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			bool v;
			return bools.TryGetValue(name, out v) && v;
		}

		public void Rebind()
		{
			state = "";
			bools.Clear();
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(state);
		}
	}
}
