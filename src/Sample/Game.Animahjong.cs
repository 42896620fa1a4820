/*
 * Runs the per-frame logic for the Animal Mahjong mode and provides shared helpers for the
 * grid-based game modes. Task_Main calls gameAnimahjong each frame when gameMode is 2.
 * gameAnimahjong advances the scrolling counters and then branches on gameState to draw and step
 * the play, level-select, intro countdown, won, lost and summary states, ending with the pause
 * menu. State changes go through switchGameState, which resets per-state timers before assigning
 * gameState, or through nextAction and targetFade: a choice records nextAction and a fade target,
 * and the action runs on a later frame once the fade has settled. The rest of the file counts
 * level progress and scores, and moves blocks in the 8-column grid: checkForFallingBlocks marks
 * blocks above gaps, updateFallingBlocks animates them, and fillFallingBufferNew refills the spawn
 * row.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;

namespace Sample
{
	public partial class Game
	{
		/// <summary>
		/// Draws and steps one frame of Animal Mahjong. gameState picks the branch, and every
		/// branch then runs the shared falling-object and pause-menu code at the end.
		/// </summary>
		private void gameAnimahjong()
		{
			int foundState = -1;
			limeVECTOR4 color = new limeVECTOR4(1.0f, 1.0f, 1.0f, 1.0f);
			char[] a = new char[128];
			color.z = color.y = color.x = 1.0f;
			color.w = currentFade;
			float tmp, timer, scale;
			int b;

			// Both scrolling counters step by a fixed amount divided by limeFPSScaleFactor. The
			// background counter wraps by subtracting 256, which keeps the remainder (257.5
			// becomes 1.5). Once the tree counter passes 69, it restarts at a random value from
			// -128 down to -227, because random.Next() % 100 yields 0 to 99.
			animahjong_backgroundProgress += 3.0f / limeFPSScaleFactor;
			animahjong_treeProgress += 4.0f / limeFPSScaleFactor;
			if (animahjong_treeProgress > 69) animahjong_treeProgress = -128 - (random.Next() % 100);

			if (animahjong_backgroundProgress > 256) animahjong_backgroundProgress -= 256;

			limeEnableAlphaBlending_PreMultiply();
			// The no-more-moves check runs only during unpaused play and is skipped when
			// ignoreNoMoreMovesInfo is set. Setting gamePaused afterwards keeps the check from
			// opening the page again on later frames.
			if (gameState == GAMESTATE_ANIMAHJONG_PLAY && gamePaused == 0 && !ignoreNoMoreMovesInfo)
			if (!animahjong_isThereValidMove())
			{
				shopThisPage = PAGE_NOMOREMOVES;
				shopNextPage = PAGE_NOMOREMOVES;
				resetTouch();
				showShop(0);
				gamePaused = 1;
			}
			
			// Drawing
			if (fadeCol.w < 1.0)
			{
				drawBackground();
			}
			else
			{
			}
			// Premultiplied blending is enabled above, so the strip's colour channels are
			// multiplied by fadeCol.w along with its alpha and it fades with the rest of the
			// scene.
			limeFillRect(220, 0, 100, 480, 0.2f * fadeCol.w, 0.8f * fadeCol.w, 0.8f * fadeCol.w, fadeCol.w);
			
			if (gameState == GAMESTATE_ANIMAHJONG_PLAY)
			{
				drawBackgroundAM();
				drawAnimahjongTiles(fadeCol.w, animahjong_screenOX, animahjong_screenOY);
				renderHUD();
				drawHelpersOnScreenAM(false);
				drawHelpersOnScreenAM(true);
				
				// Reshuffle pass: while animahjong_reshuffleIndex is not -1, up to three cells per
				// frame get a new random tile and eraser cells keep their value. The index becomes
				// -1 after the 405th cell (45 * 9), so a full pass takes 135 frames.
				for (b = 0; b < 3; b++)
				{
					if (animahjong_reshuffleIndex > -1)
					{
						if (animahjong_currentGrid[animahjong_reshuffleIndex] == ANIMAHJONG_ERASER)
						{
						}
						else
						animahjong_currentGrid[animahjong_reshuffleIndex] = (short)animahjong_getRandomTileReshuffle();
						animahjong_reshuffleIndex++;
						if (animahjong_reshuffleIndex >= 45 * 9)
						{
							animahjong_reshuffleIndex = -1;
						}
					}
				}
				// Show Pause button
				if (gameState == GAMESTATE_ANIMAHJONG_PLAY && gamePaused == 0)
				if (limeKeys.ButtonsDown == GamePadButtons.L || drawBigButton(2, 895, 237, 0, 0))
				{
					if (!settings.soundsDisabled) limePlaySound(ref(sfxs[SFX_MENU_CONFIRM]), 1.0f, 1.0f, 0);
					// Pausing also sets targetFade to 0, and the pause menu below runs its chosen
					// action only once currentFade has reached that target.
					gamePaused = 1;
					targetFade = 0.0f;
				}
			}
			else if (gameState == GAMESTATE_ANIMAHJONG_LEVEL_SELECT)	// Animal Mahjong Level-select
			{
				color = new limeVECTOR4(1.0f, 1.0f, 1.0f, 1.0f);
				// b holds the action chosen this frame, where 9 means quit to the main menu. The
				// button counts only when the fade has settled and animahjong_levelselectTimeout
				// has run out.
				b = 0;
				
				animahjong_levelSelect();
				
				if (drawQuitToMainMenuButton(ref(color)) && currentFade == targetFade && animahjong_levelselectTimeout <= 0.0f)
				{
					if (!settings.soundsDisabled) limePlaySound(ref(sfxs[SFX_MENU_CONFIRM]), 1.0f, 1.0f, 0);
					b = 9;
				}
				
				switch (b)
				{
				case 9:
					targetFade = 0.0f;
					break;
				}
				
				// This runs on any frame where both currentFade and targetFade are 0, not only on
				// the frame of the press, so the exit to the main menu happens once the fade-out
				// started by case 9 completes.
				if (currentFade == 0.0f)
				if (currentFade == targetFade)
				{
					switchGameState(GAMESTATE_MAINMENU);
					
					CurrentTask = TASK_MAINMENU;
					targetFade = 1.0f;
					showAnimals();
					preloadAssets(0);
				}
			}
			else if (gameState == GAMESTATE_ANIMAHJONG_INTRODUCE)	// Animahjong new level
			{
				color = new limeVECTOR4(1.0f, 1.0f, 1.0f, 1.0f);
				color.z = color.y = color.x = 1.0f;
				color.w = 0.99f * (float)Math.Sin(Math.PI * animahjong_introduceTimeout / GO_MESSAGE_DELAY) * fadeCol.w;
				drawBackgroundAM();
				if (gamePaused == 0)
				{
					// The level description is shown once, because the flag is cleared before the
					// page opens. The countdown below only runs while unpaused, so the GO sequence
					// waits until the page is dismissed.
					if (animahjong_viewIntroduction != 0)	// the level's description first, then GO
					{
						animahjong_viewIntroduction = 0;
						showPage(PAGE_LEVELDESCR_AM);
						gamePaused = 1;
					}
				}
				// Show Animal Mahjong tile backdrop
				limeDrawSprite(ref(animahjongBckTexture), 0, 0, limeScreenWidth, limeScreenHeight, 0.0f, 0.0f, 1.25f / 2.0f, 1.875f / 2.0f, ref(fadeCol));

				// Here scale serves as an alpha factor for the tiles. While the remaining fraction
				// of the intro is above 0.8, it ramps from 0 to 1; a fraction of 0.9 gives 1 - 0.1
				// * 5 = 0.5. After that it stays at 1.
				if (animahjong_introduceTimeout / GO_MESSAGE_DELAY > 0.8f) scale = 1.0f - (animahjong_introduceTimeout / GO_MESSAGE_DELAY - 0.8f) * 5; else scale = 1.0f;
				drawAnimahjongTiles(fadeCol.w * scale, animahjong_screenOX, animahjong_screenOY);
				goMsgCol.z = goMsgCol.y = goMsgCol.x = 1.0f;
				// The countdown is split into three 50-unit phases (above 100, above 50, above 0),
				// and each plays its sound once as soundsInd goes 0, 1, 2 and back to 0. Within a
				// phase timer falls from 50 to 0, so the sprite grows from 1x to 2.5x its base
				// size (256x128 becomes 640x320) while its alpha drops from 1 to 0, centred on
				// (480, 250).
				if (animahjong_introduceTimeout > 100)
				{
					if (soundsInd == 0)
					{
						soundsInd++;
						if (!settings.soundsDisabled)
						{
							limePlaySound(ref(sfxs[SFX_ZOO]), 1.0f, 1.0f, 0);
						}
					}
					timer = animahjong_introduceTimeout - 100;
					scale = 1 + (1.5f * (1.0f - timer / 50.0f));
					float w = scale * 256;
					float h = scale * 128;
					goMsgCol.w = timer / 50.0f;
					limeDrawSprite(ref(treasureChestBlackedOutTexture), 480 - w / 2, 250 - h / 2, w, h, 0.5f, 0.75f, 0.25f, 0.25f, ref(goMsgCol));
				}
				else if (animahjong_introduceTimeout > 50)
				{
					if (soundsInd == 1)
					{
						soundsInd++;
						if (!settings.soundsDisabled)
						{
							limePlaySound(ref(sfxs[SFX_ZOO]), 1.0f, 1.0f, 0);
						}
					}
					timer = animahjong_introduceTimeout - 50;
					scale = 1 + (1.5f * (1.0f - timer / 50.0f));
					float w = scale * 256;
					float h = scale * 128;
					goMsgCol.w = timer / 50.0f;
					limeDrawSprite(ref(treasureChestBlackedOutTexture), 480 - w / 2, 250 - h / 2, w, h, 0.5f, 0.75f, 0.25f, 0.25f, ref(goMsgCol));
				}
				else if (animahjong_introduceTimeout > 0)
				{
					if (soundsInd == 2)
					{
						soundsInd = 0;
						if (!settings.soundsDisabled)
						{
							limePlaySound(ref(sfxs[SFX_MONKEY]), 1.0f, 1.0f, 0);
							limePlaySound(ref(sfxs[SFX_GO]), 1.0f, 1.0f, 0);
						}
					}
					// The last phase draws the whole GO texture with a taller 192-pixel base
					// height, instead of a quarter of the chest texture.
					timer = animahjong_introduceTimeout;
					scale = 1 + (1.5f * (1.0f - timer / 50.0f));
					float w = scale * 256;
					float h = scale * 192;
					goMsgCol.w = timer / 50.0f;
					limeDrawSprite(ref(goTexture), 480 - w / 2, 250 - h / 2, w, h, 0.0f, 0.0f, 1.0f, 1.0f, ref(goMsgCol));
				}
				// The timeout is clamped to 0, and play starts by assigning gameState directly
				// without going through switchGameState.
				if (animahjong_introduceTimeout > 0 && gamePaused == 0)
				{
					animahjong_introduceTimeout -= 1.0f / limeFPSScaleFactor;
					if (animahjong_introduceTimeout <= 0)
					{
						animahjong_introduceTimeout = 0;
						gameState = GAMESTATE_ANIMAHJONG_PLAY;	// Animahjong ongoing level
						foundState = 21;
					}
				}
				renderHUD();
			}
			else if (gameState == GAMESTATE_ANIMAHJONG_LEVEL_WON)	// Animahjong level completed
			{
				drawBackgroundAM();
				if (gamePaused == 0)
				{
				}
				drawAnimahjongTiles(fadeCol.w, animahjong_screenOX, animahjong_screenOY);
				renderHUD();
				
				// animahjong_levelOutcomeTimeout delays the summary. When it runs out, level 18
				// (the last before the level counter wraps to 0) opens the congratulations page
				// instead of the normal summary, and both pages pause the game behind them.
				if (animahjong_levelOutcomeTimeout > 0)
				{
					animahjong_levelOutcomeTimeout -= 1.0f / limeFPSScaleFactor;
					if (animahjong_levelOutcomeTimeout <= 0)
					{
						switchGameState(GAMESTATE_ANIMAHJONG_LEVEL_WON_SUMMARY);
						if (animahjong_currentLevel == 18)
						{
							shopThisPage = PAGE_CONGRATULATIONS_AM;
							shopNextPage = PAGE_CONGRATULATIONS_AM;
							showShop(0);
							gamePaused = 1;
						}
						else
						{
							shopThisPage = PAGE_AMSUMMARY;
							shopNextPage = PAGE_AMSUMMARY;
							showShop(0);
							gamePaused = 1;
						}
					}
				}
			}
			else if (gameState == GAMESTATE_ANIMAHJONG_LEVEL_WON_SUMMARY)	// Animahjong Level Outcome
			{
				drawBackgroundAM();
				// After Next is chosen, the tiles fade out over 60 units, with alpha scaled by
				// animahjong_playAgainTimeout / 60 (30 gives half). nextAction 25 is then set, so
				// the switch below starts the next level in the same frame.
				if (animahjong_playAgainTimeout > 0)
				{
					drawAnimahjongTiles(fadeCol.w * animahjong_playAgainTimeout / 60.0f, animahjong_screenOX, animahjong_screenOY);
					animahjong_playAgainTimeout -= 1.0f / limeFPSScaleFactor;
					if (animahjong_playAgainTimeout <= 0)
					{
						nextAction = 25;
					}
				}
				else
				{
					drawAnimahjongTiles(fadeCol.w, animahjong_screenOX, animahjong_screenOY);
				}
				renderHUD();

				// The buttons are drawn with this colour, whose alpha is 0.
				color = new limeVECTOR4(1.0f, 1.0f, 1.0f, 0.0f);
				b = 0;

				// Buttons appear only while the summary page is current, and Next (button 1) is
				// offered only below level 18. Either press hides the shop page and unpauses.
				if (shopThisPage == PAGE_AMSUMMARY)
				{
					if (animahjong_currentLevel < 18)
					if (drawBigButtonWithColor(1, limeScreenWidth / 2 - 64, 380, 0, ref(color), 0))
					{
						b = 25;
						if (!settings.soundsDisabled) limePlaySound(ref(sfxs[SFX_MENU_CONFIRM]), 1.0f, 1.0f, 0);
						if (isShopShowing())
						{
							hideShop();
							shopNextPage = 0;
							gamePaused = 0;
						}
					}
					if (drawBigButtonWithColor(4, limeScreenWidth / 2 + 64, 380, 0, ref(color), 0))
					{
						b = 9;
						if (!settings.soundsDisabled) limePlaySound(ref(sfxs[SFX_MENU_CONFIRM]), 1.0f, 1.0f, 0);
						if (isShopShowing())
						{
							hideShop();
							shopNextPage = 0;
							gamePaused = 0;
						}
					}
				}
				
				switch (b)
				{
				case 25:
					// Case 25 starts the tile fade-out above and sets the flag that shows the next
					// level's description page; case 9 starts the fade to the main menu.
					targetFade = 1.0f;
					animahjong_playAgainTimeout = 60;
					animahjong_viewIntroduction = 1;
					saveData();	// the score the summary recorded
					break;
				case 9:
					targetFade = 0.0f;
					nextAction = 9;
					saveData();
					break;
				}
				
				switch (gameState)
				{
				case GAMESTATE_ANIMAHJONG_LEVEL_WON_SUMMARY:	// BELOW: Animahjong Level Outcome
					switch (nextAction)
					{
					// The grid is cleared and rebuilt for the new level number before the state
					// switch, and the number wraps from 18 back to 0.
					case 25:	// Play Next Level
						nextAction = 0;
						targetFade = 1.0f;
						animahjong_currentLevel++;
						if (animahjong_currentLevel > 18)	// Loop back to the beginning
						{
							animahjong_currentLevel = 0;
						}
						animahjong_clearGrid();
						animahjong_initLevel(animahjong_currentLevel);

						animahjong_introduceTimeout = GO_MESSAGE_DELAY;
						switchGameState(GAMESTATE_ANIMAHJONG_INTRODUCE);
						if (!settings.musicDisabled) limePlayTune("Puzzle_Zoo_4a.mp3", 100, 1);
						break;
					case 9:
						// nextAction stays 9 until both fade values are 0, so this check repeats
						// every frame until the fade-out is done.
						if (currentFade == 0.0f && targetFade == 0.0f)
						{
							nextAction = 0;
							switchGameState(GAMESTATE_MAINMENU);
							CurrentTask = TASK_MAINMENU;
							targetFade = 1.0f;
							preloadAssets(0);
							showAnimals();
							if (!settings.musicDisabled) limePlayTune("Puzzle_Zoo_4a.mp3", 100, 1);
						}
						break;
					}
					
					break;
				}
			}
			else if (gameState == GAMESTATE_ANIMAHJONG_LEVEL_LOST)	// level failed - game over
			{
				tmp = 0;
				// Clearing sweep: after the outcome timeout, up to three cells per frame are
				// overwritten with the eraser, from index 404 down to 0, so the sweep takes 135
				// frames. Going past index 0 moves to the lost summary and opens its page.
				// switchGameState sets the index to -1 on entry, so nothing is erased during the
				// wait.
				for (b = 0; b < 3; b++)
				{
					if (animahjong_gridClearingIndex >= 0)
					{
						animahjong_currentGrid[animahjong_gridClearingIndex] = ANIMAHJONG_ERASER;

						animahjong_gridClearingIndex--;
						if (animahjong_gridClearingIndex < 0)
						{
							switchGameState(GAMESTATE_ANIMAHJONG_LEVEL_LOST_SUMMARY);
							shopThisPage = PAGE_AMSUMMARYLOST;
							shopNextPage = PAGE_AMSUMMARYLOST;
							showShop(0);
							gamePaused = 1;
						}
					}
				}
				
				if (animahjong_levelOutcomeTimeout > 0)
				{
					animahjong_levelOutcomeTimeout -= 1.0f / limeFPSScaleFactor;
					if (animahjong_levelOutcomeTimeout <= 0)
					{
						// This is set after the sweep loop has run for this frame, so erasing
						// begins on the next frame.
						animahjong_gridClearingIndex = 45 * 9 - 1;
					}
				}

				drawBackgroundAM();
				if (gamePaused == 0)
				{
				}
				drawAnimahjongTiles(fadeCol.w, animahjong_screenOX, animahjong_screenOY);
				renderHUD();
				if (animahjong_levelOutcome == 1)	// Victory
				{
				}
				else if (animahjong_levelOutcome == 0)	// Defeat
				{
				}
			}
			else if (gameState == GAMESTATE_ANIMAHJONG_LEVEL_LOST_SUMMARY)	// Summary, You lost level
			{
				drawBackgroundAM();
				if (gamePaused == 0)
				{
				}
				// Uses the same 60-unit tile fade as the won summary; when it ends, nextAction 18
				// replays the level.
				if (animahjong_playAgainTimeout > 0)
				{
					drawAnimahjongTiles(fadeCol.w * animahjong_playAgainTimeout / 60.0f, animahjong_screenOX, animahjong_screenOY);
					animahjong_playAgainTimeout -= 1.0f / limeFPSScaleFactor;
					if (animahjong_playAgainTimeout <= 0)
					{
						nextAction = 18;
					}
				}
				else
					drawAnimahjongTiles(fadeCol.w, animahjong_screenOX, animahjong_screenOY);

				renderHUD();

				color = new limeVECTOR4(1.0f, 1.0f, 1.0f, 1.0f);
				b = 0;

				color.z = color.y = color.x = 1.0f;
				color.w = 0.0f;
				// Show Play Again? YES/NO for level failed: game over
				if (drawBigButtonWithColor(5, limeScreenWidth / 2 - 64, 364, 0, ref(color), 0))
				{
					// Button 5 replays and button 4 quits. Unlike the won summary, both buttons
					// are drawn whatever the current shop page is, and neither path calls
					// saveData.
					b = 18;
					if (!settings.soundsDisabled) limePlaySound(ref(sfxs[SFX_MENU_CONFIRM]), 1.0f, 1.0f, 0);
					if (isShopShowing())
					{
						hideShop();
						shopNextPage = 0;
						gamePaused = 0;
					}
				}
				if (drawBigButtonWithColor(4, limeScreenWidth / 2 + 64, 364, 0, ref(color), 0))
				{
					b = 9;
					if (!settings.soundsDisabled) limePlaySound(ref(sfxs[SFX_MENU_CONFIRM]), 1.0f, 1.0f, 0);
					if (isShopShowing())
					{
						hideShop();
						shopNextPage = 0;
						gamePaused = 0;
					}
				}
				
				switch (b)
				{
				case 18:
					targetFade = 1.0f;
					animahjong_playAgainTimeout = 60;
					animahjong_viewIntroduction = 0;	// Don't show help for level because we lost last level
					break;
				case 9:
					targetFade = 0.0f;
					nextAction = 9;
					break;
				}
				
				switch (gameState)
				{
				case GAMESTATE_ANIMAHJONG_LEVEL_LOST_SUMMARY:	// BELOW: Animahjong Level Failed
					switch (nextAction)
					{
					// Replays the current level without changing animahjong_currentLevel; the
					// description page stays off because animahjong_viewIntroduction was cleared.
					case 18:	// Play again the same level
						nextAction = 0;
						targetFade = 1.0f;
						switchGameState(GAMESTATE_ANIMAHJONG_INTRODUCE);
						animahjong_clearGrid();
						animahjong_initLevel(animahjong_currentLevel);
						animahjong_introduceTimeout = GO_MESSAGE_DELAY;
						if (!settings.musicDisabled) limePlayTune("Puzzle_Zoo_4a.mp3", 100, 1);
						break;
					case 9:
						if (currentFade == 0.0f && targetFade == 0.0f)
						{
							nextAction = 0;
							switchGameState(GAMESTATE_MAINMENU);
							CurrentTask = TASK_MAINMENU;
							targetFade = 1.0f;
							showAnimals();
							preloadAssets(0);
							if (!settings.musicDisabled) limePlayTune("Puzzle_Zoo_4a.mp3", 100, 1);
						}
						break;
					}
					break;
				}
			}
			
			// Falling objects
			animahjong_updateFallingObjects();
			// Falling objects are drawn in two layers around the flying currency, so layer 1
			// appears behind it and layer 2 in front.
			animahjong_drawFallingObjects(1);
			updateFlyingCurrency();
			drawFlyingCurrency();
			animahjong_drawFallingObjects(2);
			
			// The pause menu is drawn only while no shop page is showing: level select (7) at the
			// top, resume (1) on the left, quit (4) on the right and help (6) at the bottom.
			if (gamePaused != 0)
			{
				if (shopDraw == 0)
				{
					color = new limeVECTOR4(1.0f, 1.0f, 1.0f, 1.0f);
					drawBigButtonWithColor(7, limeScreenWidth / 2, 136, 1, ref(color), 0);
					drawBigButtonWithColor(1, limeScreenWidth / 2 - 64 - 64, 264, 1, ref(color), 0);
					drawBigButtonWithColor(4, limeScreenWidth / 2 + 64 + 64, 264, 1, ref(color), 0);
					drawBigButtonWithColor(6, limeScreenWidth / 2, 392, 1, ref(color), 0);
				
					b = 0;
					// Quit and level select don't act at once; they open a confirmation popup
					// whose data value is 0 for quit and 1 for level select. An answer of 2 maps
					// that value to action 9 (main menu) or 13 (level select), and answer 4 only
					// closes the popup.
					if (popupCtrl.isAnswered())
					{
						if (popupCtrl.isAnswer(2))
						{
							System.Console.WriteLine("OK");
							if (popupCtrl.isData(0))
								b = 9;
							else
								b = 13;
						}
						if (popupCtrl.isAnswer(4))
						{
							System.Console.WriteLine("CANCEL");
						}
						popupCtrl.clear();
					}
					if (limeLastTouchScreenX[0] == -1)
					{
						if (isCircleTouched(limeScreenWidth / 2 - 64 - 64, 264, 64))
						{
							if (!settings.soundsDisabled) limePlaySound(ref(sfxs[SFX_MENU_CONFIRM]), 1.0f, 1.0f, 0);
							b = 10;
							System.Console.WriteLine("RESUME PRESSED");
						}
						if (isCircleTouched(limeScreenWidth / 2 + 64 + 64, 264, 64))
						{
							if (!settings.soundsDisabled) limePlaySound(ref(sfxs[SFX_MENU_CONFIRM]), 1.0f, 1.0f, 0);
							popupCtrl.show(2,
								"WARNING", "", "YOUR PROGRESS ON THIS", "LEVEL WILL BE LOST!", "", "ARE YOU SURE?", 0, 1);
							System.Console.WriteLine("QUIT PRESSED");
						}
						if (isCircleTouched(limeScreenWidth / 2, 392, 64))
						{
							if (!settings.soundsDisabled) limePlaySound(ref(sfxs[SFX_MENU_CONFIRM]), 1.0f, 1.0f, 0);
							b = 12;
							System.Console.WriteLine("HELP PRESSED");
						}
						if (isCircleTouched(limeScreenWidth / 2, 136, 64))
						{
							if (!settings.soundsDisabled) limePlaySound(ref(sfxs[SFX_MENU_CONFIRM]), 1.0f, 1.0f, 0);
							popupCtrl.show(2,
								"WARNING", "", "YOUR PROGRESS ON THIS", "LEVEL WILL BE LOST!", "", "ARE YOU SURE?", 1, 1);
							System.Console.WriteLine("LEVEL SELECT PRESSED");
						}
					}
			
					// Case 9 saves and fades out, 13 fades out, and 12 opens help page 19 with
					// showShop(1). Case 10 changes no fade, since pausing already set targetFade
					// to 0.
					switch (b)
					{
					case 9:
						nextAction = 9;
						targetFade = 0.0f;
						saveData();
						break;
					case 10:
						nextAction = 10;
						break;
					case 13:
						nextAction = 13;
						targetFade = 0.0f;
						break;
					case 12:
						shopThisPage = 19;
						shopNextPage = 19;
						showShop(1);
						gamePaused = 1;
						break;
					}
			
					// The chosen actions run only once currentFade and targetFade are both 0.
					b = 0;
					if (currentFade == 0.0f)
					if (currentFade == targetFade)
					{
						b = 1;
					}
					if (b != 0)
					{
						switch (nextAction)
						{
						case 9:
							switchGameState(GAMESTATE_MAINMENU);
							CurrentTask = TASK_MAINMENU;
							gamePaused = 0;
							targetFade = 1.0f;
							nextAction = 0;
							showAnimals();
							preloadAssets(0);
							break;
						case 10:
							gamePaused = 0;
							nextAction = 0;
							targetFade = 1.0f;
							break;
						// Level select is entered by assigning gameState directly, with
						// currentFade forced to 0, so the screen fades in from black.
						case 13:
							nextAction = 0;
							CurrentTask = TASK_MAIN;
							currentFade = 0.0f;
							targetFade = 1.0f;
							gameMode = 2;
							gameState = GAMESTATE_ANIMAHJONG_LEVEL_SELECT;
							gamePaused = 0;
							preloadAssets(0);
							resetTouch();
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// One tick of the main task: it increments rawTicks and runs the frame routine for
		/// gameMode 0, 1 or 2. Any other mode only advances the counter.
		/// </summary>
		private void Task_Main()
		{
			limeVECTOR4 col = new limeVECTOR4(1.0f, 1.0f, 1.0f, 1.0f);

			rawTicks++;

			// Game Modes
			if (gameMode == 0)	// normal
			{
				gameNormal();
			}
			else if (gameMode == 1)	// freeplay
			{
				gameFreeplay();
			}
			else if (gameMode == 2)	// animal mahjong
			{
				gameAnimahjong();
			}
		}
		
		/// <summary>
		/// Counts the entries among the first 60 of levelLocks that have a nonzero time, which is
		/// the same test isWorldCompleted uses.
		/// </summary>
		int countUnlockedLevels()
		{
			int b;
			int count = 0;
			for (b = 0; b < 60; b++)
			{
				if (levelLocks[b].time != 0)
				{
					count++;
				}
			}
			return count;
		}
		/// <summary>
		/// World w covers levelLocks indices w*20 to w*20+19, so world 2 sums entries 40 to 59.
		/// There is no range check, so the caller must pass a world whose block exists.
		/// </summary>
		int getTotalScoreForWorld(int world)
		{
			int b;
			int count = 0;
			for (b = 0; b < 20; b++)
			{
				count+=levelLocks[b + (world * 20)].score;
			}
			return count;
		}
		/// <summary>
		/// Sums the 19 Animal Mahjong levels 0 to 18, the same range the level counter wraps over.
		/// </summary>
		int getTotalScoreForAnimahjong()
		{
			int b;
			int count = 0;
			for (b = 0; b < 19; b++)
			{
				count+=animahjong_levelLocks[b].score;
			}
			return count;
		}

		/// <summary>
		/// Returns 1 only when all 20 levels of the world have a nonzero time, and 0 otherwise.
		/// </summary>
		int isWorldCompleted(int world)
		{
			int b;
			int count = 0;
			for (b = 0; b < 20; b++)
			{
				if (levelLocks[b + (world * 20)].time != 0)
				{
					count++;
				}
			}
			if (count == 20)
			{
				return 1;
			}
			else
			return 0;
		}

		/// <summary>
		/// With unlockAll set, every world is unlocked. Otherwise a world is unlocked only if every
		/// earlier world is completed, so world 0 always is, because the loop does not run.
		/// </summary>
		int isWorldUnlocked(int world)
		{
			int b;
			int count = 1;
			if (extras.unlockAll != 0) return 1;
			for (b = 0; b < world; b++)
			{
				if (isWorldCompleted(b) == 0) count = 0;
			}
			return count;
		}

		/// <summary>
		/// Runs per-state setup for newState and assigns gameState last, so the setup code still
		/// sees the old state. The first switch, on the old state, takes no action.
		/// </summary>
		void switchGameState(int newState)
		{
			switch (gameState)
			{
			case 1:	// select level
				break;
			case 15:	// rankings
				break;
			}

			switch (newState)
			{
			case 20:	// BELOW: New level (Animahjong)
				animahjong_introduceTimeout = GO_MESSAGE_DELAY;
				soundsInd = 0;
				break;
			case 22:	// BELOW: Level completed (Animahjong)
				animahjong_levelOutcomeTimeout = 60;
				break;
			case 24:	// BELOW: level failed: game over (Animahjong)
				animahjong_levelOutcomeTimeout = 60;
				animahjong_gridClearingIndex = -1;
				break;
			case 0:	// play
				currentMove = 0;
				break;
			case 5:	// end_game
				delay = 10;
				break;
			case 4:	// num_level

				delay = 10;
				if (gameMode == 0)
				{
					// The score is the grid area times 1000, scaled by the fraction of time left,
					// with elapsed time truncated. An 8x8 grid with currentMaxTime 120 and
					// currentTime 30.7 gives 64 * 1000 * 90 / 120 = 48000. Going over time would
					// make the score negative, hence the clamp to 0.
					currentScore = currentWidth * currentHeight * 100 * 10 * (currentMaxTime - (int)currentTime) / currentMaxTime;
					if (currentScore < 0) currentScore = 0;
					levelLocks[currentLevel].unlocked = 1;
				}
				break;
			case 6:	// result
				delay = 10;
				if (gameMode == 0)
				{
					delay = 120;
					pqLevelOutcomeConfirmed = false;
				}
				treasuresState = 0;
				treasuresDelay = 0;
				break;
			case 7:	// gameover
				initLevel();
				delay = SMALL_GRID_DELAY;
				break;
			case 8:	// gamecleared
				spawnUFO = 0;
				UFOTimer = 3600.0f;
				delay = 10;
				if (gameMode == 0)
				{
					delay = 120;
				}
				safetydelay = 10;
				setTargetProgress(1);
				treasuresState = 0;
				treasuresDelay = 0;
				levelOutcomeConfirmed = 0;
				break;
			case 9:	// gameclear
				doubleTapProtection = true;
				break;
			case 15:	// rankings
				break;
			case 10:case 11:case 12: case 26:	// pause restart help
				nextHiscores = 0;
				currentHiscores = 0;
				break;
			case 13:	// title
				break;
			case 1:	// level
				initFlyingCurrency();
				initScoreNotifications();
				break;
			case 27:
				initFlyingCurrency();
				initScoreNotifications();
				showMapProgress = 0.9999f;
				float[] activeNodes = nodes[currentWorld];
				// The map starts at the last node of the current world.
				showMapNode = getNumberOfNodes(ref(activeNodes)) - 1;
				break;
			case 16:	// level completed
				treasuresState = 0;
				break;
			}
			gameState = newState;
		}

		/// <summary>
		/// The grid uses a row stride of 8 (index = row * 8 + column), and all 64 cells are scanned
		/// for type 13.
		/// </summary>
		bool areThereAnyCrackedEggs()
		{
			for (int b = 0; b < 64; b++)
			{
				if (grid[b].type == 13)
					return true;
			}
			return false;
		}

		/// <summary>
		/// A nonzero targetY marks a block still falling, either in the grid or in the
		/// one-per-column spawn buffer. The bonus modes report nothing falling.
		/// </summary>
		bool areThereAnyFallingBlocks()
		{
			if (isPick3Bonus()) return false;
			if (isMinesweeperBonus()) return false;

			for (int b = 0; b < 64; b++)
			{
				if (grid[b].targetY != 0.0f)
				{
					return true;
				}
			}
			for (int b = 0; b < (int)currentWidth; b++)
			{
				if (fallingBuffer[b].targetY != 0.0f)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sets up one row of falling, and does nothing while any block is still falling. Each
		/// empty cell marks every cell above it in its column, and that column's spawn buffer, with
		/// targetY 90 (one row). A column with several gaps still gets a one-row target, so blocks
		/// move one row per pass and deeper gaps close on later calls.
		/// </summary>
		void checkForFallingBlocks()
		{
			if (isPick3Bonus()) return;
			if (isMinesweeperBonus()) return;

			for (int b = 0; b < 64; b++)
			{
				if (grid[b].targetY != 0.0f)return;
			}
			for (int b = 0; b < (int)currentWidth; b++)
			{
				if (fallingBuffer[b].targetY != 0.0f) return;
			}
			for (int b = 0; b < (int)currentWidth; b++)
			{
				for (int c, d = (int)currentHeight - 1; d >= 0; d--)
				{
					if (grid[d * 8 + b].type == -1)
					{
						for (c = d - 1; c >= 0; c--)
						{
							grid[c * 8 + b].targetY = 90;
							grid[c * 8 + b].offsetY = 0.0f;
						}
						fallingBuffer[b].offsetY = 0;
						fallingBuffer[b].targetY = 90;
					}
				}
			}
		}
		
		/// <summary>
		/// Moves falling blocks by 16 / limeFPSScaleFactor per frame. Rows are processed bottom-up
		/// within each column, so the cell a block lands in has already been handled this frame.
		/// </summary>
		void updateFallingBlocks()
		{
			if (gamePaused != 0) return;
			// Start off with last row so we don't need to double falling items
			int b;
			int c;
			for (b = 0; b < (int)currentWidth; b++)
			{
				for (c = (int)currentHeight - 1; c >= 0; c--)
				{
					int index = c * 8 + b;
					{
						// The bottom row cannot fall further, so its motion is always reset.
						if (c == (int)currentHeight - 1)
						{
							grid[index].offsetY = 0.0f;
							grid[index].targetY = 0.0f;
						}
						else
						{
							if (grid[index].offsetY < grid[index].targetY)
							{
								grid[index].offsetY += 16.0f / limeFPSScaleFactor;
							
								if (grid[index].offsetY >= grid[index].targetY)
								{
									int min;
									// targetY / 90 is the number of rows to drop. A value of 90
									// gives 1, so the block is copied 8 slots ahead (one row down)
									// and its old cell is emptied.
									min = (int)grid[index].targetY / 90;
									grid[index].offsetY = 0.0f;
									grid[index].targetY = 0.0f;
									grid[min * 8 + index].copyOf(ref(grid[index]));
									grid[index].type = -1;
								}
							}
						}
						// The spawn buffer is handled after row 0 of the column has moved, and it
						// lands in row 0 (targetY 90 gives 90 / 90 - 1 = 0). Its type then becomes
						// -1, so fillFallingBufferNew refills it.
						if (c == 0)
						{
							// create new blocks
							if (fallingBuffer[b].offsetY < fallingBuffer[b].targetY)
							{
								fallingBuffer[b].offsetY += 16.0f / limeFPSScaleFactor;
							
								if (fallingBuffer[b].offsetY >= fallingBuffer[b].targetY)
								{
									int min = (int)(fallingBuffer[b].targetY / 90.0f) - 1;
									fallingBuffer[b].offsetY = 0.0f;
									fallingBuffer[b].targetY = 0.0f;
									grid[min * 8 + b].copyOf(ref(fallingBuffer[b]));
									fallingBuffer[b].type = -1;
								}
							}
						}
					}
				}
			}

			// Rocks (type 10) and dynamite (type 30) that reach the bottom row are flagged for
			// removal once; the remove check keeps their progress from being reset every frame.
			for (b = 0; b < (int)currentWidth; b++)
			{
				if (grid[(currentHeight - 1) * 8 + b].type == 10
				||  grid[(currentHeight - 1) * 8 + b].type == 30 )
				{
					if (grid[(currentHeight - 1) * 8 + b].remove != 1)
					{
						grid[(currentHeight - 1) * 8 + b].targetProgress = 3;
						grid[(currentHeight - 1) * 8 + b].progress = 0;
						grid[(currentHeight - 1) * 8 + b].remove = 1;
						grid[(currentHeight - 1) * 8 + b].data = 6666;
					}
				}
			}
		}

		/// <summary>
		/// Counts chameleons (type 8) in the spawn buffer and in the grid, skipping grid chameleons
		/// whose targetProgress is nonzero.
		/// </summary>
		int countChameleons()
		{
			int b, d, count = 0;

			for (b = 0; b < (int)currentWidth; b++)
			{
				if (fallingBuffer[b].type == 8)
				{
					count++;
				}
			}
			for (b = 0; b < (int)currentHeight; b++)
			{
				for (d = 0; d < (int)currentWidth; d++)
				{
					if (grid[b * 8 + d].type == 8 && grid[b * 8 + d].targetProgress == 0) count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Gives the same count for any type, without the targetProgress filter.
		/// </summary>
		int countBlocksOfType(int type)
		{
			int b, d, count = 0;

			for (b = 0; b < (int)currentWidth; b++)
			{
				if (fallingBuffer[b].type == type)
				{
					count++;
				}
			}
			for (b = 0; b < (int)currentHeight; b++)
			{
				for (d = 0; d < (int)currentWidth; d++)
				{
					if (grid[b * 8 + d].type == type) count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Counts the empty spawn buffer slots, one per column.
		/// </summary>
		int getEmptyRowsInFallingBuffer()
		{
			int b;
			int count = 0;
			for (b = 0; b < (int)currentWidth; b++)
			{
				if (fallingBuffer[b].type == -1)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Fills every empty spawn buffer slot. Each slot rolls a random animal from the first
		/// currentMaxAnimals entries of currentAnimals, and re-rolls until a pick is accepted.
		/// </summary>
		void fillFallingBufferNew()
		{
			int b;
			int eggstatic = 0;
			int chameleonCount = 0;
			int animalPick;
			int validAnimalFound = 0;
			int chameleonLimit = 0;
			
			LEVEL_DEF[] levelDefs = worlds[currentWorld].levelDefs;
			
			if (isEggstatic()) eggstatic = 1;

			chameleonCount = countChameleons();
			if (activeItems[3] != 0.0f) chameleonLimit = 3;

			for (b = 0; b < (int)currentWidth;b ++)
			{
				if (fallingBuffer[b].type == -1)
				{
					fallingBuffer[b].clear();

					fallingBuffer[b].offsetY = 0;
					fallingBuffer[b].targetY = 0;

					validAnimalFound = 0;
					while (validAnimalFound == 0)
					{
						animalPick = currentAnimals[random.Next() % currentMaxAnimals];
						// While activeItems[3] is active, a non-chameleon pick is re-rolled once,
						// a re-rolled 27 gets data 1800, and the chameleon limit rises from 0 to
						// 3.
						if (activeItems[3] != 0.0f && animalPick != 8)
						{
							animalPick = currentAnimals[random.Next() % currentMaxAnimals];
							if (animalPick == 27)
							{
								fallingBuffer[b].data = 1800;
							}
						}
						// A chameleon is rejected while more than the limit already exist, and
						// countChameleons includes slots filled earlier in this call. With limit
						// 0, a chameleon is accepted only when countChameleons returns 0.
						if (animalPick == 8 && countChameleons() > chameleonLimit)
						{
							validAnimalFound = 0;
						}
						else
						{
						// Special blocks are tried in order (box, dino part, matching dino part,
						// egg, key, dynamite, rock), each with its own roll, and the first to pass
						// wins. Later ones therefore need every earlier roll to fail: with a box
						// possible, a dino part's chance is 0.95 * 0.10 = 9.5%. Only one box is
						// made until boxGenerated is cleared.
						if (random.Next() % 100 < 5 && maxBoxes > 0 && currentPercentage > 0.5f && boxGenerated == 0)
						{
							fallingBuffer[b].type = 41;
							validAnimalFound = 1;
							boxGenerated = 1;
						}
						else if (random.Next() % 100 < 10 && maxDinoParts > 0 && currentPercentage > 0.5f)
						{
							fallingBuffer[b].type = 39;
							validAnimalFound = 1;
							maxDinoParts--;
						}
						else if (random.Next() % 100 < 10 && maxDinoMatchingParts > 0 && currentPercentage > 0.6f)
						{
							fallingBuffer[b].type = 40;
							validAnimalFound = 1;
							maxDinoMatchingParts--;
						}
						else if ((random.Next() % 100 < 10 && countBlocksOfType(BLOCK_EGG) < levelDefs[currentStage].maxEggs) || eggstatic != 0)
						{
							// In eggstatic mode, any slot that gets past the box and dino checks
							// becomes an egg, and the egg keeps the rolled animal in data.
							fallingBuffer[b].type = 12;
							fallingBuffer[b].frame = 0;
							fallingBuffer[b].updateEvery = 4;
							fallingBuffer[b].data = (short)animalPick;
							validAnimalFound = 1;
						}
						else if (random.Next() % 100 < 10 && countBlocksOfType(BLOCK_KEY) < levelDefs[currentStage].maxKeys)
						{
							fallingBuffer[b].type = 11;
							validAnimalFound = 1;
						}
						else if (random.Next() % 100 < 10 && countBlocksOfType(BLOCK_DYNAMITE) < levelDefs[currentStage].maxDynamites)
						{
							fallingBuffer[b].type = 30;
							fallingBuffer[b].data = DYNAMITE_TIMER;
							validAnimalFound = 1;
						}
						else if (random.Next() % 100 < 10 && countBlocksOfType(BLOCK_ROCK) < levelDefs[currentStage].maxRocks)
						{
							// The first rock generated shows its hint page once and pauses the
							// game.
							if (savegame.hintsDisplayed[21] == 0)
							{
								savegame.hintsDisplayed[21]=1;
								shopThisPage = PAGE_ROCKBOTTOM;
								shopNextPage = PAGE_ROCKBOTTOM;
								showShop(0);
								gamePaused = 1;
							}
							fallingBuffer[b].type = 10;
							validAnimalFound = 1;
						}
						else
						{
							// A plain animal is caged 10% of the time while fewer cages than the
							// level's maxCages exist.
							if (random.Next() % 100 < 10 && countCaged() < levelDefs[currentStage].maxCages) fallingBuffer[b].caged = 1;
							fallingBuffer[b].type = (short)animalPick;
							validAnimalFound = 1;
						}
						}
					}
				}
			}
		}
	}
}
