/*
 * Runs Animahjong through whole play sessions, from the main menu to a won or lost level. Each
 * test starts the game with Play.Start and feeds it screen taps. It reads the game's private
 * fields and calls its private methods by reflection, then asserts on them. The usual path is
 * Menu, then Unlock (buying coins and spending 50,000 of them), then EnterLevelSelect, then
 * StartLevel, then tile taps. A tile index is layer * 81 + row * 9 + column, so one layer is a 9 x
 * 9 grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Sce.PlayStation.Core.Services;
using Xunit;

namespace PuzzleZoo.Tests
{
	// Animahjong (gameMode 2), from the menu's middle animal. Level 1: 12 free tiles, animals 0 and 1;
	// level 2: two rows of six, the middle four of a row blocked on both sides.
	public class AnimahjongTests
	{
		const int E = 255;	// ANIMAHJONG_ERASER

		/// <summary>
		/// Reads a field of the game instance and converts it to int, so fields of any integral or
		/// enum type compare against plain numbers.
		/// </summary>
		static int I(string f) { return Convert.ToInt32(Play.Get(Sample.AppMain.game, f)); }
		static short[] Grid() { return Play.Get<short[]>("animahjong_currentGrid"); }
		static object AmLock(int i) { return Play.Get<Array>("animahjong_levelLocks").GetValue(i); }
		/// <summary>
		/// A page only counts as shown while the shop overlay is drawn (shopDraw nonzero).
		/// </summary>
		static bool Page(int p) { return I("shopDraw") != 0 && I("shopThisPage") == p; }

		static void Menu(bool fresh = true)
		{
			Play.Start(fresh);
			// Gives the game up to 1200 frames to reach the menu, then 20 more frames before the
			// first tap.
			Play.Until(() => I("CurrentTask") == 4 && I("gameState") == 1, 1200, "main menu");
			Play.Frames(20);
		}

		// the locked page -> coin shop -> in-app product -> back -> unlock for 50,000 coins
		static void Unlock(int product)
		{
			Play.Tap(480, 142, 60);
			Assert.True(Page(22));
			Play.Tap(480, 390, 60);
			Assert.True(Page(45));
			// TestPays is static, so it is cleared in finally; a failed wait would otherwise leave
			// every later purchase succeeding.
			InAppPurchaseDialog.TestPays = true;
			try {
				Play.Tap(480, product == 1 ? 180 : 245, 10);
				// The purchase finishes only after a frame has been presented, so this polls until
				// the coins show up in targetCurrency.
				Play.Until(() => Play.Get<float>("targetCurrency") > 0, 120, "coins bought");
			} finally {
				InAppPurchaseDialog.TestPays = false;
			}
			Play.Tap(480, 490, 60);
			Assert.True(Page(22));
			Play.Tap(480, 390, 10);
			Play.Until(() => I("shopDraw") == 0, 200, "unlocked");
		}

		static void Level1(int product = 1)
		{
			Menu();
			Unlock(product);
			EnterLevelSelect();
			StartLevel(0);
		}

		static void EnterLevelSelect()
		{
			Play.Tap(480, 142, 10);
			Play.Until(() => I("gameState") == 19 && I("CurrentTask") == 2, 300, "level select");
			// Only the first visit shows info page 39, and tapping 480,300 closes it; later visits
			// skip this.
			if (Page(39)) Play.Tap(480, 300, 60);
		}

		// tap a carriage; the level description (page 11) first, then GO, then play
		static void StartLevel(int level)
		{
			int[] pos = Play.Get<int[]>("levelSelectionPositionsAM");
			Play.Until(() => Play.Get<float>("currentFade") == 1f && I("shopDraw") == 0, 200, "level select shown");
			// The array holds an x,y pair per level, so level 1's position is at indices 2 and 3.
			Play.Tap(pos[level * 2], pos[level * 2 + 1], 10);
			Play.Until(() => Page(11), 200, "level description");
			Play.Frames(20);
			Play.Tap(480, 300, 10);
			Play.Until(() => I("gameState") == 21, 300, "play");
		}

		// where the game draws a tile (drawAnimahjongTiles), tapped in its middle
		static void TapTile(int idx)
		{
			float ts = Play.Get<float>("tilescale");
			int k = idx / 81, j = idx % 81 / 9, i = idx % 9;
			// Follows the game's tile drawing: the columns are centred, and each column or layer
			// to the right moves the tile left. For index 0 this is AMOFFX + (width - 297 * ts) /
			// 2.
			float sx = I("AMOFFX") + (I("limeScreenWidth") - 9 * 33 * ts) / 2 - (k * 7 + i * 33) * ts;
			float sy = I("AMOFFY") + (k * -7 + j * 50) * ts;
			// The offsets of 16 and 31 scaled pixels tap the middle of the tile instead of its
			// corner.
			Play.Tap((int)(sx + 16 * ts), (int)(sy + 31 * ts), 2);
		}

		static bool Free(int idx)
		{
			MethodInfo m = typeof(Sample.Game).GetMethod("animahjong_isTileFree", BindingFlags.NonPublic | BindingFlags.Instance);
			// Passes (layer, column, row) in that order, which differs from the layer, row, column
			// order of the index.
			return (bool)m.Invoke(Sample.AppMain.game, new object[] { idx / 81, idx % 9, idx % 81 / 9 });
		}

		static int[] FreePair(short[] g, bool same)
		{
			// Checks pairs in index order and returns the first one where both tiles are present
			// and free and the animals match (same true) or differ (same false). It returns null
			// if there is no such pair.
			for (int a = 0; a < g.Length; a++)
				for (int b = a + 1; b < g.Length; b++)
					if (g[a] != E && g[b] != E && Free(a) && Free(b) && (g[a] == g[b]) == same) return new[] { a, b };
			return null;
		}

		static void ClearBoard()
		{
			int[] p;
			// Stops as soon as the game leaves play state 21, for example on a win, or when no
			// free matching pair is left.
			while (I("gameState") == 21 && (p = FreePair(Grid(), true)) != null) { TapTile(p[0]); TapTile(p[1]); }
		}

		static void WinLevel1()
		{
			ClearBoard();
			Play.Until(() => I("gameState") == 23 && Page(57), 200, "won summary");
		}

		[Fact]
		public void LockedUntilUnlockedWithBoughtCoinsKeptAfterRestart()
		{
			Menu();
			Play.Tap(480, 142, 60);
			Assert.True(Page(22));
			Play.Tap(480, 490, 60);	// close: the menu stays
			Assert.Equal(1, I("gameState"));
			Assert.Equal(4, I("CurrentTask"));
			Assert.NotEqual(666, Convert.ToInt32(Play.Get(Play.Get<object>("extras"), "unlockedAnimahong")));
			Unlock(1);
			// Product 1 buys 50,000 coins and the unlock costs 50,000, so nothing is left.
			Assert.Equal(0f, Play.Get<float>("targetCurrency"));
			// Restarts without a fresh start, so the unlock must come back from the saved state.
			Menu(false);
			Assert.Equal(666, Convert.ToInt32(Play.Get(Play.Get<object>("extras"), "unlockedAnimahong")));
			EnterLevelSelect();	// no locked page now
		}

		[Fact]
		public void LevelSelectInfoOnceOnlyUnlockedLevelsStartQuitToMenu()
		{
			Menu();
			Unlock(1);
			Play.Tap(480, 142, 10);
			Play.Until(() => I("gameState") == 19, 300, "level select");
			Assert.True(Page(39));
			Play.Tap(480, 300, 60);
			Play.Tap(915, 499, 10);
			Play.Until(() => I("CurrentTask") == 4 && I("gameState") == 1, 200, "menu");
			Play.Tap(480, 142, 10);
			Play.Until(() => I("gameState") == 19, 300, "level select again");
			Assert.False(Page(39));
			int[] pos = Play.Get<int[]>("levelSelectionPositionsAM");
			Play.Tap(pos[2], pos[3], 90);	// level 2 is locked
			Assert.Equal(19, I("gameState"));
			StartLevel(0);
			Assert.Equal(0, I("animahjong_currentLevel"));
		}

		[Fact]
		public void FreePairsOfOneAnimalGoOthersStayClockRunsDown()
		{
			Level1();
			float t0 = Play.Get<float>("currentTime");
			int[] other = FreePair(Grid(), false);
			TapTile(other[0]); TapTile(other[1]);
			Assert.True(Grid()[other[0]] != E && Grid()[other[1]] != E);
			// A mismatched pair stays on the board with its first tile marked, and tapping that
			// tile again clears the mark.
			TapTile(other[0]);	// unmark
			float t1 = Play.Get<float>("currentTime");
			Assert.True(t1 < t0);
			int[] p = FreePair(Grid(), true);
			TapTile(p[1]);
			int s0 = I("currentScore");
			TapTile(p[0]);
			short[] g = Grid();
			Assert.Equal(E, g[p[0]]);
			Assert.Equal(E, g[p[1]]);
			Assert.True(I("currentScore") > s0);
			// A matched pair adds more than 200 to the clock, which more than covers the frames
			// the taps took.
			Assert.True(Play.Get<float>("currentTime") > t1 + 200);	// time bonus
			Assert.Contains(Play.Get<Array>("animahjong_FallingObjects").Cast<object>(), f => Convert.ToInt32(Play.Get(f, "active")) != 0);
		}

		[Fact]
		public void HelpersWorkWithItemsBoughtForCoins()
		{
			Level1(2);	// 90,000 coins, 40,000 left
			// each helper: none held -> the items page; buy 3 for 3,000 coins; close; use (first use: its hint page's use button)
			Action<int, int, int, bool> use = (x, y, page, hint) => {
				Play.Tap(x, y, 30);
				Assert.True(Page(47));
				Play.Tap(480, 345, 10);
				Play.Tap(480, 490, 60);
				Play.Tap(x, y, 30);
				if (hint) { Assert.True(Page(page)); Play.Tap(580, 490, 60); }
			};
			float t = Play.Get<float>("currentTime");
			use(704, 368, 0, false);	// add time
			Assert.True(Play.Get<float>("currentTime") > t + 1000);
			use(704, 496, 41, true);	// highlight a pair
			int h1 = I("animahjong_highlightedTile"), h2 = I("animahjong_highlightedTile2");
			Assert.True(h1 != h2 && Grid()[h1] == Grid()[h2] && Grid()[h1] != E && Free(h1) && Free(h2));
			// While this helper is active, the next tile tapped is erased together with another
			// tile of the same animal. That is why only one tile is tapped below.
			use(840, 496, 42, true);	// remove any pair: the next tile tapped goes with one of its kind
			int a = FreePair(Grid(), true)[0];
			int before = Array.FindAll(Grid(), v => v != E).Length;
			TapTile(a);
			Assert.Equal(E, Grid()[a]);
			Assert.Equal(before - 2, Array.FindAll(Grid(), v => v != E).Length);
			string kinds = string.Join(",", Array.FindAll(Grid(), v => v != E));
			use(840, 368, 43, true);	// reshuffle: the same animals on the same places
			Play.Frames(150);
			short[] g = Grid();
			Assert.Equal(before - 2, Array.FindAll(g, v => v != E).Length);
			// Counts each animal before and after the reshuffle; every count must net to zero, so
			// no animal was added or lost.
			int[] c = new int[32];
			foreach (short v in g) if (v != E) c[v]++;
			foreach (string v in kinds.Split(',')) c[int.Parse(v)]--;
			Assert.All(c, n => Assert.Equal(0, n));
			// 90,000 coins minus the 50,000 unlock leaves 40,000, and four helpers at 3,000 each
			// leave 28,000.
			Assert.Equal(40000 - 4 * 3000, (int)Play.Get<float>("targetCurrency"));
		}

		// level 2 (NEXT from level 1's summary): a blocked tile does not pair; remove pairs into a dead end
		[Fact]
		public void BlockedTilesDoNotPairNoMoreMovesOffersRestart()
		{
			Level1();
			WinLevel1();
			Play.Tap(416, 380, 10);
			Play.Until(() => Page(11), 200, "level 2 description");
			Assert.Equal(1, I("animahjong_currentLevel"));
			Play.Frames(20);
			Play.Tap(480, 300, 10);
			Play.Until(() => I("gameState") == 21, 300, "play level 2");
			short[] g = Grid();
			int blocked = -1, mate = -1;
			for (int a = 0; a < g.Length; a++)
				for (int b = 0; b < g.Length; b++)
					if (g[a] != E && g[a] == g[b] && !Free(a) && Free(b)) { blocked = a; mate = b; }
			TapTile(mate); TapTile(blocked);
			Assert.True(Grid()[mate] != E && Grid()[blocked] != E);
			TapTile(mate);	// unmark
			List<int[]> path;
			// Each search gets a new seen set. If this layout has no dead end, the level is left
			// and started again for a new layout.
			while ((path = DeadEnd(Grid(), new HashSet<string>())) == null) {
				// no dead end on this layout: pause, back to the level select (yes), level 2 again
				Play.Tap(895, 237, 60);
				Play.Tap(480, 136, 60);
				Play.Tap(596, 460, 10);
				Play.Until(() => I("gameState") == 19, 200, "level select");
				StartLevel(1);
			}
			foreach (int[] p in path) { TapTile(p[0]); TapTile(p[1]); }
			Play.Until(() => Page(65), 60, "no more moves");
			Assert.Equal(1, I("gamePaused"));
			Play.Frames(50);
			Play.Tap(720, 380, 10);	// restart the level
			Assert.Equal(20, I("gameState"));
			Assert.Equal(12, Array.FindAll(Grid(), v => v != E).Length);
		}

		// a sequence of free pairs that leaves tiles and no free pair (single-layer boards)
		static List<int[]> DeadEnd(short[] g, HashSet<string> seen)
		{
			// Comma-joining the grid gives the key of a board state. A state already seen has been
			// searched without success, so it returns null.
			if (!seen.Add(string.Join(",", g))) return null;
			bool any = false, left = false;
			for (int a = 0; a < g.Length; a++) {
				if (g[a] == E) continue;
				left = true;
				for (int b = a + 1; b < g.Length; b++) {
					// Only tiles of the same animal that are both free under FreeIn can pair,
					// which prunes the search.
					if (g[b] != g[a] || !FreeIn(g, a) || !FreeIn(g, b)) continue;
					any = true;
					short[] h = (short[])g.Clone();
					h[a] = h[b] = E;
					List<int[]> rest = DeadEnd(h, seen);
					if (rest != null) { rest.Insert(0, new[] { a, b }); return rest; }
				}
			}
			// An empty list means a dead end is reached here. Null means either the board was
			// cleared or every move from this state failed.
			return !any && left ? new List<int[]>() : null;
		}

		static bool FreeIn(short[] g, int idx)
		{
			int x = idx % 9;
			// A tile is blocked only when both row neighbours are present. For index 10 (column 1)
			// that means tiles 9 and 11; tiles in column 0 or 8 are always free.
			return !(x > 0 && g[idx - 1] != E && x < 8 && g[idx + 1] != E);
		}

		[Fact]
		public void WinShowsSummaryRecordsScoreUnlocksNextKeptAfterRestart()
		{
			Level1();
			WinLevel1();
			int score = I("currentScore");
			Assert.True(score > 0);
			Assert.Equal(score, Convert.ToInt32(Play.Get(AmLock(0), "score")));
			Assert.Equal(1, Convert.ToInt32(Play.Get(AmLock(1), "unlocked")));
			Play.Tap(544, 380, 10);	// QUIT
			Play.Until(() => I("CurrentTask") == 4 && I("gameState") == 1, 200, "menu");
			Menu(false);
			Assert.Equal(1, Convert.ToInt32(Play.Get(AmLock(1), "unlocked")));
			Assert.Equal(score, Convert.ToInt32(Play.Get(AmLock(0), "score")));
		}

		// the clock of level 1 is 1200 frames (20 s)
		[Fact]
		public void TimeOutClearsGridLostSummaryRetry()
		{
			Level1();
			Play.Until(() => I("gameState") == 24, 1300, "time out");
			Play.Until(() => I("gameState") == 25 && Page(58), 300, "lost summary");
			// At time-out every tile is set to the eraser value.
			Assert.DoesNotContain(Grid(), v => v != E);
			Play.Tap(416, 364, 10);	// retry: the same level, no description
			Play.Until(() => I("gameState") == 20, 200, "retry");
			Assert.Equal(0, I("animahjong_currentLevel"));
			// The retry refills the level with all 12 tiles.
			Assert.Equal(12, Array.FindAll(Grid(), v => v != E).Length);
			Play.Until(() => I("gameState") == 21, 300, "play again");
			Assert.False(Page(11));
		}
	}
}
