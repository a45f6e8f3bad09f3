// Stand-in for UnityEngine.Input: pointer and keys fed by the host between frames (the player's
// `tap Input.SetPointer X Y true|false`, `tap Input.PressKey Escape`). SetPointer moves the
// pointer (screen pixels) at once and presses or releases it for the next frame; a second change before that frame waits
// for the frame after, so every press and release is seen by a frame (GetMouseButtonDown/Up on that frame,
// GetMouseButton while held). PressKey makes GetKeyDown true for the next frame only. Only button 0 exists.
// EngineHost.Frame calls NextFrame at the end of each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Input
	{
		static Vector3 pointer;
		static bool held, wasHeld, changed, lastSet;
		static readonly Queue<bool> pending = new Queue<bool>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool multiTouchEnabled { get; set; } = true;

		public static Vector3 mousePosition { get { return pointer; } }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }

		public static bool GetMouseButton(int button) { return button == 0 && held; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }

		public static void SetPointer(float x, float y, bool pressed)
		{
			pointer = new Vector3(x, y, 0f);
			if (pressed == lastSet)
				return;
			lastSet = pressed;
			if (changed)
				pending.Enqueue(pressed);
			else
			{
				held = pressed;
				changed = true;
			}
		}

		public static void PressKey(KeyCode key)
		{
			keysDown.Add(key);
		}

		internal static void NextFrame()
		{
			wasHeld = held;
			changed = pending.Count > 0;
			if (changed)
				held = pending.Dequeue();
			keysDown.Clear();
		}

		// Pointer released at (0, 0), nothing pending.
		internal static void Reset()
		{
			pointer = Vector3.zero;
			held = wasHeld = changed = lastSet = false;
			pending.Clear();
			keysDown.Clear();
		}
	}
}
