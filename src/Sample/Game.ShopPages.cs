/*
 * Draws the shop's modal pages, one page per method, once per frame: the locked-mode prompt, the
 * out-of-lives prompt, the coin packs, the free-coin actions and the two single-article stores.
 * Each page draws its text and sprites, tests touches against fixed rectangles, and leaves by
 * calling hideShop and setting shopNextPage to the page to show next. Purchases subtract only from
 * targetCurrency, while the bank figure shows currentCurrency; closing a page copies the target
 * into the displayed value. drawAMLocked and drawTHLocked share drawAMLockedDelay as a frame
 * countdown: -1 means idle, and the purchase is applied only when the count reaches zero.
 */
using System;

// Use this for PlayStation(R)Mobile SDK
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Audio;

namespace Sample
{
	public partial class Game
	{
		/// <summary>
		/// Page 22 locks one mode and page 25 the other, and the text varies with page. canunlock
		/// is set when savegame.treasures[5] qualifies: any nonzero value for page 22, exactly 2
		/// for page 25. Otherwise the player may pay 50000 coins. In both cases a click starts a
		/// 90-frame countdown in drawAMLockedDelay, and the unlock is written and saved only when
		/// that countdown reaches zero.
		/// </summary>
		private void drawAMLocked( float cx, float cy, float w, float h, int page )
		{
			int canunlock = 0;
			string coins;
			float dx = 0;
			float dh = 64;
			// The elephant sprite is drawn in silCol while locked and in fullCol once it can be
			// unlocked. During the countdown, modCol replaces both.
			limeVECTOR4 col = silCol;
			// Stored so that drawBuyMoreItems can send the player back to this page after buying
			// coins.
			enteredFrom = page;
			
			if (savegame.treasures[5] != 0)
			{
				if (page == 22 && savegame.treasures[5] >= 1)
				{
					canunlock = 1;
					col = fullCol;
				}
				
				if (page == 25 && savegame.treasures[5] == 2)
				{
					canunlock = 1;
					col = fullCol;
				}
				
				if (canunlock != 0)
				if (drawAMLockedDelay >= 0)
				{
					// The animation runs only when unlocking by treasure. It is driven by the
					// remaining frames, counting up from 120 minus the delay. With a delay of 90,
					// dx = 30·30·30/1000 = 27, so the sprite drops 27 px, and the drop grows
					// cubically as the countdown runs out.
					dx = (120-drawAMLockedDelay) *  (120-drawAMLockedDelay) *(120-drawAMLockedDelay)/1000;
					
					// The sprite size swells from 64 px toward 96 px along a quarter sine. With a
					// delay of 90, the size is 64 + 32·sin(π/8) ≈ 76.
					dh = 64 + 32*(float)Math.Sin(PI/2 * (120-drawAMLockedDelay)/120f);

					// All four channels scale with the remaining delay, so the sprite fades from
					// 0.75 at 90 frames to zero.
					modCol.x = modCol.y = modCol.z = modCol.w = drawAMLockedDelay/120f;
					col = modCol;
				}				
			}
		
			if (page == 22)
			{
				str="ANIMAHJONG IS LOCKED!";
				DrawFONTOutline(ref Font54, ref str, cx,cy-190, 1, 1, ref fadeCol);
			}
			else
			if (page == 25)
			{
				str="PUZZLE MODE IS LOCKED!";
				DrawFONTOutline(ref Font54, ref str, cx,cy-190, 1, 1, ref fadeCol);
			}
				
			if (canunlock == 0)
			{
				if (page == 22)
				{
					str="PLAY TREASURE HUNT AND";
					DrawFONTOutline(ref Font26, ref str, cx,cy-130, 1, 1, ref fadeCol);
				}
				else
				if (page == 25)
				{
					str="PLAY ANIMAHJONG AND";
					DrawFONTOutline(ref Font26, ref str, cx,cy-130, 1, 1, ref fadeCol);
				}
				
				str="FIND THE GOLDEN ELEPHANT";
				DrawFONTOutline(ref Font26, ref str, cx,cy-100, 1, 1, ref fadeCol);
				str="TO UNLOCK IT!";
				DrawFONTOutline(ref Font26, ref str, cx,cy-70, 1, 1, ref fadeCol);
				str="OR YOU CAN SPEND 50000 COINS";
				DrawFONTOutline(ref Font26, ref str, cx,cy+20, 1, 1, ref fadeCol);
				str="TO UNLOCK IT RIGHT NOW";
				DrawFONTOutline(ref Font26, ref str, cx,cy+50, 1, 1, ref fadeCol);

				
				str = "TO UNLOCK IT";
				str = "RIGHT NOW";
				// Below 50000 target coins, the button sends the player to the coin-purchase page
				// (45). pageAfterBuyCoins records this page so the flow can return here.
				if (targetCurrency < 50000)
				{
					limeDrawSprite(ref shopTexture, (cx-160)+39, 30+(cy-260)+ 342, 256, 64, 30.0f/(32*2), 0/2.0f, 0.25f, 1.0f/16.0f, ref fadeCol);

					// A click counts only while no countdown is running (delay -1 or 0), so one
					// purchase cannot be started twice.
					if (isBoxClicked(370,30+(cy-260)+342, 220, 64))
					if (drawAMLockedDelay <= 0)
					{
						if (!settings.soundsDisabled)
							limePlaySound(ref sfxs[31], 1, 1, 0);
						
						shopNextPage = 45;
						hideShop();
						pageAfterBuyCoins = page;
						shop.getItemsInfo();									
					}
				}
				else
				{
					float sh = 1;

					// This is the same button rectangle as the branch above, drawn with a
					// different sprite cell (v = 1/8). Paying deducts 50000 from targetCurrency at
					// once and starts the 90-frame countdown that performs the unlock.
					limeDrawSprite(ref shopTexture, (cx-160)+39, 30+(cy-260)+ 342, 256, 64, 30.0f/(32*2), 1/8.0f, 0.25f, 1.0f/16.0f, ref fadeCol);

					if (isBoxClicked(370,30+(cy-260)+342, 220, 64))
					if (drawAMLockedDelay <= 0)
					{
						if (!settings.soundsDisabled)
							limePlaySound(ref sfxs[31], 1, 1, 0);
						
						drawAMLockedDelay = 90;
					
						targetCurrency -= 50000;		
					}
				}
			}
			else
			{
				str="GREAT! YOU HAVE THE";
				DrawFONTOutline(ref Font26, ref str, cx,cy-130, 1, 1, ref fadeCol);
				
				str="GOLDEN ELEPHANT!";
				DrawFONTOutline(ref Font26, ref str, cx,cy-100, 1, 1, ref fadeCol);
				
				str = "STROKE HIS NOSE";
				DrawFONTOutline(ref Font26, ref str, cx,cy+50, 1, 1, ref fadeCol);
				
				// The hint sprite sits beside the elephant. The elephant's hit box below uses the
				// same dh and dx as its drawn position, so the touch area follows the animation.
				limeDrawSprite(ref treasureChestBlackedOutTexture, cx+32, cy-36, 48, 48, 60.0f/64.0f, 1/2.0f, 1.0f/16.0f, 2.0f/16.0f, ref fadeCol);
				
				
				if (page == 22)
				{
					str="TO UNLOCK ANIMAHJONG!";
					DrawFONTOutline(ref Font26, ref str, cx,cy+80, 1, 1, ref fadeCol);
				}
				else
				if (page == 25)
				{
					str="TO UNLOCK PUZZLE MODE!";
					DrawFONTOutline(ref Font26, ref str, cx,cy+80, 1, 1, ref fadeCol);
				}

				// Touching the elephant only starts the countdown and plays the sound. The unlock
				// itself happens when the timer expires.
				if (isBoxClicked(cx-dh/2, cy-45-dh/2 + dx + 40, dh, dh))
				{
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[31], 1, 1, 0);
				
					drawAMLockedDelay = 90;
				}
			}
			
			coins = ((int)currentCurrency).ToString();
			
			limeDrawSprite(ref scaledTexture,cx - w/2 + 12+2-12-5-100,cy+h/2-26-12+4, 50,50, 163.0f/256.0f, 71.0f/384.0f, 25.0f/256.0f, 50.0f/384.0f, ref fadeCol);
			
			DrawFONTOutline(ref Font26, ref coins,cx - w/2 + 12+2 + 26+10-100,cy+h/2-26+2+3-8, 0, 1, ref fadeCol);
			
			
			// The close button is drawn and tested only once the displayed coin count has caught
			// up with the target.
			if ( currentCurrency == targetCurrency)
			if (drawBigButton(4,cx,cy+h/2+30, 0,0) == true)
			{
				if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[31], 1, 1, 0);
				hideShop();
				shopNextPage = 0;

				gamePaused = 0;
				
				if (currentCurrency != targetCurrency)
				{
					currentCurrency = targetCurrency;
				}
			}


			limeDrawSprite(ref blocks2Texture, cx-dh/2, cy-45-dh/2 + dx + 40, dh, dh, 10.0f/16.0f, 7.0f/TILESPERBLOCKS2-PIXELW, 1.0f/8.0f, 1.0f/TILESPERBLOCKS2, ref col);
			
			// The timer ticks once per call. When it reaches zero, the mode flag is set to
			// UNLOCKEDVAL and both save files are written. The delay returns to -1 only on the
			// coin path. On the treasure path it stays at 0.
			if (drawAMLockedDelay > 0)
			{
				drawAMLockedDelay--;
				if (drawAMLockedDelay <= 0)
				{
					if (canunlock == 0)
					{
						drawAMLockedDelay = -1;	
					}
					hideShop();
					shopNextPage = 0;
					gamePaused = 0;
					
					if (page == 22)
					{
						extras.unlockedAnimahong = UNLOCKEDVAL;
					}
					else
					if (page == 25)
					{
						extras.unlockedPuzzleMode = UNLOCKEDVAL;
					}			
					
					if (currentCurrency != targetCurrency)
						currentCurrency = targetCurrency;
					saveExtras();
					saveData();
				}
			}
		}
		
		/// <summary>
		/// Shown when no lives remain. Paying 3000 coins starts a 120-frame countdown in the shared
		/// drawAMLockedDelay, and lives are set to 3 when it expires. If the target is below 3000,
		/// the button instead leads to page 21.
		/// </summary>
		private void drawTHLocked( float cx, float cy, float w, float h, int page )
		{
			string text;
			enteredFrom = page;
		
			str="NO LIVES LEFT!";
			DrawFONTOutline(ref Font26, ref str, cx,cy-190, 1, 1, ref fadeCol);
				
			str="YOU CAN USE";
			DrawFONTOutline(ref Font20, ref str, cx,cy+30, 1, 1, ref fadeCol);
			str="3000 COINS";
			DrawFONTOutline(ref Font20, ref str, cx,cy+50, 1, 1, ref fadeCol);
			str="TO GET MORE";
			DrawFONTOutline(ref Font20, ref str, cx,cy+70, 1, 1, ref fadeCol);
			
			float sh;
			float sw;
			
			if (targetCurrency < 3000)
			{
				sh = 1;
			
				str = "GET MORE COINS";
				// The touch width comes from MyFont's string width, although the text is drawn
				// with Font26. The rectangle is 20 px tall and starts at the text's y.
				sw = limeGetStringWidth(ref MyFont, str)*sh;
				
				DrawFONTOutline(ref Font26, ref str, cx,cy+130, 1, sh, ref fadeCol);

				if (isBoxClicked(cx-sw/2,cy+130, sw,20))
				{
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
					hideShop();
				
					shopNextPage = 21;
				}
			}
			else
			{
				sh = 1;
			
				str = "GET MORE LIVES";
				sw = limeGetStringWidth(ref MyFont, str)*sh;
				
				// The label is drawn in fadedCol while a countdown is running. Clicks are accepted
				// only when the delay is exactly -1.
				if (drawAMLockedDelay == -1)
					DrawFONTOutline(ref Font26, ref str, cx,cy+130, 1, 1, ref fadeCol);
				else
					DrawFONTOutline(ref Font26, ref str, cx,cy+130, 1, 1, ref fadedCol);

				if (isBoxClicked(cx-sw/2,cy+130, sw,20))
				if (drawAMLockedDelay == -1)
				{
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
				
					drawAMLockedDelay = 120;
				
					targetCurrency -= 3000;		
				}
			}
			
			text = ((int)currentCurrency).ToString();
			
			limeDrawSprite(ref blocks2Texture,cx - w/2 + 12+2,cy+h/2-26, 24,24, 3.0f/12.0f, 7.0f/TILESPERBLOCKS2, 1.0f/8.0f, 1.0f/TILESPERBLOCKS2, ref fadeCol);
			
			DrawFONTOutline(ref Font26, ref text,cx - w/2 + 12+2 + 26,cy+h/2-26, 0, 1, ref fadeCol);
			
			
			if (drawSmallButton(4,cx,cy+h/2, 0,0) == true)
			{
				if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
				hideShop();
				shopNextPage = 0;

				gamePaused = 0;
				
				if (currentCurrency != targetCurrency)
				{
					currentCurrency = targetCurrency;
				}
			}

			limeDrawSprite(ref scaledTexture,cx - 32-64, cy-45-64, 128,128, 40.0f/64.0f, 2.0f/6.0f, 1.0f/8.0f, 1.0f/6.0f, ref fadeCol);


			// Shows the current lives count on the life icon.
			text = lives + "";
			
			DrawFONTOutline(ref Font26, ref text,cx+22+10, cy-45-64+64-16, 0, 1, ref fadeCol);
			
			// On expiry the delay goes back to -1, which re-enables the buy button on a later
			// visit.
			if (drawAMLockedDelay > 0)
			{
				drawAMLockedDelay--;
				if (drawAMLockedDelay <= 0)
				{
					drawAMLockedDelay = -1;
					hideShop();
					shopNextPage = 0;
					gamePaused = 0;
					
					lives = 3;
					
					if (currentCurrency != targetCurrency)
						currentCurrency = targetCurrency;
				}
			}
		}
		
		/// <summary>
		/// Two fixed coin packs are offered. A touch in either 200×20 rectangle adds the pack's
		/// coins to targetCurrency directly.
		/// </summary>
		private void drawBuyMoreItems( float cx, float cy, float w, float h )
		{
			str = "GET MORE";
			limeDrawFONT(ref MyFont, ref str, cx, cy-100, 1, 0.8f, ref fadeCol);

			str = "3000 COINS FOR 0.69";
			limeDrawFONT(ref MyFont, ref str, cx, cy-60, 1, 0.8f, ref fadeCol);
			
			str = "30000 COINS FOR 2.99";
			limeDrawFONT(ref MyFont, ref str, cx, cy-60+40, 1, 0.8f, ref fadeCol);
			
			if (isBoxClicked(cx-100,cy-60, 200, 20))
			{
				targetCurrency+=3000;
			}
			
			if (isBoxClicked(cx-100,cy-20, 200, 20))
			{
				targetCurrency+=30000;
			}
			
			str = ((int)currentCurrency).ToString();
			
			limeDrawSprite(ref blocks2Texture,cx - w/2 + 12+2,cy+h/2-26, 24,24, 3.0f/12.0f, 7.0f/TILESPERBLOCKS2, 1.0f/8.0f, 1.0f/TILESPERBLOCKS2, ref fadeCol);
			
			limeDrawFONT(ref MyFont, ref str,cx - w/2 + 12+2 + 26,cy+h/2-26, 0, 0.8f, ref fadeCol);
			
			if (drawSmallButton(5,cx,cy+h/2, 0,0) == true)
			{
				hideShop();
				if (!settings.soundsDisabled)
					limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
				
				// Closing from mode select or the score screen returns to the page recorded in
				// enteredFrom and resets the shared countdown to -1. Otherwise the next page
				// depends on gameMode (2 or 24). A shop opened while paused overrides both choices
				// and simply closes.
				if (isInMenu(TASK_MODESELECT) || gameState == GAMESTATE_PRESENTSCORE)
				{
					shopNextPage = enteredFrom;
					drawAMLockedDelay = -1;
				}
				else
				{
					if (gameMode == 1)
						shopNextPage = 2;
					else
						shopNextPage = 24;
				}
				
				if (shopWhilePaused != 0)
				{
					shopNextPage = 0;
					targetFade = 0;	
				}
				
				if (currentCurrency != targetCurrency)
					currentCurrency = targetCurrency;
			}
		}
		
		/// <summary>
		/// Lists actions that award coins. An action whose claimedItems flag is nonzero is drawn in
		/// inactiveCol. Only two actions change state: each sets its flag, adds coins to both
		/// currentCurrency and targetCurrency so no count-up animation runs, and saves both files.
		/// </summary>
		private void drawGetFreeCoins( float cx, float cy, float w, float h )
		{
			// Subtracting this negative offset moves every label 10 px down. For example, the
			// first line lands at cy-190. The hit boxes keep the unshifted y, so the box at
			// cy-200, 40 px tall, covers both lines of each entry.
			int fMINUS10COINSy = -10;
			limeVECTOR4 col;
		
			col = extras.claimedItems.rateMe == 0? fadeCol:inactiveCol;
			str = "RATE ME";				
		
			DrawFONTOutline(ref Font26, ref str, cx, cy-200-fMINUS10COINSy, 1, 0.8f, ref col);
		
			str = "FOR 500 COINS";				
		
			DrawFONTOutline(ref Font26, ref str, cx, cy-180-fMINUS10COINSy, 1, 0.8f, ref col);
		
			
			
			col = extras.claimedItems.sendToFriend == 0? fadeCol:inactiveCol;
			str = "SEND TO A FRIEND";				
		
			DrawFONTOutline(ref Font26, ref str, cx, cy-140-fMINUS10COINSy, 1, 0.8f, ref col);
		
			str = "FOR 100 COINS";				
		
			DrawFONTOutline(ref Font26, ref str, cx, cy-120-fMINUS10COINSy, 1, 0.8f, ref col);
		
			col = extras.claimedItems.likeUs == 0? fadeCol:inactiveCol;
			str = "LIKE US ON FACEBOOK";				
		
			DrawFONTOutline(ref Font26, ref str, cx, cy-80-fMINUS10COINSy, 1, 0.8f, ref col);
		
			str = "FOR 1000 COINS";				
		
			DrawFONTOutline(ref Font26, ref str, cx, cy-60-fMINUS10COINSy, 1, 0.8f, ref col);
		
			col = extras.claimedItems.checkOpenfeint == 0? fadeCol:inactiveCol;
			str = "CHECK OUT OPENFEINT";				
		
			DrawFONTOutline(ref Font26, ref str, cx, cy-20-fMINUS10COINSy, 1, 0.8f, ref col);
		
			str = "FOR 500 COINS";				
		
			DrawFONTOutline(ref Font26, ref str, cx, cy-0-fMINUS10COINSy, 1, 0.8f, ref col);
		
		
			col = fadeCol;
			str = "COMPLETE AN ACTION";				
		
			DrawFONTOutline(ref Font26, ref str, cx, cy+40-fMINUS10COINSy, 1, 0.8f, ref col);
		
			str = "FOR MORE COINS";				
		
			DrawFONTOutline(ref Font26, ref str, cx, cy+60-fMINUS10COINSy, 1, 0.8f, ref col);
		
			if (extras.claimedItems.rateMe == 0)
			{
				if (isBoxClicked(50, cy-200, 220, 40))
				{
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
				}
			}
			
			if (isBoxClicked(50, cy-140, 220, 40))
			{
				if (!settings.soundsDisabled)
					limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
			}
			
			if (extras.claimedItems.likeUs == 0)
			{
				if (isBoxClicked(50, cy-80, 220, 40))
				{
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
					extras.claimedItems.likeUs = 1;
					// The claimed flag is set before saving, so the reward cannot be granted
					// twice.
					currentCurrency = targetCurrency = currentCurrency + 1000;
					saveData();
					saveExtras();
				}
			}
		
			if (extras.claimedItems.checkOpenfeint == 0)
			{
				if (isBoxClicked(50, cy-20, 220, 40))
				{
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
					extras.claimedItems.checkOpenfeint = 1;
					currentCurrency = targetCurrency = currentCurrency + 500;
					saveData();
					saveExtras();
		
				}
			}
		
		
			if (isBoxClicked(50, cy+40, 220, 40))
			{
				if (!settings.soundsDisabled)
					limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
			}
			
			
			
			if (drawSmallButton(5,cx,cy+h/2, 0,0) == true)
			{
				mainMenuCurrentMenu = 0;

				if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
				hideShop();
				shopNextPage = 0;
				
				gamePaused = 0;
				
				if (currentCurrency != targetCurrency)
				{
					currentCurrency = targetCurrency;
				}
			}
			
		}
		
		/// <summary>
		/// A one-article store: the loop runs once, with i = 0, for the article indexed by
		/// articleToBuy. A purchase adds perPack to the stock and deducts the price from
		/// targetCurrency. If the price is too high, "NOT ENOUGH COINS!" shows for 120 frames.
		/// </summary>
		private void drawBuyMore( float cx, float cy, float w, float h )
		{
			string str = "GET MORE";
			limeDrawFONT(ref MyFont, ref str, cx, cy-h/2 + 5, 1, 1.0f, ref fadeCol);
			str = "BANK";
			limeDrawFONT(ref MyFont, ref str, cx, cy-h/2 + 10-5+60-19, 1, 1.0f, ref fadeCol);

			
			str = ((int)currentCurrency).ToString();
		
			// wc1 is the width of the icon plus the number, used to centre both.
			float wc1 = limeGetStringWidth(ref MyFont, str)*1.0f+24;
			
			limeDrawSprite(ref blocks2Texture,cx - wc1/2,cy-h/2 + 21-16+70, 24,24, 3.0f/12.0f, 7.0f/TILESPERBLOCKS2, 1.0f/8.0f, 1.0f/TILESPERBLOCKS2, ref fadeCol);
			
			limeDrawFONT(ref MyFont, ref str,cx - wc1/2 + 24,cy-h/2 + 10-5+70 -4, 0, 1.0f, ref fadeCol);

			
			int i,p;
			
			i=0;
			for (i=0;i<1;i++)
			{
				p = articleToBuy;
			
				drawArticle(cx, cy-h/2+130+32 + i*85, p, 4, 1.0f);
				// The buy test fires only when the previous touch X is -1 and the displayed coins
				// equal the target. With i = 0, the box spans x from cx-w/2+18 to cx-w/2+114 and y
				// from cy-h/2+130 to cy-h/2+194.
				if (limeLastTouchScreenX[0] == -1 )	
				if (currentCurrency == targetCurrency)	
				if (limeTouchScreenX[0] > cx - w/2 + 50+ i%2*140-32)
				if (limeTouchScreenX[0] < cx - w/2 + 50 + i%2*140+32+64)
				if (limeTouchScreenY[0] > cy-h/2+130+32 + i*80-32)
				if (limeTouchScreenY[0] < cy-h/2+130+32+ i*80+32)
				{
					if (articles[p].price > targetCurrency)
					{
						showNotEnoughDelay = 120;
					}
					else
					{
						if (!settings.soundsDisabled)
							limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
						articles[p].howManyInStock+=articles[p].perPack;
						targetCurrency-=articles[p].price;								
					}
				}
			}
			
			if (showNotEnoughDelay != 0){
				str = "NOT ENOUGH COINS!";
				limeDrawFONT(ref MyFont, ref str, cx, cy-h/2+130+32+ 36+13+18+40, 1, 1.0f, ref fadeCol);
			
				showNotEnoughDelay--;
			}
			
			if (drawSmallButton(5,cx,cy+h/2, 0,0) == true)
			{
				if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
				hideShop();
				// Closing goes to page 0 in gameMode 1 and to page 1 otherwise. It also clears the
				// message timer so the message does not reappear on the next visit.
				if (gameMode == 1)
				{
					shopNextPage = 0;
				}
				else
					shopNextPage = 1;
				
				if (gamePaused != 0)
					gamePaused = 0;
				showNotEnoughDelay = 0;
				
			}

			limeDrawSprite(ref splashCloudsTexture, (cx+w/2-64), (cy+h/2-64), 128,128, 0.5f, 0.5f, 0.5f, 0.5f, ref fadeCol);
			// Two more touch areas: the 50×50 area inside the corner sprite leads to page 9, and
			// the coin row at the bottom leads to page 21. Both also clear the message timer.
			if (limeLastTouchScreenX[0] == -1 )	
			{
				if (limeTouchScreenX[0] > cx+w/2-64 + 39)
				if (limeTouchScreenX[0] < cx+w/2-64 + 39+50)
				if (limeTouchScreenY[0] > cy+h/2-64 + 39)
				if (limeTouchScreenY[0] <cy+h/2-64 + 39+50)
				{
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
					hideShop();
					shopNextPage = 9;
					showNotEnoughDelay = 0;
				}
				if (limeTouchScreenX[0] > cx - w/2 + 12+2)
				if (limeTouchScreenX[0] < cx - w/2 + 12+2 + 160)
				if (limeTouchScreenY[0] > cy+h/2-35-16)
				if (limeTouchScreenY[0] <cy+h/2-35-16+24)
				{
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
					hideShop();
					shopNextPage = 21;
					showNotEnoughDelay = 0;
				}
			}
			
			limeDrawSprite(ref blocks2Texture,cx - w/2 + 12+2,cy+h/2-35-16, 24,24, 3.0f/12.0f, 7.0f/TILESPERBLOCKS2, 1.0f/8.0f, 1.0f/TILESPERBLOCKS2, ref fadeCol);
			
			str = "GET MORE COINS";
			limeDrawFONT(ref MyFont, ref str,cx - w/2 + 12+2 + 26,cy+h/2-35-16 -4, 0, 1, ref fadeCol);
			
		}
		
		/// <summary>
		/// Same layout and flow as drawBuyMore, but for articlesAM and drawArticleAM. An
		/// unaffordable touch is ignored without a message, and purchases are not gated on the
		/// displayed coins matching the target.
		/// </summary>
		private void drawBuyMoreAM( float cx, float cy, float w, float h)
		{
			string str = "GET MORE";
			limeDrawFONT(ref MyFont, ref str, cx, cy-h/2 + 5, 1, 1.0f, ref fadeCol);
			str = "BANK";
			limeDrawFONT(ref MyFont, ref str, cx, cy-h/2 + 10-5+60-19, 1, 1.0f, ref fadeCol);

			
			str = ((int)currentCurrency).ToString();
		
			float wc1 = limeGetStringWidth(ref MyFont, str)*1.0f+24;
			
			limeDrawSprite(ref blocks2Texture,cx - wc1/2,cy-h/2 + 21-16+70, 24,24, 3.0f/12.0f, 7.0f/TILESPERBLOCKS2, 1.0f/8.0f, 1.0f/TILESPERBLOCKS2, ref fadeCol);
			
			limeDrawFONT(ref MyFont, ref str,cx - wc1/2 + 24,cy-h/2 + 10-5+70 -4, 0, 1.0f, ref fadeCol);

			
			int i,p;
			
			i=0;
			
			for (i=0;i<1;i++)
			{
				p = articleToBuy;
			
				drawArticleAM(cx, cy-h/2+130+32 + i*85, p, 4, 1.0f);
			
				if (limeLastTouchScreenX[0] == -1 )	
				{

					if (limeLastTouchScreenX[0] == -1 )	
					if (limeTouchScreenX[0] > cx - w/2 + 50+ i%2*140-32)
					if (limeTouchScreenX[0] < cx - w/2 + 50 + i%2*140+32+64)
					if (limeTouchScreenY[0] > cy-h/2+130+32 + i*80-32)
					if (limeTouchScreenY[0] < cy-h/2+130+32+ i*80+32)
					{
						if (articlesAM[p].price <= targetCurrency)
						{
							if (!settings.soundsDisabled)
								limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
							articlesAM[p].howManyInStock+=articlesAM[p].perPack;
							targetCurrency-=articlesAM[p].price;								
						}
					}
				}
			}
			
			if (drawSmallButton(5,cx,cy+h/2, 0,0) == true)
			{
				if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
				hideShop();
				// Closing goes to page 0 in gameMode 2 and to page 10 otherwise.
				if (gameMode == 2)
				{
					shopNextPage = 0;
				}
				else
					shopNextPage = 10;
				
				if (gamePaused != 0)
					gamePaused = 0;
				
			}

			limeDrawSprite(ref splashCloudsTexture, (cx+w/2-64), (cy+h/2-64), 128,128, 0.5f, 0.5f, 0.5f, 0.5f, ref fadeCol);
			// These are the same corner (page 9) and coin-row (page 21) touch areas as in
			// drawBuyMore.
			if (limeLastTouchScreenX[0] == -1 )	
			{
				if (limeTouchScreenX[0] > cx+w/2-64 + 39)
				if (limeTouchScreenX[0] < cx+w/2-64 + 39+50)
				if (limeTouchScreenY[0] > cy+h/2-64 + 39)
				if (limeTouchScreenY[0] <cy+h/2-64 + 39+50)
				{
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
					hideShop();
					shopNextPage = 9;
				}
				if (limeTouchScreenX[0] > cx - w/2 + 12+2)
				if (limeTouchScreenX[0] < cx - w/2 + 12+2 + 160)
				if (limeTouchScreenY[0] > cy+h/2-35-16)
				if (limeTouchScreenY[0] <cy+h/2-35-16+24)
				{
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
					hideShop();
					shopNextPage = 21;
				}
			}
			
			limeDrawSprite(ref blocks2Texture,cx - w/2 + 12+2,cy+h/2-35-16, 24,24, 3.0f/12.0f, 7.0f/TILESPERBLOCKS2, 1.0f/8.0f, 1.0f/TILESPERBLOCKS2, ref fadeCol);
			
			str = "GET MORE COINS";
			limeDrawFONT(ref MyFont, ref str,cx - w/2 + 12+2 + 26,cy+h/2-35-16, 0, 0.8f, ref fadeCol);
			
		}
		
	}
}
