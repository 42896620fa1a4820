using Sample;
using Sce.PlayStation.Core.Services;
using Xunit;

namespace PuzzleZoo.Tests
{
	// The shop overlay: coins through the billing stand-in, helper items for coins, using them in Animahjong,
	// the modal popup.
	public class ShopTests
	{
		static Game G { get { return AppMain.game; } }
		static int Page { get { return Play.Get<int>("shopThisPage"); } }
		static float Coins { get { return Play.Get<float>("targetCurrency"); } }
		static int StockAM(int item) { return G.articlesAM[item].howManyInStock; }

		// a page that has slid in and stays
		static bool Shown(int page)
		{
			return Play.Get<int>("shopDraw") != 0 && Page == page && Play.Get<float>("shopCurrentProgress") == 1 && Play.Get<float>("shopTargetProgress") == 1;
		}

		static bool Closed() { return Play.Get<int>("shopDraw") == 0; }

		static void ToMenu(bool fresh)
		{
			Play.Start(fresh);
			Play.Until(() => Play.Get<int>("CurrentTask") == 4 && Play.Get<int>("gameState") == 1, 1200, "main menu");
		}

		// a new player taps the locked Animahjong, then GET COINS: the coin page with the stand-in's prices
		static void ToCoinPage()
		{
			ToMenu(true);
			Play.Tap(480, 142);
			Play.Until(() => Shown(22), 120, "Animahjong locked page");
			Play.Tap(480, 400);
			// Waits for the prices too, so the price check that follows does not read them before
			// they arrive.
			Play.Until(() => Shown(45) && G.shop.didGotData(), 240, "coin page with prices");
		}

		// a product bought with the stand-in set to pay by this test only
		static void BuyPaid(int y)
		{
			float before = Coins;
			InAppPurchaseDialog.TestPays = true;
			try {
				Play.Tap(480, y);
				Play.Until(() => Coins > before, 120, "bought coins");
			} finally {
				InAppPurchaseDialog.TestPays = false;
			}
		}

		// from the main menu with Animahjong open: its first level, until the clock runs
		static void ToAnimahjongPlay()
		{
			Play.Tap(480, 142);
			Play.Until(() => Shown(39), 300, "Animahjong first info");
			Play.Tap(480, 300);
			Play.Until(Closed, 60, "info closed");
			Play.Tap(212, 40);
			Play.Until(() => Shown(11), 300, "level description");
			Play.Tap(480, 300);
			Play.Until(() => Play.Get<int>("gameState") == 21, 600, "Animahjong play");
		}

		const int PRODUCT0 = 110, PRODUCT1 = 180, PRODUCT3 = 280;	// y of the four rows' touch boxes (x 370-590)
		const int ADDTIME_X = 704, ADDTIME_Y = 368, PAIR_X = 704, PAIR_Y = 496;	// Animahjong helper buttons

		[Fact]
		public void UnpaidPurchaseGivesTheErrorPopupAndEachPopupAnswerGoesToItsOwnCaller()
		{
			ToCoinPage();
			Assert.Equal(new[] { "0.99", "2.99", "4.99", "9.99" }, new[] { G.shop.getProductPrice(0), G.shop.getProductPrice(1), G.shop.getProductPrice(2), G.shop.getProductPrice(3) });

			Play.Tap(480, PRODUCT0);
			Play.Until(() => Shown(64), 300, "error popup");
			Assert.Equal("ERROR ACCESSING SHOP.", G.popupCtrl.line4);
			Assert.Equal(0, Coins);

			Play.Tap(480, 460);	// OK: the coin page comes back, still no coins
			Play.Until(() => Shown(45), 120, "coin page again");
			Assert.Equal(0, Coins);

			// the OK of that popup is nobody's answer later: pausing Treasure Hunt keeps the game paused
			Play.Tap(480, 490);
			Play.Until(() => Shown(22), 120, "back to the locked page");
			Play.Tap(480, 490);
			Play.Until(Closed, 60, "menu");
			Play.Tap(180, 142);
			Play.Until(() => Play.Get<int>("gameState") == 27 && Play.Get<float>("currentFade") == 1, 300, "map");
			Play.Tap(270, 470);
			Play.Until(() => Shown(6), 300, "first stage description");
			Play.Tap(480, 490);
			Play.Until(() => Play.Get<int>("gameState") == 3 && Closed(), 600, "Treasure Hunt play");
			// 60 frames, so the pause has taken effect before the checks.
			Play.Tap(895, 237, 60);
			Assert.Equal(2, Play.Get<int>("CurrentTask"));
			Assert.Equal(1, Play.Get<int>("gamePaused"));

			// the pause menu's own question: No keeps the game paused, Yes quits to the menu
			Play.Tap(608, 264);
			Play.Until(() => Shown(64), 120, "quit question");
			Assert.Equal("LEVEL WILL BE LOST!", G.popupCtrl.line4);
			Play.Tap(364, 460);
			// The pause menu took the No, so the popup no longer holds an answer.
			Play.Until(() => Closed() && !G.popupCtrl.isAnswered(), 60, "the pause menu takes its No");
			Play.Frames(10);
			Assert.Equal(2, Play.Get<int>("CurrentTask"));
			Assert.Equal(1, Play.Get<int>("gamePaused"));
			Play.Tap(608, 264);
			Play.Until(() => Shown(64), 120, "quit question again");
			Play.Tap(596, 460);
			Play.Until(() => Play.Get<int>("CurrentTask") == 4, 120, "quit to the menu");
		}

		[Fact]
		public void PaidCoinPurchasesArriveAndAreKept()
		{
			ToCoinPage();
			BuyPaid(PRODUCT0);
			// Product 0 gives 10,000 coins, not enough for Animahjong.
			Assert.Equal(10000, Coins);
			Assert.False(G.isAnimahjongUnlocked());
			BuyPaid(PRODUCT3);
			// Product 3 adds 200,000: 10,000 + 200,000 = 210,000, and both modes open without
			// coins being spent.
			Assert.Equal(210000, Coins);
			Assert.True(G.isAnimahjongUnlocked() && G.isPuzzleModeUnlocked());
			Assert.Equal(0, G.shop.getProductCount(3));	// the ticket was consumed

			ToMenu(false);
			Assert.Equal(210000, Coins);
			Assert.True(G.isAnimahjongUnlocked());
		}

		[Fact]
		public void AHelperBoughtWithCoinsShowsItsHintOnceAndRechargesBeforeReuse()
		{
			ToCoinPage();
			BuyPaid(PRODUCT3);
			Play.Tap(480, 490);
			Play.Until(Closed, 60, "menu");
			ToAnimahjongPlay();

			Play.Tap(PAIR_X, PAIR_Y);	// none in stock: the item page
			Play.Until(() => Shown(47), 120, "item page");
			Play.Tap(480, 340);
			Assert.Equal(3, StockAM(0));
			// Three for 3,000: 200,000 - 3,000 = 197,000.
			Assert.Equal(197000, Coins);
			// At most 6 taps, so a missing item 0 fails at the asserts instead of looping.
			for (int i = 0; i < 6 && Play.Get<int>("currentShopItem") != 0; i++)	// the left arrow, on to the lives (item 0)
				Play.Tap(329, 212, 30);
			Play.Tap(480, 340);
			// The lives bought for another 3,000 bring the 5 of a new player to 8.
			Assert.Equal(8, Play.Get<int>("lives"));
			Play.Tap(480, 490);
			Play.Until(Closed, 60, "back to play");

			Play.Tap(PAIR_X, PAIR_Y);	// first use: its hint page with Use
			Play.Until(() => Shown(41), 120, "hint page");
			Play.Tap(580, 490);
			Play.Until(Closed, 60, "back to play");
			// One use takes one from stock: 3 becomes 2.
			Assert.Equal(2, StockAM(0));
			int a = G.animahjong_highlightedTile, b = G.animahjong_highlightedTile2;
			Assert.True(a >= 0 && b >= 0 && a != b && G.animahjong_currentGrid[a] == G.animahjong_currentGrid[b]);

			Play.Tap(PAIR_X, PAIR_Y);	// recharging: nothing
			Assert.Equal(2, StockAM(0));
			Play.Until(() => G.rechargingItems[0] == 0, 400, "recharged");
			Play.Tap(PAIR_X, PAIR_Y);	// no hint the second time
			Assert.True(Closed());
			Assert.Equal(1, StockAM(0));

			ToMenu(false);	// the purchases were saved
			Assert.Equal(194000, Coins);
			// 200,000 less two buys of 3,000 leaves 194,000. The stock is back at 3 and the lives
			// at 8: the purchases were saved, the two uses in play were not.
			Assert.Equal(3, StockAM(0));
			Assert.Equal(8, Play.Get<int>("lives"));
		}

		[Fact]
		public void TooFewCoinsForAHelperGoesToTheCoinPageAndBack()
		{
			ToCoinPage();
			BuyPaid(PRODUCT1);
			Assert.Equal(50000, Coins);
			Play.Tap(480, 490);
			Play.Until(() => Shown(22), 120, "back to the locked page");
			Play.Tap(480, 400);	// spend the 50,000 on Animahjong
			Play.Until(() => G.isAnimahjongUnlocked() && Closed(), 240, "Animahjong unlocked");
			// The unlock takes exactly the 50,000, leaving 0.
			Assert.Equal(0, Coins);
			ToAnimahjongPlay();

			Play.Tap(ADDTIME_X, ADDTIME_Y);
			Play.Until(() => Shown(47), 120, "item page");
			// With 0 coins the 3,000 price is not met.
			Play.Tap(480, 340);	// BUY does nothing without 3000 coins
			Assert.Equal(0, StockAM(1));
			Play.Tap(480, 420);	// GET COINS
			Play.Until(() => Shown(45), 120, "coin page");
			BuyPaid(PRODUCT0);
			Play.Tap(480, 490);
			Play.Until(() => Shown(47), 120, "item page again");
			Play.Tap(480, 340);
			Assert.Equal(3, StockAM(1));
			// 10,000 bought, less 3,000 for three items, is 7,000.
			Assert.Equal(7000, Coins);
			Play.Tap(480, 490);
			Play.Until(Closed, 60, "back to play");

			float t = Play.Get<float>("currentTime");
			Play.Tap(ADDTIME_X, ADDTIME_Y);	// add time: no hint page, straight on
			Assert.Equal(2, StockAM(1));
			// Added at once, within the tap's frames.
			Assert.True(Play.Get<float>("currentTime") > t + 1400);
		}
	}
}
