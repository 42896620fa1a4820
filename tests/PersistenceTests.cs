using System.IO;
using Xunit;

namespace PuzzleZoo.Tests
{
	// Progress files in /Documents: the progress kept by play is checked where it is made (shop, Treasure Hunt,
	// Puzzle Quest, Animahjong tests); here, what a first run writes and the next one reads.
	public class PersistenceTests
	{
		static void ToMenu(bool fresh)
		{
			Play.Start(fresh);
			Play.Until(() => Play.Get<int>("CurrentTask") == 4 && Play.Get<int>("gameState") == 1, 1500, "main menu");
		}

		[Fact]
		public void AFirstRunWritesTheDefaultsAndTheNextRunReadsThem()
		{
			ToMenu(true);
			Assert.Equal(5, Play.Get<int>("lives"));
			Assert.Equal(0f, Play.Get<float>("targetCurrency"));
			// The first save's bytes. After the second run has loaded it, the file must still be
			// byte for byte the same.
			byte[] save = File.ReadAllBytes("/Documents/savegame.dat");
			Assert.True(File.Exists("/Documents/extras.dat"));
			Assert.True(File.Exists("/Documents/settings.dat"));

			// With fresh false /Documents is kept, so this run starts from what the first one
			// wrote.
			ToMenu(false);
			Assert.Equal(5, Play.Get<int>("lives"));
			Assert.Equal(-1, Play.Get<int>("lastWorld"));
			Assert.Equal(save, File.ReadAllBytes("/Documents/savegame.dat"));
		}
	}
}
