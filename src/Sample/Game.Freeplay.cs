/*
 * Runs one frame of freeplay mode. It fades the screen flashes, starts the win slide-out once
 * blocks have settled, draws the board layers with scissored animal grids, and updates falling
 * objects, treasures, the HUD and the pause menu. It then advances a state machine on gameState,
 * which drives grid slide-in, shuffling, the slide-out with its outcome popups, and the won/lost
 * delay before score presentation. Popup buttons set levelOutcomeConfirmed, and the slide-out case
 * reads it on a later frame to apply levelOutcome.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

namespace Sample
{
	public partial class Game
	{
		private void gameFreeplay()
		{
			limeVECTOR4 baseCol = new limeVECTOR4 (1, 1, 1, 1);

			startTime = timer.ElapsedMilliseconds;

			// Both flashes fade by 0.025 per frame, so a full flash of 1 lasts 40 frames; they are
			// drawn near the end of the render block.
			if (flashScreen > 0)
			{
				flashScreen-=0.025f;
				if (flashScreen < 0) flashScreen = 0;
			}
			if (flashScreenRed > 0) 
			{
				flashScreenRed-=0.025f;
				if (flashScreenRed < 0) flashScreenRed = 0;
			}

			// staticFrames counts consecutive frames with no falling blocks, capped at 5 and reset
			// when any block falls. A win needs more than 3 such frames, so the board must stay
			// settled for 4 frames.
			if (areThereAnyFallingBlocks () == false) {
				if (staticFrames < 5) staticFrames++;
			} else {
				staticFrames = 0;
			}
			// The state test and the clearing of gameWon stop this from firing again after
			// slide-out starts; the GRIDS_SLIDEOUT case applies the outcome state later.
			if (staticFrames > 3) if (isProgressFinished () == true) if (gameWon == 1) if (gameState != GAMESTATE_GRIDS_SLIDEOUT && gameState != GAMESTATE_LEVELLOSE && gameState != GAMESTATE_LEVELWON) {
				fireFireworks ();
				flashScreen = 1;
				switchGameState (GAMESTATE_GRIDS_SLIDEOUT);
				levelOutcome = GAMESTATE_LEVELWON;
				gameWon = 0;
				limeStopTune ();
				if (!settings.soundsDisabled) limePlaySound (ref sfxs [SFX_STAGECOMPLETE], 1, 1, 0);
			}

			limeEnableAlphaBlending_Basic();

			doCheck (0);

			// Level select and map screens skip this whole render and update block, but the state
			// switch below still runs.
			if (gameState != GAMESTATE_LEVELSELECT && gameState != GAMESTATE_SHOWMAP) {
				drawBackground ();
				renderFreeplayBackground ();
				updateScrolling (1f);

				doCheck (10);
				//render holes, grids and blocks
				evaluateBlocksNew ();
				doCheck (110);
				renderHoles ();
				doCheck (1110);
				drawTopFence ();
				doCheck (1122);
				// Flushes draw the queued sprite batch and come before each scissor change; each
				// one resets lastTextureId to -1.
				limeFlushList (ref lastTexture);
				lastTextureId = -1;
				disableScissor ();
				doCheck (222);
				// Both branches draw the same layers. The only difference is the last argument of
				// the two scissored renderGrid calls: 0 while progress is unfinished and 1 after.
				if (isProgressFinished () == false) {
					drawMeter ();
					drawDinoAndItsBackground ();
					limeFlushList (ref lastTexture);
					lastTextureId = -1;
					setScissorToAnimals ();
					renderGrid (0, 1f, 22, -7, 0, 0);
					renderGrid (0, 1f, 22, -7, 0, 0, true);
					limeFlushList (ref lastTexture);
					lastTextureId = -1;
					disableScissor ();
					drawBottomFence ();
					renderGrid (0, 1f, 22, -7, 1, 2);
					renderGrid (0, 1f, 22, -7, 1, 2, true);
				} else {
					drawMeter ();
					drawDinoAndItsBackground ();
					limeFlushList (ref lastTexture);
					lastTextureId = -1;
					setScissorToAnimals ();
					renderGrid (0, 1f, 22, -7, 0, 1);
					renderGrid (0, 1f, 22, -7, 0, 1, true);
					limeFlushList (ref lastTexture);
					lastTextureId = -1;
					disableScissor ();
					drawBottomFence ();
					renderGrid (0, 1f, 22, -7, 1, 2);
					renderGrid (0, 1f, 22, -7, 1, 2, true);
				}

				doCheck (1);

				// The explosion sprite is 270 pixels square, centred on explosionX/Y. It stays
				// while explosionDelay, lowered by 1/limeFPSScaleFactor per frame, is above 0.
				if (explosionDelay > 0) {
					limeDrawSprite (ref level_images [0], explosionX - 135, explosionY - 135, 270, 270, 383f / 512, 0.5f, 127f / 512, 0.25f, ref fadeCol);
					explosionDelay -= 1f / limeFPSScaleFactor;
					if (explosionDelay < 0) explosionDelay = 0;
				}

				doCheck (299);
				// Block falling objects freeze while the score is presented, but the mahjong
				// falling-object pool is updated and drawn in every state that reaches this point.
				if (gameState != GAMESTATE_PRESENTSCORE)
				{
					renderFallingObjects ();
					updateFallingObjects ();
				}

				doCheck (29);

				animahjong_updateFallingObjects ();
				animahjong_drawFallingObjects (3);
				doCheck (27);

				renderTreasures ();
				updateTreasures ();

				doCheck (25);

				renderHUD ();
				drawTimeWarning ();
				renderAndUpdateScoreNotifications ();
				drawHelpersOnScreen (false);
				drawHelpersOnScreen (true);

				doCheck (21);
				renderFreeplayOverlays ();

				doCheck (2);

				// The flash overlays are full-screen fills whose colour and alpha follow the flash
				// values, and they are hidden while paused.
				if (gamePaused == 0) {
					limeFillRect (0, 0, limeScreenWidth, limeScreenHeight, flashScreen, flashScreen, flashScreen, flashScreen);
					limeFillRect (0, 0, limeScreenWidth, limeScreenHeight, flashScreenRed, 0, 0, flashScreenRed);
				}

				if (gamePaused != 0) {
					if (shopDraw == 0) {
						limeVECTOR4 col2 = new limeVECTOR4 (1, 1, 1, 1);
		
						limeVECTOR4 col3 = col2;

						col3.x = 1;
						col3.y = 1;
						col3.z = 1;
						col3.w = fadeCol.w;

						// The pause menu shows four big buttons in a diamond, 128 pixels out from
						// (480, 264) each way, only when no shop is drawn.
						drawBigButtonWithColor (7, 480f, 136f, 1, ref col3, 0);
						drawBigButtonWithColor (1, 352f, 264f, 1, ref col3, 0);
						drawBigButtonWithColor (4, 608f, 264f, 1, ref col3, 0);
						drawBigButtonWithColor (6, 480f, 392f, 1, ref col3, 0);

						drawAndProcessCheatMenu ();
					}
				} else {
					int background = 0;
					background = worlds [currentWorld].background;

					if (background == 2) targetSnowflakes = 1;
				}
				doCheck (3);

				updateControls (1f, 22, -7);

				updateAnimSlots ();

				// In ENDSHUFFLE, unless the game is paused or spawnUFO is 2, match resolution runs
				// in this order each frame: remove matches, explode same blocks, find blocks that
				// should fall, refill the falling buffer, then move falling blocks.
				if (gameState == GAMESTATE_ENDSHUFFLE) {
					if (spawnUFO != 2) if (gamePaused == 0) {
						checkIfRemoveAny (ref grid, 0, 0);
						explodeSameBlocks ();
						checkForFallingBlocks ();
						fillFallingBufferNew ();
						updateFallingBlocks ();
					}
				}
			}
			doCheck (4);

			switch (gameState) {
			// INITSHUFFLE sets gameState directly rather than through switchGameState, resetting
			// the shuffle counter and arming delay with GO_MESSAGE_DELAY.
			case GAMESTATE_INITSHUFFLE:
				currentShuffle = 0;
				gameState = GAMESTATE_SHUFFLE;
				delay = GO_MESSAGE_DELAY;
				break;
			case GAMESTATE_SHUFFLE:
				shuffle ();
				doCheck (533);
				break;
			case GAMESTATE_ENDSHUFFLE:
				break;
			case GAMESTATE_LEVELSELECT:
				selectLevel ();
				break;
			case GAMESTATE_PRESENTSCORE:
				presentScoreFreeplay ();
				break;
			case GAMESTATE_SHOWMAP:
				showMapFreeplay ();
				doCheck (522);
				break;
			case GAMESTATE_GRIDS_SLIDEIN:
				float yshift;

				yshift = 1 - (SMALL_GRID_DELAY - delay) / SMALL_GRID_DELAY;
				// Only the sine form of yshift is kept: it rises from 0 as delay drops, and it
				// sets col2's alpha scaled by currentFade.
				yshift = (float)Math.Sin ( ( (SMALL_GRID_DELAY - delay) * 3.1415 / 2 / 100));
				if (yshift < 0) yshift = 0;
				limeVECTOR4 col2 = baseCol;
				col2.x = 1;
				col2.y = 1;
				col2.z = 1;
				col2.w = yshift * currentFade;

				// delay counts down in frame-scaled steps to -10. While it is non-negative,
				// smallGridX eases from 200 at delay SMALL_GRID_DELAY (cos of π/2) to 0 at delay
				// 0. Past -10, and with no shop drawn, shuffling starts.
				if (delay>-10) {
					delay -= 1f / limeFPSScaleFactor;
				}
				if (delay >= 0) {
					smallGridX = (int)(200 * (1 - Math.Cos ((delay * 1.57075f / SMALL_GRID_DELAY))));
				}
				if (delay <= -10) {
					if (shopDraw == 0) switchGameState (GAMESTATE_INITSHUFFLE);
				}
				doCheck (511);
				break;

			case GAMESTATE_GRIDS_SLIDEOUT:
				// Slide-out counts delay down by a whole 1 per frame, unscaled, then runs
				// safetydelay down. smallGridX moves the opposite way to slide-in, from 0 to 200.
				if (delay > -10) {
					delay -= 1;
				} else {
					if (safetydelay >= 0) safetydelay-= 1;
				}
					
				if (delay >= 0) {
					smallGridX = (int)(200 * (1 - Math.Cos (((SMALL_GRID_DELAY - delay) * 1.57075f / SMALL_GRID_DELAY))));
				}
				// Once both counters finish, items are reset every frame. The outcome switch waits
				// for levelOutcomeConfirmed, which a popup button sets, so it takes effect on the
				// frame after the press. targetCurrency gains gainedTreasures[2] only after both
				// counters are set to the old target.
				if (delay <= -10 && safetydelay <= 0) {
					resetActiveItems ();
					resetRechargingItems ();
					if (levelOutcomeConfirmed != 0) {
						currencyCounter = targetCurrency;
						currentCurrency = targetCurrency;

						targetCurrency += gainedTreasures[2];
						switchGameState (levelOutcome);
						if (levelOutcome == GAMESTATE_MAINMENU) {
							CurrentTask = TASK_MAINMENU;
							preloadAssets (0);
							// reminderCnt cycles 0, 1, 2, 3, 0 on each return to the main menu.
							reminderCnt = (reminderCnt + 1) % 4;
						}
						levelOutcomeConfirmed = 0;
					}
					// Popups are redrawn every frame while isProgressFinishedCount() is below 6,
					// until their button is pressed.
					if (isProgressFinishedCount () < 6) {
						if (levelOutcome == GAMESTATE_LEVELWON) {
							// Win popups depend on the bonus kind: pick-3 outcomes 0, 1, 2 and
							// minesweeper outcomes 0, 1, 2 each show their own message or help
							// image, and otherwise a plain WELL DONE appears. Every one confirms
							// through the same big button.
							if (isPick3Bonus () == true) {
								if (pick3BonusOutcome == 0) {
									limeDrawSprite (ref popupTexture, limeScreenWidth / 2 - 435, 43f, 870, 424, 0f, 0f, 1f, 1f, ref fadeCol);
									string str = "OH BAD LUCK!";
									DrawFONTOutline (ref Font54, ref str, limeScreenWidth / 2, 105f, 1, 1, ref col);
									if (drawBigButton (1, limeScreenWidth / 2, 445f, 0, 0)) {
										if (!settings.soundsDisabled) limePlaySound (ref sfxs [SFX_MENU_CONFIRM], 1, 1, 0);
										levelOutcomeConfirmed = 1;
									}
								} else if (pick3BonusOutcome == 1)
								{
									limeDrawSprite (ref helpscreensTexture, limeScreenWidth / 2 - 264, 55f, NEWLEVELDESCRW, NEWLEVELDESCRH, 528f / 1024, 800f / 1024, NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH, ref fadeCol);
									if (drawBigButton (1, limeScreenWidth / 2, 445f, 0, 0)) {
										if (!settings.soundsDisabled) limePlaySound (ref sfxs [SFX_MENU_CONFIRM], 1, 1, 0);
										levelOutcomeConfirmed = 1;
									}

								} else if (pick3BonusOutcome == 2)
								{
									limeDrawSprite (ref helpscreens2Texture, limeScreenWidth / 2 - 264, 55f, NEWLEVELDESCRW, NEWLEVELDESCRH, 528f / 1024, 0 / 1024, NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH, ref fadeCol);
									if (drawBigButton (1, limeScreenWidth / 2, 445f, 0, 0)) {
										if (!settings.soundsDisabled) limePlaySound (ref sfxs [SFX_MENU_CONFIRM], 1, 1, 0);
										levelOutcomeConfirmed = 1;
									}

								}
							}
							else if (isMinesweeperBonus () == true) {
								if (minesweeperOutcome == 0) {
									string str = "WELL DONE!";
									limeDrawSprite (ref popupTexture, limeScreenWidth / 2 - 435, 43f, 870, 424, 0f, 0f, 1f, 1f, ref fadeCol);
									DrawFONTOutline (ref Font54, ref str, limeScreenWidth / 2, 196f, 1, 1, ref col);
									if (drawBigButton (1, limeScreenWidth / 2, 445f, 0, 0)) {
										if (!settings.soundsDisabled) limePlaySound (ref sfxs [SFX_MENU_CONFIRM], 1, 1, 0);
										levelOutcomeConfirmed = 1;
									}
								} else if (minesweeperOutcome == 1) {
									string str = "NOT SO BAD!";
									limeDrawSprite (ref popupTexture, limeScreenWidth / 2 - 435, 43f, 870, 424, 0f, 0f, 1f, 1f, ref fadeCol);
									DrawFONTOutline (ref Font54, ref str, limeScreenWidth / 2, 196f, 1, 1, ref col);
									if (drawBigButton (1, limeScreenWidth / 2, 445f, 0, 0)) {
										if (!settings.soundsDisabled) limePlaySound (ref sfxs [SFX_MENU_CONFIRM], 1, 1, 0);
										levelOutcomeConfirmed = 1;
									}
								} else if (minesweeperOutcome == 2) {
									string str = "OH DEAR!";
									limeDrawSprite (ref popupTexture, limeScreenWidth / 2 - 435, 43f, 870, 424, 0f, 0f, 1f, 1f, ref fadeCol);
									DrawFONTOutline (ref Font54, ref str, limeScreenWidth / 2, 196f, 1, 1, ref col);
									if (drawBigButton (1, limeScreenWidth / 2, 445f, 0, 0)) {
										if (!settings.soundsDisabled) limePlaySound (ref sfxs [SFX_MENU_CONFIRM], 1, 1, 0);
										levelOutcomeConfirmed = 1;
									}
								}
							} else {
								limeDrawSprite (ref popupTexture, limeScreenWidth / 2 - 435, 43f, 870, 424, 0f, 0f, 1f, 1f, ref fadeCol);
								string str = "WELL DONE!";
								DrawFONTOutline (ref Font54, ref str, limeScreenWidth / 2, 170f, 1, 1, ref col);
								if (drawBigButton (1, limeScreenWidth / 2, 475f, 0, 0)) {
									if (!settings.soundsDisabled) limePlaySound (ref sfxs [SFX_MENU_CONFIRM], 1, 1, 0);
									levelOutcomeConfirmed = 1;
								}
							}
						}
						if (levelOutcome == GAMESTATE_LEVELLOSE) {
							col2 = new limeVECTOR4 (1, 1, 1, 1);
							col2.x = 1;
							col2.y = 1;
							col2.z = 1;
							col2.w = currentFade;

							// A loss shows TIME UP unless the dynamite exploded, and the meter is
							// zeroed on each frame the popup is shown.
							if (dynamiteExploded == 0) {
								limeDrawSprite (ref popupTexture, limeScreenWidth / 2 - 435, 43f, 870, 424, 0f, 0f, 1f, 1f, ref fadeCol);
								limeDrawSprite (ref scaledTexture, limeScreenWidth / 2 - 64, 186, 128, 128, 128f * 5 / 1024, 128f * 2 / 768, 128f / 1024, 128f / 768, ref col2);
								string str = "TIME UP!";
								DrawFONTOutline (ref Font54, ref str, limeScreenWidth / 2, 120f, 1, 1, ref col);
								str = "-1";
								DrawFONTOutline (ref Font54, ref str, limeScreenWidth / 2, 212f, 1, 1, ref col);
								if (drawBigButton (1, limeScreenWidth / 2, 475f, 0, 0)) {
									levelOutcomeConfirmed = 1;
								}
							} else {
								limeDrawSprite (ref popupTexture, limeScreenWidth / 2 - 435, 43f, 870, 424, 0f, 0f, 1f, 1f, ref fadeCol);
								string str = "WHOOPS!";
								DrawFONTOutline (ref Font54, ref str, limeScreenWidth / 2, 120f, 1, 1, ref col);
								str = "DROP THE DYNAMITE";
								DrawFONTOutline (ref Font54, ref str, limeScreenWidth / 2, 170f, 1, 1, ref col);
								str = "OFF THE BOTTOM";
								DrawFONTOutline (ref Font54, ref str, limeScreenWidth / 2, 220f, 1, 1, ref col);
								str = "BEFORE IT EXPLODES.";
								DrawFONTOutline (ref Font54, ref str, limeScreenWidth / 2, 270f, 1, 1, ref col);
								str = "LIVES -1";
								DrawFONTOutline (ref Font54, ref str, limeScreenWidth / 2, 320f, 1, 1, ref col);
								if (drawBigButton (1, limeScreenWidth / 2, 462f, 0, 0)) {
									levelOutcomeConfirmed = 1;
								}
							}
							this.meterCurrent = this.meterTarget = 0;
						}
					}
				}
				break;
			case GAMESTATE_LEVELWON:
			case GAMESTATE_LEVELLOSE:
				// LEVELWON and LEVELLOSE count delay down by 1 per frame, then move to score
				// presentation and save; a loss costs a life first. The hand-off needs delay to
				// equal exactly 0, so delay must enter these states at 0 or a whole positive
				// count.
				if (delay > 0) {
					delay--;
				}
				if (delay == 0)
				{
					if (gameState == GAMESTATE_LEVELWON)
					{
						switchGameState (GAMESTATE_PRESENTSCORE);
						saveData ();
					}
					else {
						lives--;
						switchGameState (GAMESTATE_PRESENTSCORE);
						saveData ();
					}
				}
				break;
			case GAMESTATE_MAINMENU:
				break;
			default:
				break;
			}
			doCheck (5);
			// Currency, particles and fireworks are drawn and updated after the state switch in
			// every state, including level select and the map.
			drawFlyingCurrency ();
			doCheck (64);
			updateFlyingCurrency ();
			doCheck (63);
			drawParticles ();
			doCheck (62);
			updateParticles ();
			doCheck (61);
			shootFireWorks ();
			doCheck (6);

			doCheck (7);
		}
	}
}
