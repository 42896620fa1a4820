using System;
using System.Reflection;
using Sample;
using Xunit;

namespace PuzzleZoo.Tests
{
	// Treasure Hunt (gameMode 1): the map, a stage played by dragging rows and columns, win, lose, bonus stages, helpers
	public class TreasureHuntTests
	{
		/// <summary>
		/// Converted, so a field of any numeric type reads.
		/// </summary>
		static int I(string f) { return Convert.ToInt32(Play.Get(AppMain.game, f)); }
		/// <summary>
		/// Private, parameterless instance methods of Game; a wrong name leaves GetMethod null and
		/// throws.
		/// </summary>
		static object Call(string m) { return typeof(Game).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AppMain.game, null); }
		static int[] Extras(string f) { return (int[])Play.Get(Play.Get<object>("extras"), f); }
		static bool PageUp() { return I("shopDraw") != 0 && Play.Get<float>("shopCurrentProgress") == 1; }
		/// <summary>
		/// Taps only once the page has fully slid in.
		/// </summary>
		static void TapPage(int page, int x, int y) { Play.Until(() => PageUp() && I("shopThisPage") == page, 300, "page " + page); Play.Tap(x, y); }
		// the outcome popup of state 8 takes taps once the blocks have gone
		static void TapOutcome(int x, int y) { Play.Until(() => I("gameState") == 8 && I("safetydelay") <= 0 && Play.Get<float>("delay") <= -10 && (int)Call("isProgressFinishedCount") < 6, 900, "outcome"); Play.Tap(x, y); }

		// from the menu's left animal to the map
		static void ToMap(bool fresh = true)
		{
			Play.Start(fresh);
			Play.Until(() => I("CurrentTask") == 4 && I("gameState") == 1, 1200, "main menu");
			Play.Tap(180, 140);
			Play.Until(() => I("gameState") == 27 && Play.Get<float>("currentFade") == 1, 300, "map");
		}

		// world 1 on the map, the level description (GO), the stage's first moves
		static void StartStage()
		{
			Play.Tap(200, 450);
			Play.Until(() => I("gameState") == 7 && I("CurrentTask") == 2 && Play.Get<float>("currentFade") == 1, 300, "level description");
			GoOn();
		}

		// dismisses the page that shows (level description, hint) with its button, waits for play
		static void GoOn()
		{
			Play.Until(() => {
				// hint pages 32-43 have two buttons, the left one closes them
				if (PageUp() && Play.Get<float>("pageDismissDelay") == 0) Play.Tap(I("shopThisPage") >= 32 && I("shopThisPage") <= 43 ? 380 : 480, 490);
				return I("gameState") == 3;
			}, 1200, "play");
		}

		static int[,] Grid(out int w, out int h)
		{
			Array grid = (Array)Play.Get<object>("grid");
			w = I("currentWidth");
			h = I("currentHeight");
			int[,] t = new int[h, w];
			for (int r = 0; r < h; r++)
				for (int c = 0; c < w; c++) t[r, c] = Convert.ToInt32(Play.Get(grid.GetValue(r * 8 + c), "type"));
			return t;
		}

		// three in a line, as checkRow and checkCol see them: the chameleon (8) stands for any animal, and one that
		// leads takes the animal after it
		static bool Line(int a, int b, int c)
		{
			int ty = a == 8 ? b : a;
			// A negative type never starts a line. (8,2,2) and (2,8,2) match; (8,8,2) does not, as
			// the leader takes the 8 after it.
			return a >= 0 && (b == ty || b == 8) && (c == ty || c == 8);
		}

		// the animals standing three or more in a line
		static int Matched(int[,] t, int w, int h)
		{
			bool[,] m = new bool[h, w];
			for (int r = 0; r < h; r++)
				for (int c = 0; c < w; c++) {
					if (c + 2 < w && Line(t[r, c], t[r, c + 1], t[r, c + 2])) m[r, c] = m[r, c + 1] = m[r, c + 2] = true;
					// Cells in both a row and a column line count once: an L of five cells gives
					// 5.
					if (r + 2 < h && Line(t[r, c], t[r + 1, c], t[r + 2, c])) m[r, c] = m[r + 1, c] = m[r + 2, c] = true;
				}
			int n = 0;
			foreach (bool b in m) if (b) n++;
			return n;
		}

		// a slide of a row (k < h) or a column by dir cells, + right/down, - left/up: the drag as a touch script
		static string Drag(int k, int dir, int w, int h)
		{
			bool row = k < h;
			// A slide right or down starts at the first cell, left or up at the last.
			int x0 = row ? 69 + 90 * (dir > 0 ? 0 : w - 1) : 69 + 90 * (k - h);
			int y0 = row ? 60 + 90 * k : 60 + 90 * (dir > 0 ? 0 : h - 1);
			string s = "";
			// Frames 0 to 9 at 10 * dir px each: dir = 2 moves 180 px by frame 9.
			for (int f = 0; f <= 9; f++) s += f + " " + (x0 + (row ? 10 * dir * f : 0)) + " " + (y0 + (row ? 0 : 10 * dir * f)) + "\n";
			return s;
		}

		// the slide that matches the most animals (best) or none: of one cell, or further where no one-cell slide will do
		static string ChooseMove(bool best)
		{
			int w, h, most = best ? 0 : -1;
			int[,] t = Grid(out w, out h);
			string move = null;
			// d is the distance; dir takes only -d and +d. A distance needs d < the slid line's
			// length, so no slide is a full turn. Longer distances are tried only while nothing is
			// found.
			for (int d = 1; d < Math.Max(w, h) && move == null; d++)
				for (int k = 0; k < w + h; k++)
					for (int dir = -d; dir <= d && d < (k < h ? w : h); dir += 2 * d) {
						int[,] n = (int[,])t.Clone();
						// C# % keeps the dividend's sign, so w is added. With c = 0, dir = 1 and w
						// = 6: (-1 % 6 + 6) % 6 = 5.
						if (k < h) for (int c = 0; c < w; c++) n[k, c] = t[k, ((c - dir) % w + w) % w];
						else for (int r = 0; r < h; r++) n[r, k - h] = t[((r - dir) % h + h) % h, k - h];
						int m = Matched(n, w, h);
						// best needs strictly more than before (from 0), so ties keep the first
						// and a slide must match something. Otherwise the first slide matching
						// nothing is taken.
						if (best ? m > most : m == 0 && most < 0) { most = m; move = Drag(k, dir, w, h); }
					}
			// null when no slide at any distance qualifies.
			return move;
		}

		// the game takes a drag: nothing falls, explodes, slides or snaps back
		static bool Ready()
		{
			return I("gameState") == 3 && I("shopDraw") == 0 && (int)Call("countEmpty") == 0 && (int)Call("countExploding") == 0
				&& !(bool)Call("areThereAnyFallingBlocks") && (bool)Call("canScroll") && I("touchPosX") == -1 && Convert.ToInt32(Play.Get(Play.Get<object>("lastPos"), "rewind")) == 0;
		}

		// plays matches until the stage is over (gameState leaves 3)
		static void PlayToTheEnd(int maxFrames)
		{
			int frames = 0;
			while (I("gameState") == 3) {
				// The budget counts frames run, not moves.
				Assert.True(frames < maxFrames, "stage not over in " + maxFrames + " frames");
				// A page over play is closed; the tap runs 10 frames.
				if (PageUp()) { Play.Tap(480, 490); frames += 10; continue; }
				if (!Ready()) { Play.Frames(1); frames++; continue; }
				string move = ChooseMove(true);
				Assert.NotNull(move);
				Play.Touches(move);
				// 12 frames cover the 10-line drag.
				Play.Frames(12);
				frames += 12;
			}
		}

		// the map; a locked world opens for coins (here bought through the shop) and stays open; back to the menu
		[Fact]
		public void MapOpensALockedWorldForCoinsAndKeepsItOpen()
		{
			Sce.PlayStation.Core.Services.InAppPurchaseDialog.TestPays = true;
			try {
				ToMap();
				Assert.Equal(1, I("gameMode"));
				Play.Tap(150, 260);	// RATTY ROCK, locked
				TapPage(49, 480, 292);	// unlock, without the coins
				Play.Frames(10);
				// Without the coins the world stays locked.
				Assert.Equal(0, ((int[])Play.Get(Play.Get<object>("savegame"), "unlockedWorlds"))[1]);
				Play.Tap(480, 362);	// buy coins
				TapPage(45, 480, 110);	// 10,000 coins
				Play.Until(() => Play.Get<float>("targetCurrency") == 10000, 300, "coins bought");
				Play.Tap(480, 490);
				TapPage(49, 480, 292);
				Play.Until(() => I("gameState") == 7, 300, "the world's first stage");
				Assert.Equal(1, I("currentWorld"));
				// Opening the world took the 10,000 bought.
				Assert.Equal(0f, Play.Get<float>("targetCurrency"));
			} finally {
				Sce.PlayStation.Core.Services.InAppPurchaseDialog.TestPays = false;
			}
			ToMap(false);
			Assert.Equal(1, ((int[])Play.Get(Play.Get<object>("savegame"), "unlockedWorlds"))[1]);
			Assert.Equal(0f, Play.Get<float>("targetCurrency"));
			Play.Tap(930, 520);	// back
			Play.Until(() => I("CurrentTask") == 4 && Play.Get<float>("currentFade") == 1, 300, "menu");
		}

		// a drag that matches nothing snaps back; a match explodes with score and coins; pause, resume, quit to the map
		[Fact]
		public void DraggingARowOrColumnMatchesOrSnapsBack()
		{
			int w, h;
			ToMap();
			StartStage();
			int[,] before = Grid(out w, out h);
			// A slide matching nothing, to see the grid come back unchanged.
			Play.Touches(ChooseMove(false));
			Play.Frames(12);
			Play.Until(Ready, 300, "snapped back");
			Assert.Equal(before, Grid(out w, out h));
			Play.Touches(ChooseMove(true));
			Play.Frames(12);
			Play.Until(() => I("currentScore") > 0 && ((int[])Play.Get<object>("gainedTreasures"))[2] > 0, 300, "score and coins");
			// the clock runs down, once the time each match adds is used up
			Play.Until(() => Play.Get<float>("currentTime") < 5400, 900, "the clock");
			Play.Tap(895, 237);	// pause
			Assert.Equal(1, I("gamePaused"));
			float time = Play.Get<float>("currentTime");
			Play.Frames(60);
			Assert.Equal(time, Play.Get<float>("currentTime"));
			Play.Tap(352, 264);	// resume
			Play.Until(() => I("gamePaused") == 0, 120, "resumed");
			Play.Until(Ready, 300, "ready");
			Play.Tap(895, 237);
			Play.Until(() => Play.Get<float>("currentFade") == 0, 120, "paused");
			Play.Tap(480, 136);	// to the map
			TapPage(64, 596, 460);	// yes
			Play.Until(() => I("gameState") == 27, 300, "map");
		}

		// the target reached wins; the stage is recorded and saved; NEXT opens the next stage, also after a restart
		[Fact]
		public void ReachingTheTargetWinsAndNextOpensTheNextStage()
		{
			ToMap();
			StartStage();
			PlayToTheEnd(4000);
			Assert.Equal(8, I("gameState"));
			Assert.Equal(4, I("levelOutcome"));
			TapOutcome(480, 475);
			Play.Until(() => I("gameState") == 6, 300, "score screen");
			float coins = Play.Get<float>("targetCurrency");
			Assert.True(coins > 0);
			Assert.True(I("freemodeHiscore") >= 16000);
			Play.Frames(30);
			Play.Tap(275, 500);	// NEXT
			Play.Until(() => I("gameState") == 7, 300, "next stage");
			Assert.Equal(1, I("currentStage"));
			// The first stage won is recorded in world 1's progress.
			Assert.Equal(1, Extras("worldsProgress")[0]);
			int hiscore = I("freemodeHiscore");
			ToMap(false);
			Assert.Equal(coins, Play.Get<float>("targetCurrency"));
			Assert.Equal(hiscore, I("freemodeHiscore"));
			StartStage();
			Assert.Equal(1, I("currentStage"));
		}

		// the clock runs out: the stage is lost, a life goes and stays gone; retry plays the stage again
		[Fact]
		public void WhenTheClockRunsOutALifeIsLost()
		{
			ToMap();
			StartStage();
			// No moves are made, so the clock runs out.
			Play.Until(() => I("gameState") != 3, 5600, "time out");
			Assert.Equal(5, I("levelOutcome"));
			TapOutcome(480, 475);
			Play.Until(() => I("gameState") == 6, 300, "score screen");
			Assert.Equal(4, I("lives"));
			Play.Frames(30);
			Play.Tap(275, 500);	// retry
			Play.Until(() => I("gameState") == 7, 300, "the stage again");
			Assert.Equal(0, I("currentStage"));
			// Retry restores the full clock.
			Assert.Equal(5400f, Play.Get<float>("currentTime"));
			ToMap(false);
			Assert.Equal(4, I("lives"));
		}

		// world 1 ends with a pick-3 bonus: an egg without an eagle costs a try, an eagle gives treasure and coins
		[Fact]
		public void WorldOneEndsWithAPick3Bonus()
		{
			ToMap();
			StartStage();
			// Five stages are won; the next one is the bonus.
			for (int stage = 0; stage < 5; stage++) {
				PlayToTheEnd(4000);
				TapOutcome(480, 475);
				Play.Until(() => I("gameState") == 6, 300, "score screen");
				Play.Frames(30);
				Play.Tap(275, 500);
				GoOn();
			}
			Assert.True((bool)Call("isPick3Bonus"));
			Array grid = (Array)Play.Get<object>("grid");
			int eagle = -1, empty = -1;
			// Cells in the left four columns of the first four rows; empty keeps the last one that
			// is not the eagle.
			for (int i = 0; i < 32; i++)
				if (i % 8 < 4) { if (Convert.ToInt32(Play.Get(grid.GetValue(i), "data")) == 17) eagle = i; else empty = i; }
			uint[] treasures = (uint[])Play.Get(Play.Get<object>("savegame"), "treasures");
			uint greenGems = treasures[0];
			// Pick-3 cells are 90 px apart from 159, 150.
			Play.Tap(159 + 90 * (empty % 8), 150 + 90 * (empty / 8));
			// The wrong egg costs one try, and play goes on.
			Play.Until(() => I("pick3BonusTries") == 2, 300, "a try used");
			Play.Frames(60);
			Assert.Equal(3, I("gameState"));
			Play.Tap(159 + 90 * (eagle % 8), 150 + 90 * (eagle / 8));
			Play.Until(() => I("gameState") == 8, 300, "the eagle");
			Assert.Equal(2, I("pick3BonusOutcome"));
			// The eagle gives three green gems.
			Assert.Equal(greenGems + 3, treasures[0]);
			TapOutcome(480, 445);
			Play.Until(() => I("gameState") == 6, 300, "score screen");
			Assert.Equal(500, ((int[])Play.Get<object>("gainedTreasures"))[2]);
			Play.Frames(30);
			Play.Tap(275, 500);	// the world is done: back to the map
			Play.Until(() => I("gameState") == 27, 300, "map");
			Assert.Equal(1, Extras("worldsFinished")[0]);
		}

		// a helper none of which is held: three bought for 3,000 coins on the items page, then used through its hint page
		static void BuyAndUse(int x, int y, int hint)
		{
			Play.Until(Ready, 300, "ready");
			Play.Tap(x, y);
			// The items page's BUY takes three for 3,000.
			TapPage(47, 480, 346);
			Play.Tap(480, 490);
			Play.Until(() => I("shopDraw") == 0, 300, "back to play");
			Play.Tap(x, y);
			Play.Until(() => PageUp() && I("shopThisPage") == hint, 300, "hint page " + hint);
			// One frame after Use, so the caller sees the effect's start.
			Play.Tap(580, 490, 1);
		}

		// a helper button opens the items page when none is held, and uses one held: STOP THE CLOCK (25 seconds more), CLEAR THE TABLE,
		// NO SNAP-BACK, AUTO HELP, no more than two at once
		[Fact]
		public void HelperButtonsUseTheItemsThePlayerHolds()
		{
			Sce.PlayStation.Core.Services.InAppPurchaseDialog.TestPays = true;
			try {
				ToMap();
				Play.Tap(150, 260);
				TapPage(49, 480, 362);	// buy coins
				TapPage(45, 480, 110);
				Play.Until(() => Play.Get<float>("targetCurrency") == 10000, 300, "coins bought");
				Play.Tap(480, 490);
				TapPage(49, 480, 292);	// RATTY ROCK opens, its first stage has helpers
				Play.Until(() => I("gameState") == 7 && Play.Get<float>("currentFade") == 1, 600, "stage");
				GoOn();
				Assert.Equal(4, I("currentMaxHelpers"));
				Play.Tap(704, 368);	// STOP THE CLOCK, none held
				TapPage(47, 480, 424);	// coins for items
				TapPage(45, 480, 228);
				// The second coin product brings the total to 90,000.
				Play.Until(() => Play.Get<float>("targetCurrency") == 90000, 300, "coins bought");
				Play.Tap(480, 490);
				TapPage(47, 480, 346);	// three of them
				object clock = ((Array)Play.Get<object>("articles")).GetValue(0);
				Assert.Equal(3, Convert.ToInt32(Play.Get(clock, "howManyInStock")));
				Play.Tap(480, 490);
				Play.Until(() => I("shopDraw") == 0, 300, "back to play");
				float time = Play.Get<float>("currentTime");
				Play.Tap(704, 368);
				TapPage(32, 580, 490);	// use it
				Play.Until(() => Play.Get<float>("currentTime") > time + 1000, 120, "25 seconds more");
				Assert.Equal(2, Convert.ToInt32(Play.Get(clock, "howManyInStock")));

				// CLEAR THE TABLE: every block goes; NO SNAP-BACK: a slide that matches nothing stays
				Func<int, int, bool> going = (r, c) => Convert.ToInt32(Play.Get(((Array)Play.Get<object>("grid")).GetValue(r * 8 + c), "remove")) == 1;
				BuyAndUse(840, 368, 33);
				// Only 10 frames: every block is marked for removal right after use.
				Play.Until(() => { for (int r = 0; r < I("currentHeight"); r++) for (int c = 0; c < I("currentWidth"); c++) if (!going(r, c)) return false; return true; }, 10, "table cleared");
				// Pages that show while the table refills are closed.
				Play.Until(() => { if (PageUp()) Play.Tap(480, 490); return Ready(); }, 900, "the table again");
				BuyAndUse(840, 496, 36);
				Play.Until(Ready, 300, "ready");
				int w, h;
				int[,] before = Grid(out w, out h);
				Play.Touches(ChooseMove(false));
				Play.Frames(12);
				Play.Until(Ready, 300, "slid");
				// With NO SNAP-BACK the slide stays.
				Assert.NotEqual(before, Grid(out w, out h));

				// AUTO HELP too: two are active, so the clock (held, recharged) cannot be used
				BuyAndUse(704, 496, 34);
				Play.Until(Ready, 300, "ready");
				Play.Tap(704, 368);
				// No items page opens, since one is held.
				Assert.Equal(0, I("shopDraw"));
				Assert.Equal(2, Convert.ToInt32(Play.Get(clock, "howManyInStock")));
				// Four helpers at 3,000 each: 90,000 - 12,000 = 78,000.
				Assert.Equal(78000, Play.Get<float>("targetCurrency"));
			} finally {
				Sce.PlayStation.Core.Services.InAppPurchaseDialog.TestPays = false;
			}
		}
	}
}
