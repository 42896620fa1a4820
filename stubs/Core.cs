// Plain stand-in for the PSM runtime (Sce.PlayStation.Core), not the real SDK.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Sce.PlayStation.Core
{
	public struct Vector2
	{
		public float X;
		public float Y;

		public Vector2(float x, float y)
		{
			X = x;
			Y = y;
		}
	}

	// 4x4 matrix stored by columns: the constructor takes column X, then Y, Z, W (4 floats each).
	public struct Matrix4
	{
		public float M11, M12, M13, M14;
		public float M21, M22, M23, M24;
		public float M31, M32, M33, M34;
		public float M41, M42, M43, M44;

		public Matrix4(float m11, float m12, float m13, float m14,
		               float m21, float m22, float m23, float m24,
		               float m31, float m32, float m33, float m34,
		               float m41, float m42, float m43, float m44)
		{
			M11 = m11; M12 = m12; M13 = m13; M14 = m14;
			M21 = m21; M22 = m22; M23 = m23; M24 = m24;
			M31 = m31; M32 = m32; M33 = m33; M34 = m34;
			M41 = m41; M42 = m42; M43 = m43; M44 = m44;
		}

		private float Get(int col, int row)
		{
			switch (col * 4 + row) {
			case 0: return M11; case 1: return M12; case 2: return M13; case 3: return M14;
			case 4: return M21; case 5: return M22; case 6: return M23; case 7: return M24;
			case 8: return M31; case 9: return M32; case 10: return M33; case 11: return M34;
			case 12: return M41; case 13: return M42; case 14: return M43; default: return M44;
			}
		}

		private static Matrix4 FromFunc(Func<int, int, float> f)
		{
			return new Matrix4(f(0, 0), f(0, 1), f(0, 2), f(0, 3),
			                   f(1, 0), f(1, 1), f(1, 2), f(1, 3),
			                   f(2, 0), f(2, 1), f(2, 2), f(2, 3),
			                   f(3, 0), f(3, 1), f(3, 2), f(3, 3));
		}

		public static Matrix4 operator *(Matrix4 a, Matrix4 b)
		{
			return FromFunc((col, row) =>
				a.Get(0, row) * b.Get(col, 0) + a.Get(1, row) * b.Get(col, 1) +
				a.Get(2, row) * b.Get(col, 2) + a.Get(3, row) * b.Get(col, 3));
		}

		// Rotation about Y, then X, then Z (angles in radians): Ry * Rx * Rz.
		public static Matrix4 RotationYxz(float x, float y, float z)
		{
			float cx = (float)Math.Cos(x), sx = (float)Math.Sin(x);
			float cy = (float)Math.Cos(y), sy = (float)Math.Sin(y);
			float cz = (float)Math.Cos(z), sz = (float)Math.Sin(z);
			Matrix4 rx = new Matrix4(1, 0, 0, 0, 0, cx, sx, 0, 0, -sx, cx, 0, 0, 0, 0, 1);
			Matrix4 ry = new Matrix4(cy, 0, -sy, 0, 0, 1, 0, 0, sy, 0, cy, 0, 0, 0, 0, 1);
			Matrix4 rz = new Matrix4(cz, sz, 0, 0, -sz, cz, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
			return ry * rx * rz;
		}
	}

	// Host side of the stand-in: frame counting and the touch script (PSM_TOUCH_SCRIPT).
	// Script lines: "FRAME X Y" (a touch at screen pixel X,Y), "FRAME L" (L button held),
	// "FRAME quit" (the user closes the app); blank lines and lines starting with # are ignored.
	internal static class PsmHost
	{
		// Frames since the current GraphicsContext was created (SwapBuffers calls).
		internal static int Frame;
		// SwapBuffers calls since the process started (never reset).
		internal static long TotalSwaps;

		private static readonly Dictionary<int, List<Vector2>> touches = new Dictionary<int, List<Vector2>>();
		private static readonly HashSet<int> lFrames = new HashSet<int>();
		private static int quitFrame = -1;

		internal static void Reset()
		{
			Frame = 0;
			touches.Clear();
			lFrames.Clear();
			quitFrame = -1;

			string path = global::System.Environment.GetEnvironmentVariable("PSM_TOUCH_SCRIPT");
			if (string.IsNullOrEmpty(path)) return;

			string[] lines = File.ReadAllLines(path);
			for (int n = 0; n < lines.Length; n++) {
				string line = lines[n].Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				string[] t = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				int frame;
				if (!int.TryParse(t[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out frame) || frame < 0)
					throw new FormatException(path + ":" + (n + 1) + ": bad frame number: " + line);
				float x, y;
				if (t.Length == 2 && t[1] == "quit") {
					if (quitFrame < 0 || frame < quitFrame) quitFrame = frame;
				} else if (t.Length == 2 && t[1] == "L") {
					lFrames.Add(frame);
				} else if (t.Length == 3
				           && float.TryParse(t[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
				           && float.TryParse(t[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
					List<Vector2> list;
					if (!touches.TryGetValue(frame, out list)) touches[frame] = list = new List<Vector2>();
					list.Add(new Vector2(x, y));
				} else {
					throw new FormatException(path + ":" + (n + 1) + ": expected 'FRAME X Y', 'FRAME L' or 'FRAME quit': " + line);
				}
			}
		}

		// The device opens files by their absolute path and throws FileNotFoundException when missing.
		internal static void CheckFile(string fileName)
		{
			if (!File.Exists(fileName))
				throw new FileNotFoundException("File not found: " + fileName, fileName);
		}

		internal static void Swapped()
		{
			Frame++;
			TotalSwaps++;
		}

		// Screen-pixel touches of a frame (finger i = i-th line of that frame); empty if none.
		internal static List<Vector2> TouchesAt(int frame)
		{
			List<Vector2> list;
			return touches.TryGetValue(frame, out list) ? list : new List<Vector2>();
		}

		internal static bool LHeldAt(int frame)
		{
			return lFrames.Contains(frame);
		}

		internal static bool QuitNow()
		{
			return quitFrame >= 0 && Frame >= quitFrame;
		}
	}
}
