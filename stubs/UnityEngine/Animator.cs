// Stand-in for UnityEngine.Animator: no animation runs; it remembers the current state name.
// With no controller to follow, Play(name) and SetTrigger(name) both make `name` the current state (the
// game names its triggers after the states they lead to); Rebind clears it. Bools are not kept (nothing reads them).

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public AnimatorUpdateMode updateMode;

		string state = "";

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
		}

		public void Rebind()
		{
			state = "";
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(state);
		}
	}
}
