using System.IO;
using Xunit;

namespace PuzzleZoo.Tests
{
	public class StartTests
	{
		// the start: splash, loading, title, then the main menu, which stays
		[Fact]
		public void StartReachesTheMainMenu()
		{
			Play.Start();
			Play.Until(() => Play.Get<int>("CurrentTask") == 4 && Play.Get<int>("gameState") == 1, 1200, "main menu");
			// Another 120 frames show the menu holds rather than passing through.
			Play.Frames(120);
			Assert.Equal(4, Play.Get<int>("CurrentTask"));
			Assert.Equal(1, Play.Get<int>("gameState"));
			// A start alone writes both files.
			Assert.True(File.Exists("/Documents/savegame.dat"));
			Assert.True(File.Exists("/Documents/extras.dat"));
		}
	}
}
