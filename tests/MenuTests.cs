using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace PuzzleZoo.Tests
{
	// The main menu's cogs, settings submenu and what it opens, and the Zoo: each played by touches from the start.
	public class MenuTests : IDisposable
	{
		// what the game draws as text, frame by frame (the stand-in's fonts draw no glyphs)
		readonly HashSet<string> texts = new HashSet<string>();

		public MenuTests()
		{
			// xUnit builds a new instance for each test, so each test starts with an empty set.
			// Dispose clears the hook so later tests collect nothing.
			Sample.Game.TextDrawn = s => { lock (texts) texts.Add(s); };
		}

		public void Dispose()
		{
			Sample.Game.TextDrawn = null;
		}

		static int Task { get { return Play.Get<int>("CurrentTask"); } }
		static int State { get { return Play.Get<int>("gameState"); } }
		static float Fade { get { return Play.Get<float>("currentFade"); } }
		static int Page { get { return Play.Get<int>("shopThisPage"); } }
		static bool ShopShowing { get { return Play.Get<int>("shopDraw") != 0; } }

		static bool MenuSteady()
		{
			// A tap counts as a menu tap only when the fade is done and no shop page covers the
			// menu.
			return Task == 4 && State == 1 && Fade == 1 && !ShopShowing;
		}

		// a new player, from the start of the program
		static void ToMenu()
		{
			Play.Start();
			Play.Until(MenuSteady, 1500, "main menu");
		}

		// a page of the shop window, swung in and still
		static void PageShows(int page, string what)
		{
			Play.Until(() => ShopShowing && Page == page && Play.Get<float>("shopCurrentProgress") == 1, 400, what);
		}

		static void PageCloses(string what)
		{
			Play.Until(() => !ShopShowing, 400, what);
		}

		void Shows(params string[] lines)
		{
			// Only text drawn in the next 3 frames counts, so text from an earlier page cannot
			// pass.
			lock (texts) texts.Clear();
			Play.Frames(3);
			lock (texts)
				foreach (string l in lines)
					Assert.True(texts.Contains(l), "not drawn: " + l);
		}

		// every line of a text table of the game, as it holds them
		void ShowsLines(string field)
		{
			var lines = new List<string>();
			foreach (string l in Play.Get<string[]>(field))
				if (l != null && l != "") lines.Add(l);
			Assert.NotEmpty(lines);
			Shows(lines.ToArray());
		}

		// the cogs: left the Treasure Hunt help, middle the Animahjong help, right the settings submenu;
		// each closes with its button and the menu takes touches again
		[Fact]
		public void CogsOpenTheirPagesOverTheMenu()
		{
			ToMenu();

			Play.Tap(270, 154);
			PageShows(3, "Treasure Hunt help");
			ShowsLines("TMHelp");
			Play.Tap(480, 490);
			PageCloses("Treasure Hunt help closes");
			Assert.Equal(4, Task);

			Play.Tap(570, 154);
			PageShows(4, "Animahjong help");
			ShowsLines("AMHHelp");
			Play.Tap(480, 490);
			PageCloses("Animahjong help closes");

			Play.Tap(870, 154);
			PageShows(38, "settings submenu");
			Shows("FACEBOOK", "TREASURE", "HIGH SCORES", "HELP");
			Play.Tap(776, 472);
			PageCloses("settings submenu closes");
			// The menu gets 30 frames after the submenu closes before the check.
			Play.Frames(30);
			Assert.True(MenuSteady());

			// the menu takes touches again
			Play.Tap(270, 154);
			PageShows(3, "Treasure Hunt help again");
		}

		// HIGH SCORES: five pages, NEXT through them, the last one's BACK to the menu
		[Fact]
		public void HighScoresShowFivePagesAndGoBack()
		{
			ToMenu();
			// The scores are set before the pages open, so the pages show them.
			SetField("freemodeHiscore", 4321);
			// levelLocks index i shows as LEVEL i + 1. Indices 0, 20 and 40 fall on the three
			// Puzzle Quest pages.
			SetScore("levelLocks", 0, 777);
			SetScore("levelLocks", 20, 888);
			SetScore("levelLocks", 40, 999);
			SetScore("animahjong_levelLocks", 0, 555);

			Play.Tap(870, 154);
			PageShows(38, "settings submenu");
			Play.Tap(620, 178);
			Play.Until(() => Task == 5, 300, "Task_Hiscores");
			PageShows(12, "hiscores page 1");
			Shows("TREASURE HUNT", "HISCORE", "4321");
			Assert.True(Fade > 0);

			string[][] pages = {
				new[] { "PUZZLE QUEST", "BIRDIES BACKYARD", "LEVEL 1", "777", "TOTAL: 777" },
				new[] { "PUZZLE QUEST", "PANDA SANDS", "LEVEL 21", "888" },
				new[] { "PUZZLE QUEST", "RATTY ROCK", "LEVEL 41", "999" },
				new[] { "ANIMAHJONG", "555", "TOTAL: 555" },
			};
			for (int p = 0; p < 4; p++) {
				Play.Tap(480, 472);
				// Page 12 was the first, so NEXT goes through 13 to 16.
				PageShows(13 + p, "hiscores page " + (p + 2));
				Shows(pages[p]);
				Assert.Equal(5, Task);
			}
			Play.Tap(480, 472);
			Play.Until(MenuSteady, 400, "back to the menu");
		}

		// HELP: Puzzle Quest, Treasure Hunt, Animahjong, credits, then back to the menu
		[Fact]
		public void HelpShowsFourPagesAndGoesBack()
		{
			ToMenu();
			Play.Tap(870, 154);
			PageShows(38, "settings submenu");
			Play.Tap(620, 278);
			Play.Until(() => Task == 6, 300, "Task_Help");

			PageShows(17, "help page 1");
			Shows("PUZZLE QUEST");
			ShowsLines("helpTextPuzzleMode");
			Play.Tap(480, 490);
			PageShows(18, "help page 2");
			Shows("TREASURE HUNT");
			ShowsLines("helpTextFreestyleMode");
			Play.Tap(480, 490);
			PageShows(19, "help page 3");
			Shows("ANIMAHJONG");
			ShowsLines("helpTextAnimahjongMode");
			Play.Tap(480, 490);
			PageShows(20, "credits");
			// the lines Task_Credits holds
			Shows("CREDITS", "ALEX FIELD", "JAMIE BROOK", "ALL ART,CODE,DESIGN,", "ALL RIGHTS RESERVED.", "WWW.EXAMPLESTUDIO.EXAMPLE");
			Play.Tap(480, 490);
			Play.Until(MenuSteady, 400, "back to the menu");
		}

		// TREASURE: the treasures gained, as the end of a stage shows them, and back to the menu
		[Fact]
		public void TreasureShowsWhatWasGainedAndGoesBack()
		{
			ToMenu();
			object savegame = Play.Get<object>("savegame");
			// An array is a reference, so these writes change the game's own savegame.
			uint[] treasures = (uint[])Play.Get(savegame, "treasures");
			treasures[0] = 3;
			treasures[5] = 7;

			Play.Tap(870, 154);
			PageShows(38, "settings submenu");
			Play.Tap(330, 278);
			Play.Until(() => Task == 11, 300, "Task_Treasures");
			Play.Until(() => Fade == 1 && Play.Get<int>("treasuresState") >= 8, 300, "treasures shown");
			// X0 stands for a treasure that was never set.
			Shows("MY TREASURE", "X3", "X7", "X0");

			Play.Tap(915, 499);
			Play.Until(MenuSteady, 400, "back to the menu");
		}

		// FACEBOOK: the Shell stand-in opens the address
		[Fact]
		public void FacebookOpensTheAddress()
		{
			ToMenu();
			Play.Tap(870, 154);
			PageShows(38, "settings submenu");
			// Console.Out is redirected only around the tap and put back in the finally, even if
			// the tap throws.
			var was = Console.Out;
			var output = new StringWriter();
			Console.SetOut(output);
			try {
				Play.Tap(330, 178);
			} finally {
				Console.SetOut(was);
			}
			Assert.Contains("Shell: open http://www.facebook.com/SysaVio", output.ToString());
			// The submenu stays on page 38 after the address opens.
			Assert.Equal(38, Page);
		}

		// the Zoo: entering Treasure Hunt lets its first stage's animals in (initLevel, unlockAnimal); back on the
		// menu the "to the zoo" sign opens the Zoo, where they stand; one opens its page, back to the Zoo, home
		[Fact]
		public void ZooShowsUnlockedAnimalsAndTheirPages()
		{
			ToMenu();
			Play.Tap(180, 142);
			Play.Until(() => Task == 2 && Fade == 1, 400, "Treasure Hunt map");
			int[] unlocked = (int[])Play.Get(Play.Get<object>("extras"), "unlockedAnimals");
			Assert.Equal(1, unlocked[0]);	// the chick, block 3
			Assert.Equal(0, unlocked[1]);	// the tiger, block 0: not in the first stage
			Play.Tap(915, 499);
			Play.Until(() => Task == 4 && Fade == 1, 400, "back on the menu");

			// the sign stands
			Play.Until(() => (float)Play.Get(Play.Get<object>("toTheZooSign"), "currentProgress") == 1, 300, "sign up");
			Play.Tap(470, 420);
			Play.Until(() => Task == 13 && Fade == 1, 300, "the Zoo");
			Assert.Equal(28, State);

			// the tiger is not there: its place takes no touch
			Play.Tap(72, 126, 30);
			Assert.Equal(13, Task);
			Assert.Equal(1f, Fade);

			// the chick, row 1, place 4
			Play.Tap(396, 126);
			Play.Until(() => Task == 12 && Fade == 1, 300, "the chick's page");
			Shows("CHICK", "A FLUFFY BABY BIRD", "THAT CHEEPS TO ITS", "HOME: THE FARMYARD", "IT CHEEPS BEFORE IT HATCHES.");

			Play.Tap(45, 499);
			Play.Until(() => Task == 13 && Fade == 1, 300, "back in the Zoo");

			// the cow, row 3, place 6
			Play.Tap(24 + 3 + 5 * 108 + 45, 78 + 2 * 108 + 48);
			Play.Until(() => Task == 12 && Fade == 1, 300, "the cow's page");
			Shows("COW", "ITS STOMACH HAS FOUR PARTS.");
			Play.Tap(45, 499);
			Play.Until(() => Task == 13 && Fade == 1, 300, "back in the Zoo again");

			Play.Tap(915, 499);
			Play.Until(MenuSteady, 400, "back to the menu");
			Play.Until(() => (float)Play.Get(Play.Get<object>("toTheZooSign"), "currentProgress") == 1, 300, "sign up again");
		}

		static void SetField(string name, object value)
		{
			var f = typeof(Sample.Game).GetField(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			f.SetValue(Sample.AppMain.game, value);
		}

		static void SetScore(string locks, int i, int score)
		{
			var arr = (Array)Play.Get(Sample.AppMain.game, locks);
			object l = arr.GetValue(i);
			l.GetType().GetField("score").SetValue(l, score);
		}
	}
}
