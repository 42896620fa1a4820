// Plain stand-in for the PSM runtime (Sce.PlayStation.Core), not the real SDK.
namespace Sce.PlayStation.Core.Environment
{
	public enum CommonDialogState { None, Running, Finished }
	public enum CommonDialogResult { OK, Canceled, Aborted, Error }

	public static class SystemEvents
	{
		// Ends the program (as when the user closes the app) at the touch script's "FRAME quit".
		public static void CheckEvents()
		{
			if (PsmHost.QuitNow()) {
				global::System.Console.Out.Flush();
				global::System.Environment.Exit(0);
			}
		}
	}

	public static class Shell
	{
		public struct Action
		{
			internal string Url;

			public static Action BrowserAction(string url)
			{
				Action a;
				a.Url = url;
				return a;
			}
		}

		public static void Execute(ref Action action)
		{
			if (action.Url != null)
				global::System.Console.WriteLine("Shell: open " + action.Url);
		}
	}
}
