// Plain stand-in for the PSM runtime (Sce.PlayStation.Core), not the real SDK.
using System.Collections.Generic;

namespace Sce.PlayStation.Core.Input
{
	public enum TouchStatus { None, Down, Up, Move, Canceled }

	public struct TouchData
	{
		public int ID;
		public TouchStatus Status;
		public float X;	// -0.5 (left) .. 0.5 (right)
		public float Y;	// -0.5 (top) .. 0.5 (bottom)
	}

	// Touches come from the script named by PSM_TOUCH_SCRIPT (see PsmHost), for the current frame.
	public static class Touch
	{
		public static List<TouchData> GetData(int deviceIndex)
		{
			var result = new List<TouchData>();
			List<Vector2> now = PsmHost.TouchesAt(PsmHost.Frame);
			List<Vector2> before = PsmHost.Frame > 0 ? PsmHost.TouchesAt(PsmHost.Frame - 1) : new List<Vector2>();
			for (int i = 0; i < now.Count; i++)
				result.Add(Make(i, i < before.Count ? TouchStatus.Move : TouchStatus.Down, now[i]));
			for (int i = now.Count; i < before.Count; i++)
				result.Add(Make(i, TouchStatus.Up, before[i]));
			return result;
		}

		private static TouchData Make(int id, TouchStatus status, Vector2 pixel)
		{
			TouchData t;
			t.ID = id;
			t.Status = status;
			// Pixel centre, so that the game's (X + 0.5f) * 960 truncates back to the same pixel.
			t.X = (float)((pixel.X + 0.5) / 960.0 - 0.5);
			t.Y = (float)((pixel.Y + 0.5) / 544.0 - 0.5);
			return t;
		}
	}

	// Only the button the game reads (L = 256; the game's debug check for 512 never fires here).
	[System.Flags]
	public enum GamePadButtons
	{
		L = 1 << 8,
	}

	public struct GamePadData
	{
		// Buttons pressed this frame (held now, not held the frame before).
		public GamePadButtons ButtonsDown;
	}

	public static class GamePad
	{
		public static GamePadData GetData(int deviceIndex)
		{
			GamePadData d;
			int f = PsmHost.Frame;
			bool pressed = PsmHost.LHeldAt(f) && !(f > 0 && PsmHost.LHeldAt(f - 1));
			d.ButtonsDown = pressed ? GamePadButtons.L : (GamePadButtons)0;
			return d;
		}
	}
}
