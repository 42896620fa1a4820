using System;
using System.IO;
using System.Reflection;
using Sample;

namespace PuzzleZoo.Tests
{
	// Lays out /Application and /Documents as the PSM runtime does, starts the real program with a touch
	// script and runs its frames; reads the game's own fields to see where it is.
	public static class Play
	{
		static readonly string repo = FindRepo();

		static string FindRepo()
		{
			string d = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(d, "PuzzleZoo.csproj"))) d = Path.GetDirectoryName(d);
			return d;
		}

		// fresh: start from an empty /Documents; else keep what the last run saved
		public static void Start(bool fresh = true)
		{
			string app = Path.Combine(repo, "Application");
			if (!Directory.Exists("/Application/resources")) {
				if (File.Exists("/Application") || Directory.Exists("/Application")) File.Delete("/Application");
				Directory.CreateSymbolicLink("/Application", app);
			}
			Directory.CreateDirectory("/Documents");
			// empty it rather than delete it: /Documents may be a mount point (a private tmpfs)
			if (fresh) foreach (string f in Directory.GetFiles("/Documents")) File.Delete(f);
			Environment.SetEnvironmentVariable("PSM_TOUCH_SCRIPT", null);
			AppMain.Initialize();
		}

		// a new touch script, its frames counted from now: the stand-in reads it when a GraphicsContext is made
		public static void Touches(string touches)
		{
			string script = Path.Combine(Path.GetTempPath(), "puzzlezoo-touches.txt");
			File.WriteAllText(script, touches);
			Environment.SetEnvironmentVariable("PSM_TOUCH_SCRIPT", script);
			new Sce.PlayStation.Core.Graphics.GraphicsContext(0, 0, Sce.PlayStation.Core.Graphics.PixelFormat.Rgba, Sce.PlayStation.Core.Graphics.PixelFormat.Depth24Stencil8, Sce.PlayStation.Core.Graphics.MultiSampleMode.None);
		}

		// a tap at (x,y) on the next frame, then frames to let it act
		public static void Tap(int x, int y, int after = 10)
		{
			Touches("0 " + x + " " + y + "\n");
			Frames(after);
		}

		public static void Frames(int n)
		{
			for (int i = 0; i < n; i++) AppMain.Render();
		}

		// runs frames until the condition holds; fails after max frames
		public static void Until(Func<bool> done, int max, string what)
		{
			for (int i = 0; i < max; i++) {
				if (done()) return;
				AppMain.Render();
			}
			if (!done()) throw new Exception("not reached in " + max + " frames: " + what);
		}

		public static T Get<T>(string name)
		{
			return (T)Get(AppMain.game, name);
		}

		public static object Get(object o, string name)
		{
			const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
			FieldInfo f = o.GetType().GetField(name, all);
			if (f != null) return f.GetValue(o);
			return o.GetType().GetProperty(name, all).GetValue(o);
		}

	}
}
