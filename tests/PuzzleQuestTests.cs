using System;
using System.Collections.Generic;
using Sce.PlayStation.Core.Services;
using Xunit;

namespace PuzzleZoo.Tests
{
	// Puzzle Quest (gameMode 0): the right animal of the menu, its lock, level select, play and solve
	public class PuzzleQuestTests
	{
		/// <summary>
		/// Read as object and converted, so a field of any numeric type works without the
		/// exact-type cast of Get&lt;T&gt;.
		/// </summary>
		static int I(string n) { return Convert.ToInt32(Play.Get<object>(n)); }
		static float F(string n) { return Convert.ToSingle(Play.Get<object>(n)); }
		/// <summary>
		/// The grid keeps rows of 8 slots; i is a slot, not a cell of the level.
		/// </summary>
		static int Cell(string grid, int i) { return Convert.ToInt32(Play.Get(Play.Get<Array>(grid).GetValue(i), "type")); }
		static bool Unlocked() { return (bool)Sample.AppMain.game.GetType().GetMethod("isPuzzleModeUnlocked").Invoke(Sample.AppMain.game, null); }

		static void Menu(bool fresh = true)
		{
			Play.Start(fresh);
			// Waits for the fade-in to end as well, not only for the menu state.
			Play.Until(() => I("CurrentTask") == 4 && I("gameState") == 1 && F("currentFade") == 1, 1500, "main menu");
		}

		static void Page(int page)
		{
			// A page counts only once it has fully slid in.
			Play.Until(() => I("shopDraw") == 1 && I("shopThisPage") == page && F("shopCurrentProgress") == 1, 300, "page " + page);
		}

		// fresh start, then 50,000 coins bought in the coin shop (buys times) and spent on the locked page;
		// a second tap while the unlock runs takes nothing
		static void UnlockWithCoins(int buys = 1)
		{
			Menu();
			Play.Tap(780, 142);
			Page(25);
			// Paying is switched on around these purchases only; the finally turns it off even
			// when a wait fails.
			InAppPurchaseDialog.TestPays = true;
			try {
				Play.Tap(480, 400);			// "unlock" without the coins: to the coin shop
				Page(45);
				for (int b = 1; b <= buys; b++) {
					Play.Tap(480, 170);		// product 1: 50,000 coins
					// From a fresh start each buy adds 50,000, so after b buys the total is 50000
					// * b: two buys give 100,000.
					Play.Until(() => F("targetCurrency") == 50000 * b, 600, "coins bought");
				}
			} finally {
				InAppPurchaseDialog.TestPays = false;
			}
			Play.Tap(480, 490);				// back to the locked page
			Page(25);
			Play.Tap(480, 400);
			Play.Tap(480, 400);
			// The unlock closes the locked page.
			Play.Until(() => I("shopDraw") == 0, 300, "unlocked");
		}

		// the right animal, then the first-time info page is closed on the level select
		static void LevelSelect()
		{
			Play.Tap(780, 142);
			Play.Until(() => I("CurrentTask") == 2 && I("gameState") == 9, 300, "level select");
			Page(44);
			Play.Tap(480, 300);
			Play.Until(() => I("shopDraw") == 0 && F("currentFade") == 1, 300, "info closed");
		}

		static void StartLevel(int x, int y)
		{
			Play.Tap(x, y);
			Play.Until(() => I("gameState") == 3, 1500, "level shuffled");
		}

		static int[] Types(string grid)
		{
			int w = I("currentWidth"), h = I("currentHeight");
			int[] t = new int[w * h];
			// Row-major cell i maps to slot (i / w) * 8 + i % w. With w = 4, cell 5 is row 1,
			// column 1, slot 9.
			for (int i = 0; i < t.Length; i++) t[i] = Cell(grid, (i / w) * 8 + i % w);
			return t;
		}

		// moves: 0..h-1 row r right, h..2h-1 row left, then column c down, then column up
		static int[] Apply(int[] g, int m, int w, int h)
		{
			int[] n = (int[])g.Clone();
			for (int i = 0; i < g.Length; i++) {
				int x = i % w, y = i / w;
				if (m < h && y == m) n[i] = g[y * w + (x + w - 1) % w];
				else if (m >= h && m < 2 * h && y == m - h) n[i] = g[y * w + (x + 1) % w];
				else if (m >= 2 * h && m < 2 * h + w && x == m - 2 * h) n[i] = g[((y + h - 1) % h) * w + x];
				else if (m >= 2 * h + w && x == m - 2 * h - w) n[i] = g[((y + 1) % h) * w + x];
			}
			return n;
		}

		/// <summary>
		/// Right and left differ by h, down and up by w. With h = 3 and w = 4, move 1 (row 1 right)
		/// inverts to 4, and move 7 (column 1 down) to 11.
		/// </summary>
		static int Inverse(int m, int w, int h) { return m < h ? m + h : m < 2 * h ? m - h : m < 2 * h + w ? m + w : m - w; }

		// the fewest moves from the shuffled grid to the target, searched from both ends
		static List<int> Moves(int[] from, int[] to, int w, int h)
		{
			// Keys are the comma-joined types of a grid; values are the moves reaching it from
			// that end.
			var a = new Dictionary<string, List<int>> { { string.Join(",", from), new List<int>() } };
			var b = new Dictionary<string, List<int>> { { string.Join(",", to), new List<int>() } };
			var qa = new List<int[]> { from }; var qb = new List<int[]> { to };
			// Eight expansions each side, checked before each, so paths of up to 15 moves are
			// found; longer ones throw.
			for (int depth = 0; depth < 16; depth++) {
				foreach (var k in a.Keys) if (b.ContainsKey(k)) {
					var path = new List<int>(a[k]);
					// b's path leads from the target to the meeting grid; reversed and inverted,
					// it leads from the meeting grid to the target.
					for (int i = b[k].Count - 1; i >= 0; i--) path.Add(Inverse(b[k][i], w, h));
					return path;
				}
				bool fwd = depth % 2 == 0;
				var seen = fwd ? a : b; var next = new List<int[]>();
				foreach (var g in fwd ? qa : qb)
					for (int m = 0; m < 2 * (w + h); m++) {
						int[] n = Apply(g, m, w, h); string k = string.Join(",", n);
						// Expanding by levels, the first path kept for a grid is the shortest from
						// that end; later ones are skipped.
						if (seen.ContainsKey(k)) continue;
						seen[k] = new List<int>(seen[string.Join(",", g)]) { m };
						next.Add(n);
					}
				// Only the grids new at this level are expanded next time.
				if (fwd) qa = next; else qb = next;
			}
			throw new Exception("no solution found");
		}

		// one drag of one cell, from the cell the row or column moves by
		static void Drag(int m, int w, int h)
		{
			object gc = Play.Get<object>("gridCoords");
			// Cells are 90 px, so +45 puts the touch at a cell's centre.
			int sx = I2(gc, "sx") + 45, sy = I2(gc, "sy") + 45, x, y, dx = 0, dy = 0;
			if (m < h) { x = sx; y = sy + 90 * m; dx = 1; }
			else if (m < 2 * h) { x = sx + 90 * (w - 1); y = sy + 90 * (m - h); dx = -1; }
			else if (m < 2 * h + w) { x = sx + 90 * (m - 2 * h); y = sy; dy = 1; }
			else { x = sx + 90 * (m - 2 * h - w); y = sy + 90 * (h - 1); dy = -1; }
			string s = "";
			// Frames 0 to 7 step 15 px, capped at 90: the drag reaches one cell at frame 6 and
			// holds it at frame 7.
			for (int f = 0; f <= 7; f++) s += f + " " + (x + dx * Math.Min(f * 15, 90)) + " " + (y + dy * Math.Min(f * 15, 90)) + "\n";
			Play.Touches(s);
			// 12 frames cover the 8-frame script and let the move settle.
			Play.Frames(12);
		}

		static int I2(object o, string n) { return Convert.ToInt32(Play.Get(o, n)); }

		static void Solve()
		{
			int w = I("currentWidth"), h = I("currentHeight");
			foreach (int m in Moves(Types("grid"), Types("originalGrid"), w, h)) Drag(m, w, h);
		}

		static void WellDone()
		{
			Play.Until(() => I("gameState") == 6, 900, "WELL DONE");
		}

		[Fact]
		public void LockedUntilFiftyThousandCoinsAreSpent()
		{
			Menu();
			Play.Tap(780, 142);
			Page(25);
			Assert.Equal(4, I("CurrentTask"));
			Play.Tap(480, 490);				// close: still locked, the animal opens the locked page again
			Play.Until(() => I("shopDraw") == 0, 300, "locked page closed");
			Assert.False(Unlocked());
			Play.Tap(780, 142);
			Page(25);
			Assert.Equal(1, I("gameState"));

			UnlockWithCoins(2);
			Assert.True(Unlocked());
			// Two buys of 50,000 and one unlock: 100,000 - 50,000 leaves 50,000, so the second
			// unlock tap took nothing.
			Assert.Equal(50000, F("targetCurrency"));
			Menu(false);					// kept after a restart
			Assert.True(Unlocked());
			Assert.Equal(50000, F("targetCurrency"));
		}

		[Fact]
		public void LevelSelectShowsItsInfoOnceAndOnlyTheFirstWorldIsOpen()
		{
			UnlockWithCoins();
			LevelSelect();
			Assert.Equal(0, I("gameMode"));
			Play.Tap(896, 304);				// to the second world: locked until the first is done
			Play.Until(() => F("currentDiffPos") == -960, 300, "second world");
			Play.Tap(242, 105);
			// After 60 frames the level select is still shown and steady, so the locked level did
			// not start.
			Play.Frames(60);
			Assert.Equal(9, I("gameState"));
			Assert.Equal(1F, F("targetFade"));
			Play.Tap(915, 499);				// home: back to the menu
			Play.Until(() => I("CurrentTask") == 4 && I("gameState") == 1, 300, "menu");
			Play.Until(() => F("currentFade") == 1, 300, "menu shown");
			Play.Tap(780, 142);				// the info page only the first time
			Play.Until(() => I("CurrentTask") == 2 && F("currentFade") == 1, 300, "level select again");
			Assert.Equal(9, I("gameState"));
			Assert.Equal(0, I("shopDraw"));
		}

		[Fact]
		public void ALevelIsShuffledPlayedAndPaused()
		{
			UnlockWithCoins();
			LevelSelect();
			Play.Tap(242, 105);				// level 1
			Play.Until(() => I("gameState") == 7, 300, "LEVEL 1");
			Assert.Equal(0, I("currentLevel"));
			// Before the shuffle the grid is the target.
			Assert.Equal(Types("grid"), Types("originalGrid"));	// shown in order beside the target first
			StartLevel(0, 0);
			Assert.NotEqual(Types("grid"), Types("originalGrid"));
			float t = F("currentTime");
			Play.Frames(30);
			Assert.True(F("currentTime") > t);

			int w = I("currentWidth"), h = I("currentHeight");
			foreach (int m in new int[] { 0, 2 * h + w, h, 2 * h }) {	// row 1 right, column 1 up, row 1 left, column 1 down
				int[] after = Apply(Types("grid"), m, w, h);
				// A move that would complete the target is skipped, since solving here would end
				// the level before the flash and pause checks.
				if (string.Join(",", after) == string.Join(",", Types("originalGrid"))) continue;	// not solved yet
				Drag(m, w, h);
				Assert.Equal(after, Types("grid"));
			}

			Play.Tap(633, 490);				// flash: the cells that differ, only those
			for (int i = 0; i < w * h; i++) {
				int c = (i / w) * 8 + i % w;
				// The timer runs exactly on the cells that differ from the target.
				Assert.Equal(Cell("grid", c) != Cell("originalGrid", c), Convert.ToSingle(Play.Get(Play.Get<Array>("grid").GetValue(c), "timer")) > 0);
			}

			Play.Tap(904, 490);				// pause: the clock stops
			Play.Until(() => F("currentFade") == 0, 120, "paused");
			t = F("currentTime");
			Play.Tap(480, 392);				// help
			Page(17);
			Play.Tap(480, 490);
			Play.Until(() => I("shopDraw") == 0, 300, "help closed");
			// The help page opened from pause does not run the clock.
			Assert.Equal(t, F("currentTime"));
			Play.Tap(352, 264);				// resume
			Play.Until(() => I("gamePaused") == 0 && F("currentFade") == 1, 300, "resumed");
			Play.Frames(10);
			Assert.True(F("currentTime") > t);

			Play.Tap(904, 490);
			Play.Until(() => F("currentFade") == 0, 120, "paused");
			Play.Tap(480, 136);				// level select
			Play.Until(() => I("gameState") == 9 && F("currentFade") == 1, 300, "level select");
			Assert.Equal(2, I("CurrentTask"));
			Play.Tap(242, 105);				// and it works
			Play.Until(() => I("gameState") == 3, 1500, "LEVEL 1 again");
			Play.Tap(904, 490);
			Play.Until(() => F("currentFade") == 0, 120, "paused");
			Play.Tap(608, 264);				// quit to the menu
			Play.Until(() => I("CurrentTask") == 4 && I("gameState") == 1 && F("currentFade") == 1, 300, "menu");
		}

		[Fact]
		public void ASolvedLevelScoresIsKeptAndTheNextFollows()
		{
			UnlockWithCoins();
			LevelSelect();
			StartLevel(242, 105);
			Solve();
			WellDone();
			Play.Frames(60);				// the score waits for the player
			Assert.Equal(6, I("gameState"));
			int w = I("currentWidth"), h = I("currentHeight"), score = I("totalScore");
			float time = F("currentTime"), max = F("currentMaxTime");
			// Time is truncated before the subtraction. With w = h = 3, max 6000 and time 1500.7:
			// 9000 * 4500 / 6000 = 6750.
			Assert.Equal((int)(w * h * 100 * 10 * (max - (int)time) / max), score);
			Assert.True(score > 0);
			Play.Tap(480, 445);
			Play.Until(() => I("gameState") == 7, 300, "next level");
			Assert.Equal(1, I("currentLevel"));
			// Level 1 keeps the score and the time truncated to whole units.
			object lk = Play.Get<Array>("levelLocks").GetValue(0);
			Assert.Equal(score, I2(lk, "score"));
			Assert.Equal((int)time, I2(lk, "time"));

			Menu(false);					// kept after a restart, shown as done
			lk = Play.Get<Array>("levelLocks").GetValue(0);
			Assert.Equal(score, I2(lk, "score"));
			Assert.Equal((int)time, I2(lk, "time"));
			// Level 2 has not been played, so its score is 0.
			Assert.Equal(0, I2(Play.Get<Array>("levelLocks").GetValue(1), "score"));
		}

		[Fact]
		public void TheLastLevelOfAWorldGoesBackToTheLevelSelect()
		{
			UnlockWithCoins();
			LevelSelect();
			StartLevel(242, 465);				// level 20
			Assert.Equal(19, I("currentLevel"));
			Solve();
			WellDone();
			Play.Tap(480, 445);
			Play.Until(() => I("gameState") == 9 && F("currentFade") == 1, 300, "level select");
			Assert.Equal(2, I("CurrentTask"));
			// Going back to the level select leaves currentLevel at the last level played.
			Assert.Equal(19, I("currentLevel"));
			Play.Tap(896, 304);				// one level done: the second world stays locked
			Play.Until(() => F("currentDiffPos") == -960, 300, "second world");
			Play.Tap(242, 105);
			Play.Frames(60);
			Assert.Equal(9, I("gameState"));
		}
	}
}
