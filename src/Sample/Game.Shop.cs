/*
 * Runs the game's popup page system and the item timers behind it. drawShop is called once per
 * frame: it first ticks pending and running items through updateItems, then works out a sliding x
 * position from shopCurrentProgress, draws the backdrop, and dispatches on shopThisPage to one
 * page drawer. Last, it advances the progress and either opens shopNextPage or stops drawing. The
 * itemToUse and itemToUseAM requests are each consumed once, giving activeItems and
 * rechargingItems countdowns that drop only while the game is unpaused. The rest loads level data
 * from two binary resources, maps animal types to sprite-atlas cells, handles zoo taps and drag
 * speed, and stores purchase results through saveData and saveExtras.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;
using System;
using System.IO;
using Sce.PlayStation.Core.Imaging;


namespace Sample
{
	public partial class Game
	{
		/// <summary>
		/// Draws the title, the current level's description lines and a play button. When a new
		/// touch starts, it plays the confirm sound unless sounds are off, starts the level, hides
		/// the popup, clears any queued page and unpauses.
		/// </summary>
		void drawLevelDescrAM(float cx, float cy, float w, float h)
		{
			string title = "ANIMAHJONG";
			DrawFONTOutline(ref Font26, ref title, cx, cy - h/2 + 50, 1f, 1f, ref fadeCol);
			
			// The loop stops only at the first null entry, so each description array needs a null
			// after its last line.
			string[] descr=AM_levelDescriptions[animahjong_currentLevel];
			int i = 0;
			while(descr[i]!=null)
			{
				// Lines sit 24 px apart, starting 72 px below the title; for example, line index 2
				// is drawn at the title's y + 72 + 48.
				DrawFONTOutline(ref Font20, ref descr[i], cx, cy - h/2 + 50 + 72 + i*24, 1f, 1f, ref fadeCol);
				i++;
			}
			
			drawBigButton(BT_PLAY, cx, cy + h/2, 0, 0);
			// The start of a press is found by the previous touch being (-1, -1) and the current x
			// not being -1. Holding a finger down therefore fires the action once, not every
			// frame. Only the touch arrays are tested here, not a touch position.
			if(limeLastTouchScreenX[0]==-1 && limeLastTouchScreenY[0]==-1)
			if(!(limeTouchScreenX[0]==-1))
			{
				if(!settings.soundsDisabled)
					limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1f, 1f, 0);
				animahjong_initLevel(animahjong_currentLevel);
				hideShop();
				shopNextPage = 0;
				gamePaused = 0;
			}
		}

		/// <summary>
		/// Returns the hint index of the intro screen for the current world and stage, or 0 when
		/// there is none, so callers treat a nonzero result as true. The page check is skipped when
		/// ignoreShopPage is nonzero. For example, world 0 stage 5 gives NEWLEVELDESCR_TH06, while
		/// world 0 stage 3 gives 0. Worlds 1 to 4 at stage 0 all return NEWLEVELDESCR_PQ01.
		/// </summary>
		int isNewLevelDescription(int ignoreShopPage)
		{
			if(shopThisPage == PAGE_LEVELDESCR || ignoreShopPage != 0)
			{
				if(currentWorld == 0)
				{
					if(currentStage == 0)
					{
						return NEWLEVELDESCR_TH01;
					}
					if(currentStage == 1)
						return NEWLEVELDESCR_TH02;
					if(currentStage == 2)
						return NEWLEVELDESCR_TH03;
					if(currentStage == 5)
						return NEWLEVELDESCR_TH06;
				}
				if(currentWorld == 1)
				{
					if(currentStage == 0)
						return NEWLEVELDESCR_PQ01;
					if(currentStage == 1)
						return NEWLEVELDESCR_PQ02;
				}
				if(currentWorld == 2)
				{
					if(currentStage == 0)
						return NEWLEVELDESCR_PQ01;
					if(currentStage == 5)
						return NEWLEVELDESCR_PQ06;
				}
				if(currentWorld == 3)
				{
					if(currentStage == 0)
						return NEWLEVELDESCR_PQ01;
				}
				if(currentWorld == 4)
				{
					if(currentStage == 0)
						return NEWLEVELDESCR_PQ01;
				}
				if(currentWorld == 5)
					if(currentStage == 0)
						return NEWLEVELDESCR_AM01;
			}
			return 0;
		}
		
		/// <summary>
		/// Lists the pages that drawShopBackground leaves without the generic 870x424 popup frame.
		/// </summary>
		bool isItHint()
		{
			if(shopThisPage == PAGE_NEXTLEVELBAR ||
				shopThisPage == PAGE_FINDELEHEAD || 
				shopThisPage == PAGE_DINO ||
				shopThisPage == PAGE_HELPER_ADD25SECS ||
				shopThisPage == PAGE_HELPER_REFILLGRID ||
				shopThisPage == PAGE_HELPER_SHOWMOVE ||
				shopThisPage == PAGE_HELPER_MORECHAMELEONS ||
				shopThisPage == PAGE_HELPER_STOPSNAPBACK ||
				shopThisPage == PAGE_HELPER_REMOVEBLOCKS ||
				
				shopThisPage == 40 ||
				shopThisPage == 41 ||
				shopThisPage == 42 ||
				shopThisPage == 43 ||
				shopThisPage == PAGE_MONKEY_FOUND ||
				shopThisPage == PAGE_MONKEY_FOUND2 ||
				shopThisPage == PAGE_PARROT_FOUND ||
				shopThisPage == PAGE_ELEPHANT_FOUND ||
				shopThisPage == PAGE_ELEPHANT_FOUND2 ||
				shopThisPage == PAGE_REMINDER ||
				shopThisPage == PAGE_AMSUMMARY ||
				shopThisPage == PAGE_AMSUMMARYLOST ||
				shopThisPage == PAGE_ROCKBOTTOM ||
				
				shopThisPage == 60 ||
				
				shopThisPage == PAGE_CONGRATULATIONS_PQ ||
				shopThisPage == PAGE_CONGRATULATIONS_AM ||
				shopThisPage == PAGE_CONGRATULATIONS_TH)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Switches to premultiplied alpha blending before any drawing. On an intro page, it draws
		/// the help-screen atlas cell for the current world and stage and marks that hint as shown
		/// in the save data. Otherwise it draws the popup frame, unless isItHint lists the page.
		/// The return value is always 0.
		/// </summary>
		int drawShopBackground(float cx, float cy, ref limeVECTOR4 tcol)
		{
			limeEnableAlphaBlending_PreMultiply();

			if(isNewLevelDescription(0)!=0)
			{
				if(currentWorld == 0)
				{
					if(currentStage == 0)
					{
						// The flag is set on every frame the intro is drawn; repeating it changes
						// nothing, and the hint counts as seen once it has appeared.
						savegame.hintsDisplayed[NEWLEVELDESCR_TH01]=1;
						// The UV offsets are pixel positions divided by the 1024 atlas size; for
						// example, 528/1024 is about 0.516 across. Each intro sprite is placed
						// with its top-left corner at (cx-264, cy-195).
						limeDrawSprite(ref helpscreensTexture, cx-264, cy-200+5, NEWLEVELDESCRW,NEWLEVELDESCRH,
							0/1024f,0/1024f,NEWLEVELDESCRGRIDW,NEWLEVELDESCRGRIDH,
							ref tcol);
					}
					if(currentStage == 1)
					{
						savegame.hintsDisplayed[NEWLEVELDESCR_TH02]=1;
						limeDrawSprite(ref helpscreensTexture, cx-264, cy-200+5, NEWLEVELDESCRW,NEWLEVELDESCRH,
							528/1024f,0/1024f,NEWLEVELDESCRGRIDW,NEWLEVELDESCRGRIDH,
							ref tcol);
					}
					if(currentStage == 2)
					{
						savegame.hintsDisplayed[NEWLEVELDESCR_TH03]=1;
						limeDrawSprite(ref helpscreensTexture, cx-264, cy-200+5, NEWLEVELDESCRW,NEWLEVELDESCRH,
							0/1024f,200/1024f,NEWLEVELDESCRGRIDW,NEWLEVELDESCRGRIDH,
							ref tcol);
					}
					if(currentStage == 5)
					{
						savegame.hintsDisplayed[NEWLEVELDESCR_TH06]=1;
						limeDrawSprite(ref helpscreensTexture, cx-264, cy-200+5, NEWLEVELDESCRW,NEWLEVELDESCRH,
							264/1024f,200/1024f,NEWLEVELDESCRGRIDW,NEWLEVELDESCRGRIDH,
							ref tcol);
					}
				}
				if(currentWorld == 1)
				{
					if(currentStage == 0)
					{
						savegame.hintsDisplayed[NEWLEVELDESCR_PQ01]=1;
						limeDrawSprite(ref helpscreensTexture, cx-264, cy-200+5, NEWLEVELDESCRW,NEWLEVELDESCRH,
							528/1024f,400/1024f,NEWLEVELDESCRGRIDW,NEWLEVELDESCRGRIDH,
							ref tcol);
					}
					if(currentStage == 1)
					{
						savegame.hintsDisplayed[NEWLEVELDESCR_PQ02]=1;
						limeDrawSprite(ref helpscreensTexture, cx-264, cy-200+5, NEWLEVELDESCRW,NEWLEVELDESCRH,
							528/1024f,200/1024f,NEWLEVELDESCRGRIDW,NEWLEVELDESCRGRIDH,
							ref tcol);
					}
				}
				if(currentWorld == 2)
				{
					if(currentStage == 0)
					{
						savegame.hintsDisplayed[9]=1;
						limeDrawSprite(ref helpscreensTexture, cx-264, cy-200+5, NEWLEVELDESCRW,NEWLEVELDESCRH,
							528/1024f,400/1024f,NEWLEVELDESCRGRIDW,NEWLEVELDESCRGRIDH,
							ref tcol);
					}
					if(currentStage == 5)
					{
						savegame.hintsDisplayed[16]=1;
						// This stage and world 5 stage 0 read from helpscreens2Texture, a second
						// atlas, instead of helpscreensTexture.
						limeDrawSprite(ref helpscreens2Texture, cx-264, cy-200+5, NEWLEVELDESCRW,NEWLEVELDESCRH,
							264/1024f,200/1024f,NEWLEVELDESCRGRIDW,NEWLEVELDESCRGRIDH,
							ref tcol);
					}
				}
				if(currentWorld == 3)
				{
					if(currentStage == 0)
					{
						savegame.hintsDisplayed[9]=1;
						limeDrawSprite(ref helpscreensTexture, cx-264, cy-200+5, NEWLEVELDESCRW,NEWLEVELDESCRH,
							528/1024f,400/1024f,NEWLEVELDESCRGRIDW,NEWLEVELDESCRGRIDH,
							ref tcol);
					}
				}
				if(currentWorld == 4)
				{
					if(currentStage == 0)
					{
						savegame.hintsDisplayed[9]=1;
						limeDrawSprite(ref helpscreensTexture, cx-264, cy-200+5, NEWLEVELDESCRW,NEWLEVELDESCRH,
							528/1024f,400/1024f,NEWLEVELDESCRGRIDW,NEWLEVELDESCRGRIDH,
							ref tcol);
					}
				}
				if(currentWorld == 5)
				{
					if(currentStage == 0)
					{
						savegame.hintsDisplayed[22]=1;
						limeDrawSprite(ref helpscreens2Texture, cx-264, cy-200+5, NEWLEVELDESCRW,NEWLEVELDESCRH,
							0/1024f,400/1024f,NEWLEVELDESCRGRIDW,NEWLEVELDESCRGRIDH,
							ref tcol);
					}
				}
			}
			else if(!isItHint())
			{
				// The frame is centred on cx and shifted 5 px down: its top-left is (cx-435,
				// cy-207).
				limeDrawSprite(ref popupTexture, cx-870/2, cy-424/2+5, 870,424,
					0/1024f,0/1024f,1f,1f,
					ref tcol);
			}
			return 0;
		}
	
		/// <summary>
		/// Called every frame. updateItems runs before the shopDraw check, so item requests and
		/// timers are handled even when no popup is visible.
		/// </summary>
		void drawShop()
		{
			int res = 0;
			updateItems();
			if(shopDraw == 0)
				return ;
			// The page tint fades with currentFade, but a popup opened while paused is drawn fully
			// opaque.
			tcol.x =tcol.y =tcol.z =1;
			tcol.w = currentFade;
			if(shopWhilePaused !=0)
			{
				tcol.x =tcol.y =tcol.z =tcol.w = 1;
			}
			float x;
			x = shopCurrentProgress;
			// Math.Log(g + sqrt(g*g+1)) is the inverse hyperbolic sine, so gamma = 1/asinh(g) -
			// 0.48, clamped at 0. It falls as progress rises. For g = 1, asinh is about 0.881,
			// giving a gamma of about 0.655. For g = 4, asinh is about 2.094, giving about
			// -0.0025, which clamps to 0, so the page rests at x = 480 once g reaches 4.
			float gammaxx = 4 * smoothstep(shopCurrentProgress);
			float gamma = 1f/(float)(Math.Log(gammaxx + Math.Sqrt(gammaxx*gammaxx+1)))-0.48f;
			gamma=gamma<0?0:gamma;
			float cy = 260;
			// The cosine of 2πx swings the page around x = 480 while opening. While closing
			// (current above target), the swing is mirrored with 1-x and the opposite sign.
			float cx = 480 + DebugAmp*gamma*(float)Math.Cos(6.283*x);
			if(shopCurrentProgress>shopTargetProgress)
			{
				cx = 480 - DebugAmp*gamma*(float)Math.Cos(6.283*(1.0-x));
			}
			drawShopBackground(cx, cy, ref tcol);
			
			if(shopThisPage == PAGE_SHOP)
			{
				drawShopArticles(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_SHOP_AM)
			{
				drawShopArticlesAM(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_BUYMORE)
			{
				drawBuyMore(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_BUYMOREAM)
			{
				drawBuyMoreAM(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_BUYMOREITEMS)
			{
				drawBuyMoreItems(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_THLOCKED)
			{
				drawTHLocked(cx, cy, 280f, NEWLEVELDESCRH, PAGE_THLOCKED);
			}
			else if(shopThisPage == PAGE_TH_END)
			{
				drawTHLocked(cx, cy, 280f, NEWLEVELDESCRH, PAGE_TH_END);
			}
			else if(shopThisPage == PAGE_AMLOCKED)
			{
				drawAMLocked(cx, cy, 280f, NEWLEVELDESCRH, PAGE_AMLOCKED);
			}
			else if(shopThisPage == PAGE_PMLOCKED)
			{
				drawAMLocked(cx, cy, 280f, NEWLEVELDESCRH, PAGE_PMLOCKED);
			}
			else if(shopThisPage == PAGE_HELPTREASURE)
			{
				drawInfo(cx, cy, 280f, NEWLEVELDESCRH, PAGE_HELPTREASURE);
			}
			else if(shopThisPage == PAGE_HELPMAHJONG)
			{
				drawInfo(cx, cy, 280f, NEWLEVELDESCRH, PAGE_HELPMAHJONG);
			}
			else if(shopThisPage == PAGE_HELPPUZZLE)
			{
				drawInfo(cx, cy, 280f, NEWLEVELDESCRH, PAGE_HELPPUZZLE);
			}
			else if(shopThisPage == PAGE_LEVELDESCR)
			{
				drawLevelDescr(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_LEVELDESCR_AM)
			{
				drawLevelDescrAM(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_ITEMSELECTHELP)
			{
				drawInfo(cx, cy, 280f, NEWLEVELDESCRH, PAGE_ITEMSELECTHELP);
			}
			else if(shopThisPage == PAGE_ITEMSELECTHELP2)
			{
				drawInfo(cx, cy, 280f, NEWLEVELDESCRH, PAGE_ITEMSELECTHELP2);
			}
			else if(shopThisPage == PAGE_BUYMOREHELP)
			{
				drawInfo(cx, cy, 280f, NEWLEVELDESCRH, PAGE_BUYMOREHELP);
			}
			else if(shopThisPage == PAGE_ITEMSELECTHELPAM)
			{
				drawInfo(cx, cy, 280f, NEWLEVELDESCRH, PAGE_ITEMSELECTHELPAM);
			}
			else if(shopThisPage == PAGE_HISCORES1)
			{
				renderHiscores(cx, cy, 592,424, 0, ref fadeCol, PAGE_HISCORES1);
			}
			else if(shopThisPage == PAGE_HISCORES2)
			{
				renderHiscores(cx, cy, 592,424, 1, ref fadeCol, PAGE_HISCORES2);
			}
			else if(shopThisPage == PAGE_HISCORES3)
			{
				renderHiscores(cx, cy, 592,424, 2, ref fadeCol, PAGE_HISCORES3);
			}
			else if(shopThisPage == 15)
			{
				renderHiscores(cx, cy, 592,424, 3, ref fadeCol, 15);
			}
			else if(shopThisPage == 16)
			{
				renderHiscores(cx, cy, 592,424, 4, ref fadeCol, 16);
			}
			else if(shopThisPage == PAGE_HELP1)
			{
				renderHelp(cx, cy, 280f, NEWLEVELDESCRH, 0, ref fadeCol, PAGE_HELP1);
			}
			else if(shopThisPage == PAGE_HELP2)
			{
				renderHelp(cx, cy, 280f, NEWLEVELDESCRH, 1, ref fadeCol, PAGE_HELP2);
			}
			else if(shopThisPage == PAGE_HELP3)
			{
				renderHelp(cx, cy, 280f, NEWLEVELDESCRH, 2, ref fadeCol, PAGE_HELP3);
			}
			else if(shopThisPage == PAGE_HELP4)
			{
				renderHelp(cx, cy, 280f, NEWLEVELDESCRH, 3, ref fadeCol, PAGE_HELP4);
			}
			else if(shopThisPage == PAGE_MAINMENU_LEFT)
			{
				renderSubmenu(cx, cy, 592,424, 3, ref fadeCol, PAGE_HELP4);
			}
			else if(shopThisPage == PAGE_SHOP_BUY_COINS)
			{
				drawShopBuyCoins(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_SHOP_NO_LIVES)
			{
				drawShopNoLives(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_RECEIVED_COINS)
			{
				drawReceivedCoins(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_UNLOCK_WORLD)
			{
				drawUnlockWorld(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_SHOP_BUY_ITEMS)
			{
				drawShopBuyItems(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_GETFREECOINS)
			{
				drawGetFreeCoins(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_INITIAL_INFO_AM)
			{
				drawInitialLevelDescrAM(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_INITIAL_INFO_PQ)
			{
				drawInitialLevelDescrPQ(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_AMSUMMARY)
			{
				drawAnimahjongSummary(cx, cy, 280f, NEWLEVELDESCRH, 1);
			}
			else if(shopThisPage == PAGE_AMSUMMARYLOST)
			{
				drawAnimahjongSummary(cx, cy, 280f, NEWLEVELDESCRH, 0);
			}
			else if(shopThisPage == PAGE_MODAL_POPUP)
			{
				drawModalPopup(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_NOMOREMOVES)
			{
				drawNoMoreMoves(cx, cy, 280f, NEWLEVELDESCRH);
			}
			else if(shopThisPage == PAGE_NEXTLEVELBAR
				|| shopThisPage == PAGE_FINDELEHEAD
				|| shopThisPage == PAGE_DINO
				|| shopThisPage == PAGE_HELPER_ADD25SECS
				|| shopThisPage == PAGE_HELPER_REFILLGRID
				|| shopThisPage == PAGE_HELPER_SHOWMOVE
				|| shopThisPage == PAGE_HELPER_MORECHAMELEONS
				|| shopThisPage == PAGE_HELPER_STOPSNAPBACK
				|| shopThisPage == PAGE_HELPER_REMOVEBLOCKS
				|| shopThisPage == 40
				|| shopThisPage == 41
				|| shopThisPage == 42
				|| shopThisPage == 43
				|| shopThisPage == PAGE_MONKEY_FOUND
				|| shopThisPage == 50
				|| shopThisPage == PAGE_MONKEY_FOUND2
				|| shopThisPage == PAGE_PARROT_FOUND
				|| shopThisPage == PAGE_ELEPHANT_FOUND
				|| shopThisPage == PAGE_ELEPHANT_FOUND2
				|| shopThisPage == PAGE_REMINDER
				|| shopThisPage == PAGE_ROCKBOTTOM
				
				|| shopThisPage == 60
				
				|| shopThisPage == PAGE_CONGRATULATIONS_AM
				|| shopThisPage == PAGE_CONGRATULATIONS_TH
				|| shopThisPage == PAGE_CONGRATULATIONS_PQ)
			{
				drawNewLevelDescr(cx, cy, 280f, NEWLEVELDESCRH, shopThisPage);
			}
			// Progress moves by 0.02 per step when opening and by 0.052 when closing. On a result
			// of -1, a queued page takes over and opens again from 0 to 1; with no queued page,
			// drawing stops.
			res = updateProgress(ref shopCurrentProgress, ref shopTargetProgress, shopCurrentProgress<shopTargetProgress?0.02f:0.052f);
			if(res == -1)
			{
				if(shopNextPage != 0)
				{
					shopThisPage = shopNextPage;
					shopNextPage = 0;
					shopCurrentProgress = 0;
					shopTargetProgress = 1;
				}
				else
					shopDraw = 0;
			}
		}

		/// <summary>
		/// Pending item requests are consumed first, even while paused. Only unpaused calls count
		/// the timers down, by 1/limeFPSScaleFactor per call, and each timer is clamped at 0. For
		/// example, a 30*60 value lasts 1800 calls when the factor is 1.
		/// </summary>
		void updateItems()
		{
			if(itemToUse != ITEM_NONE)
				processItemToUse();
			if(itemToUseAM != ITEM_NONE)
				processItemToUseAM();
			if(gamePaused!=0)
				return;
			for(int i = 0; i<ITEM_MAX; i++)
			{
				if(activeItems[i]>0)
				{
					activeItems[i]-=1f/limeFPSScaleFactor;
					if(activeItems[i]<0)
					{
						activeItems[i]=0;
					}
				}
				if(rechargingItems[i]>0)
				{
					rechargingItems[i]-=1f/limeFPSScaleFactor;
					if(rechargingItems[i]<0)
					{
						rechargingItems[i]=0;
					}
				}
			}
		}
		/// <summary>
		/// Turns the pending item into timers. activeItems holds how long the effect runs,
		/// rechargingItems the cooldown, and maxRechargingItems the cooldown's starting value. The
		/// request is reset to ITEM_NONE afterwards, so each request is applied once; an id with no
		/// case is simply cleared.
		/// </summary>
		void processItemToUse()
		{
			switch(itemToUse)
			{
				case ITEM_STOPTHECLOCK:
					// Stopping the clock is done by adding 1500 to currentTime rather than by
					// starting an effect timer.
					currentTime+=1500;
					rechargingItems[0]=60;
					maxRechargingItems[0]=60;
					break;
				case ITEM_CLEARTHETABLE:
					explodeGrid();
					rechargingItems[1]=60;
					maxRechargingItems[1]=60;
					break;
				case ITEM_AUTOHELP:
					activeItems[2]=30*60;
					rechargingItems[2]=45*60;
					maxRechargingItems[2]=45*60;
					break;
				case ITEM_INCREASECHAMELEONS:
					activeItems[3]=30*60;
					rechargingItems[3]=45*60;
					maxRechargingItems[3]=45*60;
					break;
				case ITEM_NOSNAP:
					activeItems[4]=45*60;
					rechargingItems[4]=90*60;
					maxRechargingItems[4]=90*60;
					break;
				case ITEM_SWAPTILES:
					activeItems[6]=30*60;
					rechargingItems[6]=30*60;
					maxRechargingItems[6]=30*60;
					break;
				case ITEM_REMOVEBLOCKS:
					activeItems[ITEM_REMOVEBLOCKS]=5*60;
					rechargingItems[5]=15*60;
					maxRechargingItems[5]=15*60;
					break;
			}
			itemToUse = ITEM_NONE;
		}
		/// <summary>
		/// Does the same for the second item set, with slots indexed by the AMITEM constants and a
		/// 5*60 cooldown for each item. Reshuffle sets its active timer after the board is
		/// reshuffled. Remove-any clears markedTile to -1 and opens a 10*60 active window.
		/// </summary>
		void processItemToUseAM()
		{
			switch(itemToUseAM)
			{
				case AMITEM_HIGHLIGHT_PAIR:
					activeItems[AMITEM_HIGHLIGHT_PAIR]=rechargingItems[AMITEM_HIGHLIGHT_PAIR]=
					maxRechargingItems[AMITEM_HIGHLIGHT_PAIR]=5*60;
					animahjong_findTilesToHighlight();
					break;
				case AMITEM_ADDTIME:
					rechargingItems[AMITEM_ADDTIME]=
					maxRechargingItems[AMITEM_ADDTIME]=5*60;
					currentTime+=1500;
					break;
				case AMITEM_RESHUFFLE_BOARD:
					rechargingItems[AMITEM_RESHUFFLE_BOARD]=
					maxRechargingItems[AMITEM_RESHUFFLE_BOARD]=5*60;
					animahjong_reshuffleBoard();
					activeItems[AMITEM_RESHUFFLE_BOARD]=5*60;
					break;
				case AMITEM_REMOVE_ANY:
					markedTile=-1;
					activeItems[AMITEM_REMOVE_ANY]=10*60;
					rechargingItems[AMITEM_REMOVE_ANY]=
					maxRechargingItems[AMITEM_REMOVE_ANY]=5*60;
					break;
			}
			itemToUseAM = ITEM_NONE;
		}

		/// <summary>
		/// Counts the item slots whose active timer is nonzero; this count is the highest valid
		/// argument for getActiveItemNr.
		/// </summary>
		int countActiveItems()
		{
			int i, res=0;
			for(i=0;i<ITEM_MAX;++i)
				if(activeItems[i]!=0)
					++res;
			return res;
		}
		/// <summary>
		/// Returns the slot index of the n-th running item, counting from 1, or -1. For example,
		/// with slots 2 and 4 running, n = 2 returns 4. With n of 0 or less, the counter never
		/// reaches 0, so the result is -1.
		/// </summary>
		int getActiveItemNr(int n)
		{
			int i, o=n;
			for(i=0;i<ITEM_MAX;++i)
				if(activeItems[i]!=0)
				{
					--n;
					if(n==0)
						return i;
				}
			return -1;
		}

		void drawActiveItems()
		{
		}

		/// <summary>
		/// Reads two binary resource files with BinaryReader, which uses little-endian integers.
		/// The first holds an int32 level count, then for each level two int16 values and 32 int32
		/// animal counts, 132 bytes per level. The second holds 90*90 = 8100 int16 grid values.
		/// animahjong_levels must have room for the count read, and a file shorter than expected
		/// throws EndOfStreamException.
		/// </summary>
		void animahjong_loadData()
		{
		    System.Console.WriteLine("Loading AM data...");
			string filename = "/Application/resources/amlevelinfo.dat";
			FileStream f_in = System.IO.File.OpenRead(filename);
			BinaryReader reader = new BinaryReader(f_in);
			animahjong_maxlevels = reader.ReadInt32();
			for(int i = 0; i<animahjong_maxlevels; ++i)
			{
				short level_number = reader.ReadInt16();
				short level_requirement = reader.ReadInt16();
				animahjong_levels[i] = new ANIMAHJONG_LEVEL(level_number, level_requirement);
				for(int j = 0; j<32; ++j)
				{
					int animal_count = reader.ReadInt32();
					animahjong_levels[i].animalCount[j] = animal_count;
				}
			}
			reader.Close();
			f_in.Close();
			
		    filename = "/Application/resources/amleveldata.dat";
			FileStream f_in2 = System.IO.File.OpenRead(filename);
			BinaryReader reader2 = new BinaryReader(f_in2);
			for(int i = 0; i<90*90; ++i)
			{
				animahjong_grids[i] = reader2.ReadInt16();
			}
			reader2.Close();
			f_in2.Close();

			// animahjong_initLevel is called only after both files have been read.
			animahjong_initLevel(animahjong_currentLevel);
		    System.Console.WriteLine("Done.");
		}

		/// <summary>
		/// Adds the amount to targetCurrency and copies the result into currentCurrency so the two
		/// agree at once, then saves. A negative amount takes coins away.
		/// </summary>
		void gotCoins(int amount)
		{
			targetCurrency+=amount;
			currentCurrency=targetCurrency;
			saveData();
		}
		/// <summary>
		/// Unlocks every level lock and worlds 0 to 5, then saves the savegame. The extras flags
		/// are written next and saved through a separate call.
		/// </summary>
		void gotUnlockAll()
		{
			for(int i=0;i<ALL_LEVELS;++i)
			{
				animahjong_levelLocks[i].unlocked = 1;
			}
			savegame.unlockedWorlds[0]=1;
			savegame.unlockedWorlds[1]=1;
			savegame.unlockedWorlds[2]=1;
			savegame.unlockedWorlds[3]=1;
			savegame.unlockedWorlds[4]=1;
			savegame.unlockedWorlds[5]=1;	//AM always unlocked
			saveData();
			
			extras.unlockAll = UNLOCKEDVAL;
			extras.unlockedPuzzleMode = UNLOCKEDVAL;
			extras.unlockedAnimahong = UNLOCKEDVAL;
			saveExtras();
			
			if(pageAfterBuyCoins == 22 || pageAfterBuyCoins == 25)
			pageAfterBuyCoins = 0;
		}

		/// <summary>
		/// Indices above 3 are ignored, so only the productPrices slots up to 3 are ever written.
		/// </summary>
		void setProductPrice(int index, float price)
		{
			if(index > 3)
				return;
			productPrices[index] = price;
		}

		/// <summary>
		/// Searches the 32-entry reorder array in order and returns the position of the first
		/// match, or -1.
		/// </summary>
		int findAnimal(int animal)
		{
			for(int i = 0; i<32; ++i)
			{
				if(mtaAnimalsReorganizeArray[i]==animal)
					return i;
			}
			return -1;
		}
		
		/// <summary>
		/// The atlas is read as 8 columns by 5 rows, each cell 1/8 wide (uv) and 1/5 tall (uh). The
		/// type's column is type % 8 and its row is type / 8. For example, type 13 gives u = 0.625
		/// and v = 0.2. Type 41 reuses the cell of type 37, at u = 0.625 and v = 0.8.
		/// </summary>
		void getTextureCoordsAM(int type, out float u, out float v, out float uv, out float uh, out TEXTURE_HANDLE currTexture, int frame)
		{
			uh=uv=v=u=0;
			currTexture = null;
			currTexture=animalSingleFramesTexture;
			uv = 0.125f;uh = 0.2f;
			if(type==41) type = 37;
			u = (type % 8)*(1/8f);
			v = (type / 8)*(1/5f);
		}
		/// <summary>
		/// Uses the same texture and cell size, but picks cells from an explicit table with rows
		/// 0.2 apart. A type not listed keeps u = v = 0, the same cell as type 3. For example, type
		/// 20 gives u = 0.75 and v = 0.2.
		/// </summary>
		void getTextureCoordsMTA(int type, out float u, out float v, out float uv, out float uh, out TEXTURE_HANDLE currTexture, int frame)
		{
			uh=uv=v=u=0;
			currTexture = null;
			currTexture=animalSingleFramesTexture;
			uv = 0.125f;uh = 0.2f;
			if(type==0)	{u=128/1024f;v=0/1024f;}
			if(type==1)	{u=256/1024f;v=0/1024f;}
			if(type==2)	{u=384/1024f;v=0/1024f;}
			if(type==3)	{u=0/1024f;v=0/1024f;}
			if(type==4)	{u=512/1024f;v=0/1024f;}
			if(type==5)	{u=640/1024f;v=0/1024f;}
			if(type==6)	{u=768/1024f;v=0/1024f;}
			if(type==7)	{u=896/1024f;v=0/1024f;}
			if(type==8)	{u=768/1024f;v=0.6f;}
			if(type==14){u=0/1024f;v=0.2f;}
			if(type==15){u=128/1024f;v=0.2f;}
			if(type==16){u=256/1024f;v=0.2f;}
			if(type==17){u=384/1024f;v=0.2f;}
			if(type==18){u=512/1024f;v=0.2f;}
			if(type==19){u=640/1024f;v=0.2f;}
			if(type==20){u=768/1024f;v=0.2f;}
			if(type==21){u=896/1024f;v=0.2f;}
			if(type==22){u=0/1024f;v=0.4f;}
			if(type==24){u=128/1024f;v=0.4f;}
			if(type==25){u=256/1024f;v=0.4f;}
			if(type==26){u=384/1024f;v=0.4f;}
			if(type==27){u=512/1024f;v=0.4f;}
			if(type==28){u=640/1024f;v=0.4f;}
			if(type==29){u=768/1024f;v=0.4f;}
			if(type==33){u=896/1024f;v=0.4f;}
			if(type==34){u=640/1024f;v=0.8f;}
			if(type==35){u=0/1024f;v=0.6f;}
			if(type==36){u=128/1024f;v=0.6f;}
			if(type==37){u=256/1024f;v=0.6f;}
			if(type==38){u=384/1024f;v=0.6f;}
			if(type==42){u=512/1024f;v=0.6f;}
			if(type==45){u=640/1024f;v=0.6f;}
			if(type==44){u=384/1024f;v=1f;}
		}
		
		
		/// <summary>
		/// Called in one of two modes: it either draws the animal's 90x90 sprite or only the play
		/// button with tap handling. Slots are 108 px apart, so slot 2 starts at x = 24 + 216 + 3 =
		/// 243, leaving an 18 px gap between sprites.
		/// </summary>
		void drawZooAnimal(int slot, int animal, float originY, bool onlyButton)
		{
			float u, v, uv, uh;
			TEXTURE_HANDLE tex;
			float posx=24+slot*108;
			posx+=3;
			originY+=3;
			if(!onlyButton)
			{
				getTextureCoordsMTA(animal, out u, out v, out uv, out uh, out tex, 0);
				limeDrawSprite(ref tex, posx, originY, 90, 90, u, v, uv, uh, ref fadeCol);
			}
			if(onlyButton)
			{
				drawAnySmallButton(BT_PLAY, posx+45, originY+75, 0, 64, ref fadeCol, 0);
				
				// A tap counts only when all of these hold: double-tap protection is off, the fade
				// has settled, the touch is inside the 90x90 box, and the finger moved less than
				// 10 px, as measured by zooUpdateSpeed.
				if(!doubleTapProtection)
				if(currentFade==targetFade)
				if(isBoxClicked(posx, originY, 90, 90))
				if(zooLastDistance<10)
				{
					if(zooFramesTouchedDown>20)	//we moved it for a LONG time, thus it was actually a drag.
						return;
					// The block id is turned into an animal id and then into its reorder position.
					// The current and next animal get the same index and both progress values are
					// zeroed, so no change between animals is left pending.
					int ind = findAnimal(blocksToAnimalsConversion[animal]);
					if(ind == -1)
						return;
					zooAnimalTouched = 1;
                    mta_currentAnimal = mta_nextAnimal = ind;
                    mta_currentProgress = mta_targetProgress = 0;
				}
				
			}
		}

		/// <summary>
		/// Measures the straight-line drag length and keeps it for the tap test in drawZooAnimal.
		/// The sign of dy decides the direction, and length/25 is added to the speed. For example,
		/// dx = 30 and dy = 40 give a length of 50, which adds +2. A drag with dy = 0 leaves the
		/// speed unchanged.
		/// </summary>
		void zooUpdateSpeed()
		{
			float dx = zooTouchedEndX - zooTouchedStartX;
			float dy = zooTouchedEndY - zooTouchedStartY;
			float distance = (float)Math.Sqrt(dx*dx + dy*dy);
			zooLastDistance = distance;
			if(dy > 0)
				zooScrollSpeed += distance/25f;
			if(dy < 0)
				zooScrollSpeed -= distance/25f;
		}
	}
}
