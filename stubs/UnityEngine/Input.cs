// Stand-in for the Unity engine: UnityEngine.Input. Nothing is read from a device: the start and the tests
// feed a touch (Input.SimulateTouch) or a key (Input.SimulateKeyDown) for the next frame. A touch is a finger
// (and mouse button 0) going down on that frame and up on the frame after; a drag (Input.SimulateDrag) is a finger
// going down, moving over the next frames and going up where it ends. Axes are 0.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Input
	{
		static bool s_HasPendingTouch;
		static Vector2 s_PendingTouch;
		static readonly List<KeyCode> s_PendingKeys = new List<KeyCode>();

		static readonly List<KeyCode> s_KeysDown = new List<KeyCode>();
		static Touch[] s_Touches = new Touch[0];
		static Vector3 s_MousePosition;
		static bool s_MouseHeld, s_MouseDown, s_MouseUp;
		static bool s_TouchBeganLastFrame;
		static Vector2 s_LastTouch;
		static readonly Queue<Vector2> s_DragPath = new Queue<Vector2>();
		static bool s_Dragging;

		// ---- feeding (stand-in host API) ----

		/// <summary>A tap at that screen position: on the next frame the finger and mouse button 0 go down
		/// (TouchPhase.Began, GetMouseButtonDown(0)); on the frame after they go up (Ended, GetMouseButtonUp(0)).</summary>
		public static void SimulateTouch(Vector2 screenPosition)
		{
			s_HasPendingTouch = true;
			s_PendingTouch = screenPosition;
		}

		/// <summary>A drag over the next frames + 1 frames: the finger and mouse button 0 go down at from (Began), move
		/// in equal steps (Moved) and go up at to (Ended).</summary>
		public static void SimulateDrag(Vector2 from, Vector2 to, int frames)
		{
			for (int i = 0; i <= frames; i++)
				s_DragPath.Enqueue(Vector2.Lerp(from, to, i / (float)frames));
		}

		/// <summary>The key is pressed on the next frame only (GetKeyDown and GetKey true then).</summary>
		public static void SimulateKeyDown(KeyCode key)
		{
			s_PendingKeys.Add(key);
		}

		internal static void BeginFrame()
		{
			s_MouseDown = false;
			s_MouseUp = false;
			s_Touches = new Touch[0];
			if (s_TouchBeganLastFrame)
			{
				s_TouchBeganLastFrame = false;
				s_MouseHeld = false;
				s_MouseUp = true;
				s_Touches = new[] { new Touch { fingerId = 0, position = s_LastTouch, phase = TouchPhase.Ended } };
			}
			if (s_DragPath.Count > 0)
			{
				Vector2 at = s_DragPath.Dequeue();
				TouchPhase phase = !s_Dragging ? TouchPhase.Began : s_DragPath.Count == 0 ? TouchPhase.Ended : TouchPhase.Moved;
				s_Dragging = s_DragPath.Count > 0;
				s_MousePosition = new Vector3(at.x, at.y, 0f);
				s_MouseHeld = phase != TouchPhase.Ended;
				s_MouseDown = phase == TouchPhase.Began;
				s_MouseUp = phase == TouchPhase.Ended;
				s_Touches = new[] { new Touch { fingerId = 0, position = at, phase = phase } };
			}
			if (s_HasPendingTouch)
			{
				s_HasPendingTouch = false;
				s_LastTouch = s_PendingTouch;
				s_MousePosition = new Vector3(s_PendingTouch.x, s_PendingTouch.y, 0f);
				s_MouseHeld = true;
				s_MouseDown = true;
				s_MouseUp = false;
				s_TouchBeganLastFrame = true;
				s_Touches = new[] { new Touch { fingerId = 0, position = s_PendingTouch, phase = TouchPhase.Began } };
			}
			s_KeysDown.Clear();
			s_KeysDown.AddRange(s_PendingKeys);
			s_PendingKeys.Clear();
		}

		// ---- Unity API ----

		public static int touchCount { get { return s_Touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return s_Touches[index];
		}

		public static Vector3 mousePosition { get { return s_MousePosition; } }

		public static bool GetMouseButton(int button)
		{
			return button == 0 && s_MouseHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && s_MouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && s_MouseUp;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return s_KeysDown.Contains(key);
		}

		public static float GetAxis(string axisName)
		{
			return 0f;
		}
	}
}
