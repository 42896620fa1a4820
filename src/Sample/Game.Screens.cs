/*
 * Per-frame screen routines for the game: the splash and title sequence, the zoo's
 * meet-the-animals screen, the in-level frame with its state machine, and the helpers that fade,
 * tile backgrounds and draw overlays. Fading runs through two shared values: screens set
 * targetFade, updateFade steps currentFade toward it and copies it into fadeCol's alpha, and
 * nearly every sprite is tinted by fadeCol. A screen leaves by setting targetFade to 0 and
 * switching task or game state only once currentFade has actually reached 0, then setting
 * targetFade back to 1 so the next screen fades in. The shared delay counter drives both the
 * splash stages and the level's timed states.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Input;
using System;

namespace Sample
{
	public partial class Game
	{
		/// <summary>
		/// Maps a block index to a slot in extras.unlockedAnimals and sets that slot to 1; a
		/// mapping equal to UNLOCKEDVAL means the block has no animal, so nothing is written.
		/// </summary>
		private void unlockAnimal(int block)
		{
			int index = blocksToAnimalsConversion[block];
			if (index == UNLOCKEDVAL)
				return;

			extras.unlockedAnimals[index] = 1;
		}

		/// <summary>
		/// Returns the stored flag for the block's animal, or 0 when the block maps to UNLOCKEDVAL.
		/// </summary>
		private int isAnimalUnlocked(int block)
		{
			int index = blocksToAnimalsConversion[block];
			if (index == UNLOCKEDVAL)
				return 0;

			return extras.unlockedAnimals[index];
		}

		/// <summary>
		/// The loop runs once, for index 0. Because the X term is multiplied by 0, textureX is
		/// always 172, so neither range check skips it.
		/// </summary>
		private void drawVisitAnimals()
		{
			int index;
			float uvx, uvy, sx, sy, textureX, textureY;
			for (index = 0; index < 1; index++)
			{
				int animalId = mta_currentAnimal+index;
				textureX = (172) + (0 * mta_getX() * (40));
				if (textureX > 352-32)
					continue;

				if (textureX < -352+32)
					continue;

				textureY = 82;

				limeDrawSprite(ref meetTheAnimalsTexture, textureX, textureY, 616, 462, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref grassTexture, 0, 416, 320, 128, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref grassTexture, 640, 416, 320, 128, 0, 0, 1, 1, ref fadeCol);

				// Wraps the id once into 0..31, e.g. -1 becomes 31 and 33 becomes 1; ids outside
				// -32..63 still fall outside the range and are skipped by the next check.
				if(animalId < 0)
					animalId += 32;

				if(animalId > 31)
					animalId -= 32;

				if(animalId < 0 || animalId > 31)
					continue;

				// After reordering, the id picks a cell in a 4x4 atlas of quarter-size cells, e.g.
				// id 21 gives uvx 0.25 and uvy 0.25 ((21/4)%4 = 1). Ids 0-15 come from
				// animalsTexture and 16-31 from animals2Texture. The unlocked check also uses the
				// reordered id.
				animalId = mtaAnimalsReorganizeArray[animalId];
				uvx = 0.25f * (animalId % 4);
				uvy = 0.25f * ((animalId / 4) % 4);
				sx = 0.25f;
				sy = 0.25f;
				if (extras.unlockedAnimals[animalId] != 0)
				{
					if(animalId < 16)
						limeDrawSprite(ref animalsTexture, textureX + 17 + 3, textureY + 40 + 10 + 5 - 20, 128, 128, uvx, uvy, sx, sy, ref fadeCol);
					else
						limeDrawSprite(ref animals2Texture, textureX + 17 + 3, textureY + 40 + 10 + 5 - 20, 128, 128, uvx, uvy, sx, sy, ref fadeCol);

					drawVisitAnimalsText(textureX, textureY + 0, animalId);
				}
			}
		}

		private void Task_VisitTheZoo()
		{
			int options = 0;
			limeEnableAlphaBlending_Basic();

			drawBackground();
			drawVisitAnimals();
			limeEnableAlphaBlending_PreMultiply();
			// (limeScreenWidth - 256) >> 1 centres the 256-wide title banner; premultiplied
			// blending is turned on just for this sprite and then switched back.
			limeDrawSprite(ref meetTheAnimalsTextTexture, (limeScreenWidth - 256) >> 1, -20, 256, 128, 0, 0, 1, 1, ref fadeCol);
			limeEnableAlphaBlending_Basic();

			/////////////////////////////////////////////////////////////////////////////////////////////////
			// HUD RENDERING
			/////////////////////////////////////////////////////////////////////////////////////////////////

			limeVECTOR4 calcCol = new limeVECTOR4(1.0f, 1.0f, 1.0f, 1.0f);
			options = 0;
			if (drawBackButton(ref calcCol))
			{
				if(!settings.soundsDisabled)
					limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1f);
				// Choosing the back button only lowers targetFade; the screen leaves once
				// updateFade has brought currentFade down to 0.
				options = 9;
			}

			switch (options)
			{
				case 9: targetFade = 0f; break;
			}

			// Same test as isFadedDownLeaving. Leaving sets targetFade back to 1 so the zoo screen
			// fades in.
			if (currentFade == 0 && currentFade == targetFade)
			{
				doubleTapProtection = true;
				switchGameState(GAMESTATE_ZOO); //Exit Zoo
				CurrentTask = TASK_ZOO;
				targetFade = 1f;
			}
		}

		/// <summary>
		/// Each call advances delay by one frame, counting down from SPLASHDELAY. Stage 0 draws
		/// nothing and stage 1 draws the title; when stage 1's countdown ends, control passes to
		/// the main menu.
		/// </summary>
		private void Task_Splash()
		{
			limeEnableAlphaBlending_Basic();

			/////////////////////////////////////////////////////////////////////////////////////////////////
			// INTERPOLATION EFFECTS
			/////////////////////////////////////////////////////////////////////////////////////////////////
			if (delay > SPLASHDELAY - 75f && delay <= SPLASHDELAY)
			{
				// Fade-in over the first 75 frames of a stage: alpha = (SPLASHDELAY - delay) / 75,
				// rising from just above 0 toward 74/75.
				fade.x = 0.0f + ((1f / 75f) * (SPLASHDELAY - delay));
				fade.y = 0.0f + ((1f / 75f) * (SPLASHDELAY - delay));
				fade.z = 0.0f + ((1f / 75f) * (SPLASHDELAY - delay));
				fade.w = 0.0f + ((1f / 75f) * (SPLASHDELAY - delay));
			}

			// The condition reduces to delay <= 75, so this is the last 75 frames. For stage 0
			// alpha falls from 1 at delay 75 to 1/75 at delay 1; the title (splash 1) is held at
			// full alpha instead. Between the two windows, fade keeps its last value.
			if (delay > 0 && delay <= SPLASHDELAY - (SPLASHDELAY - 75f))
			{
				if (splash == 1)
					fade.x = fade.y = fade.z = fade.w = 1.0f;
				else
				{
					fade.x = 1.0f - ((1f / 75f) * (75f - delay));
					fade.y = 1.0f - ((1f / 75f) * (75f - delay));
					fade.z = 1.0f - ((1f / 75f) * (75f - delay));
					fade.w = 1.0f - ((1f / 75f) * (75f - delay));
				}
			}

			switch (splash)
			{
				case 0: break;
				case 2:
					limeDrawSprite(ref splashTexture, (limeScreenWidth - 256) / 2, (limeScreenHeight - 256) / 2, 256, 256, 0, 0, 1, 1, ref fade);
					break;
				case 1:
					// When isGameUnlocked() is false, the title image is drawn 50 pixels higher.
					if(isGameUnlocked())
						limeDrawSprite(ref titleTexture, 0, 0, 960, 544, 0, 0, 1, 1, ref fade);
					else
						limeDrawSprite(ref titleTexture, 0, -50, 960, 544, 0, 0, 1, 1, ref fade);
					break;
			}

			// The countdown is one step per call and ignores limeFPSScaleFactor, unlike the fade
			// and slide timers.
			if (delay > 0)
			{
				delay--;
				if (delay == 0)
				{
					delay = SPLASHDELAY;
					if (splash == 0)
						delay = SPLASHDELAY;
					// Stage 0 moves to stage 1. When stage 1 ends, the increment reaches 2 and the
					// sequence hands over to the main menu, fading in from 0.
					if (++splash >= 2)
					{
						currentFade = 0;
						targetFade = 1f;
						CurrentTask = TASK_MAINMENU; //4->play classic, 7->select level
						switchGameState(GAMESTATE_MAINMENU);
						showAnimals();	// the menu's animals and the "to the zoo" sign come up
						// The splash and title textures are freed only after the switch, because
						// nothing drawn later in this branch needs them.
						limeDeleteTexture(ref splashTexture);
						limeDeleteTexture(ref titleTexture);
						///////////////////////////////////////////////////////////////////////////////////////////////
						// FEATURE ROTATION
						///////////////////////////////////////////////////////////////////////////////////////////////
						if (extras.getFeatured == 1)
						{
							extras.getFeatured = 0;
						}
						else
							extras.getFeatured++;

						saveExtras();
					}
				}
			}
		}

		/// <summary>
		/// True only when a fade toward 0 has fully finished.
		/// </summary>
		private bool isFadedDownLeaving()
		{
			if (currentFade == targetFade && currentFade == 0f)
				return true;
			return false;
		}

		/// <summary>
		/// fadeCol takes currentFade before this call's step, so sprites drawn this frame use the
		/// previous value. Each step is 0.05 / limeFPSScaleFactor; with a factor of 1, a full fade
		/// takes 20 calls.
		/// </summary>
		private void updateFade()
		{
			fadeCol.x = fadeCol.y = fadeCol.z = 1.0f;
			fadeCol.w = currentFade;

			if (currentFade < targetFade)
			{
				// A fade-in that starts exactly at 0 toward 1 waits while updateFadeDelay goes 0,
				// 1, 2. The third call takes the first step and resets the counter. After that
				// currentFade is no longer 0, so the normal clamped path applies.
				if (currentFade == 0 && targetFade == 1f)
				{
					if (updateFadeDelay < 2)
					{
						updateFadeDelay++;
						return;
					}
					else
					{
						currentFade = (currentFade + (0.05f / limeFPSScaleFactor));
						updateFadeDelay = 0;
						return;
					}
				}

				currentFade = (currentFade + (0.05f / limeFPSScaleFactor));
				if (currentFade > targetFade) currentFade = targetFade;
			}

			if (currentFade > targetFade)
			{
				// A fade-out steps down and is clamped so it stops exactly on targetFade, which
				// lets the equality checks elsewhere succeed.
				currentFade = (currentFade - (0.05f / limeFPSScaleFactor));
				if (currentFade < targetFade) currentFade = targetFade;
			}
		}

		/// <summary>
		/// Three 320-wide tiles cover x 0 to 960. The texture depends on currentDifficulty 0, 1 or
		/// 2; any other value draws no background.
		/// </summary>
		private void renderNormalBackground()
		{
			if (currentDifficulty == 0)
			{
				limeDrawSprite(ref background1Texture, 0, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background1Texture, 320, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background1Texture, 640, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
			}
			if (currentDifficulty == 1)
			{
				limeDrawSprite(ref background2Texture, 0, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background2Texture, 320, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background2Texture, 640, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
			}
			if (currentDifficulty == 2)
			{
				limeDrawSprite(ref background3Texture, 0, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background3Texture, 320, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background3Texture, 640, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
			}
		}

		private void setScissorToAnimals()
		{
			int x, y, w, h;
			getAnimalsAreDimensions(out x, out y, out w, out h);
			// The clip starts 7 pixels higher to match the board image, which extends above the
			// playable area (see the -7 in gameNormal); the height is reduced by 23.
			enableScissor(x, y - 7, w, h - 23);
		}

		private void gameNormal()
		{
			limeVECTOR4 calcCol = new limeVECTOR4(1.0f, 1.0f, 1.0f, 1.0f);

			rawTicks++;
			twiceCheck = 0;
			limeEnableAlphaBlending_Basic();

			/////////////////////////////////////////////////////////////////////////////////////////////////
			// TREASURE RENDERING
			/////////////////////////////////////////////////////////////////////////////////////////////////
			drawBackground();
			drawMeter();

			// During level select the board, treasures, HUD and controls are skipped, and only
			// selectLevel runs from the state switch.
			if (gameState != GAMESTATE_LEVELSELECT)
			{
				renderNormalBackground();
				drawTopFence();

				///////////////////////////////////////////////////////////////////////////////////////////////////
				//RE-RENDER BIG GRID, -7 because it extends A BIT upwards (the board image is higher than the playable area and we're not slicing the board image)
				///////////////////////////////////////////////////////////////////////////////////////////////////
				limeFlushList(ref lastTexture); lastTextureId = -1;
				// Flushing before each scissor change draws queued sprites under the clip they
				// were queued with; lastTextureId = -1 records that no texture batch is open.
				disableScissor();
				updateScrolling(1);

				// While progress is unfinished, the 0.45-scale small grid is drawn clipped to the
				// animals area, then both big-grid layers and a second small-grid pass are drawn
				// unclipped. Once progress is finished, the big grid's first layer is the clipped
				// one instead.
				if (!isProgressFinished())
				{

					setScissorToAnimals();
					renderGrid(1, 0.45f, SMALL_GRIDD_OFFSETX, 0, 0, 0);
					limeFlushList(ref lastTexture); lastTextureId = -1;
					disableScissor();

					drawBottomFence();
					renderGrid(0, 1f, 22, -7);
					renderGrid(0, 1f, 22, -7,1);
					renderGrid(1, 0.45f, SMALL_GRIDD_OFFSETX, 0, 1, 0);
				}
				else
				{
					setScissorToAnimals();
					renderGrid(0, 1f, 22, -7);
					limeFlushList(ref lastTexture); lastTextureId = -1;
					disableScissor();

					drawBottomFence();
					renderGrid(0, 1f, 22, -7, 1);
					renderGrid(1, 0.45f, SMALL_GRIDD_OFFSETX, 0, 0, 0);
				}

				///////////////////////////////////////////////////////////////////////////////////////////////////
				// RENDER TREASURES
				///////////////////////////////////////////////////////////////////////////////////////////////////
				renderTreasures();
				updateTreasures();
				drawSnowflakes();
				/////////////////////////////////////////////////////////////////////////////////////////////////
				// HUD RENDERING
				/////////////////////////////////////////////////////////////////////////////////////////////////
				renderHUD();

				//draws black transparent overlay + pause, continue and main menu buttons
				if (gamePaused != 0)
				{
					limeVECTOR4 colour = new limeVECTOR4(1.0f, 1.0f, 1.0f, 1.0f);
					if (!isShopShowing())
					{
						// The pause buttons form a diamond around screen centre: level at the top
						// (y 136), play and exit 128 pixels either side (y 264), and help at the
						// bottom (y 392). They are hidden while the shop shows.
						drawBigButtonWithColor(BT_LEVEL, limeScreenWidth / 2, 136, 1, ref colour, 0);
						drawBigButtonWithColor(BT_PLAY, limeScreenWidth / 2 - 128, 264, 1, ref colour, 0);
						drawBigButtonWithColor(BT_EXIT, limeScreenWidth / 2 + 128, 264, 1, ref colour, 0);
						drawBigButtonWithColor(BT_HELP, limeScreenWidth / 2, 392, 1, ref colour, 0);

					}
				}
				else
				{
					///////////////////////////////////////////////////////////////////////////////////////////////////
					//FEATURED ANIMALS
					///////////////////////////////////////////////////////////////////////////////////////////////////
					int tier = 0;
					{
						// Tiers 3 and above wrap to 0. Tier 2 raises targetSnowflakes to 1.
						tier = currentLevel / LEVELS_PER_TIER;
						if (tier >= 3) tier = 0;

						if (tier == 2)
						{
							targetSnowflakes = 1f;
						}
					}
				}

				// Controls and animation slots still update while paused.
				updateControls(1, 22, -7);

				updateAnimSlots();
			}

			switch (gameState)
			{
				case GAMESTATE_INITSHUFFLE:
					currentShuffle = 0;
					gameState = GAMESTATE_SHUFFLE;
					delay = GO_MESSAGE_DELAY;
					soundsInd = 0;
					break;
				case GAMESTATE_SHUFFLE:
					shuffle();
					break;
				case GAMESTATE_ENDSHUFFLE:
					break;
				case GAMESTATE_LEVELSELECT:
					selectLevel();
					break;
				case GAMESTATE_PRESENTSCORE:
					presentScore();
					break;
				case GAMESTATE_GRIDS_SLIDEIN:
					{
						// The caption's alpha follows sin(elapsed * pi / 100), with elapsed =
						// SMALL_GRID_DELAY - delay: 1 at 50 elapsed frames and 0 at 100. Negative
						// values are clamped to 0, then the result is scaled by the fade.
						float scale = 1f - (((SMALL_GRID_DELAY) - delay) / (SMALL_GRID_DELAY));
						scale = (float)System.Math.Sin(((SMALL_GRID_DELAY) - delay) * 3.1415 / 100d);
						if (scale < 0f) scale = 0f;
						calcCol.x = calcCol.y = calcCol.z = 1f;
						calcCol.w = scale * currentFade;

						// Shows the level within its group of 20, e.g. currentLevel 23 gives
						// "LEVEL 4".
						string aux = "LEVEL " + ((currentLevel % 20) + 1);
						DrawFONTOutline(ref Font54, ref aux, limeScreenWidth / 2, 160, 1, 1, ref calcCol);
						if (delay > -10)
							delay -= 1 / limeFPSScaleFactor;
						if (delay >= 0)
						{
							// smallGridX = 200 * (1 - cos(delay * pi/2 / SMALL_GRID_DELAY)) eases
							// from 200 at the start down to 0 at delay 0. The delay then runs on
							// to -10 before shuffling starts.
							smallGridX = (int)(200d * (1f - System.Math.Cos(delay * 1.57075f / (SMALL_GRID_DELAY)))); //0...200
						}
						if (delay <= -10)
							switchGameState(GAMESTATE_INITSHUFFLE);
					}
					break;
				case GAMESTATE_GRIDS_SLIDEOUT:
					if (delay > -10)
						delay--;
					else
						safetydelay--;

					if (delay >= 0)
					{
						// This is the mirror of the slide-in: smallGridX eases from 0 at delay
						// SMALL_GRID_DELAY up to 200 at delay 0.
						smallGridX = (int)(200d * (1f - System.Math.Cos((SMALL_GRID_DELAY - delay) * 1.57075f / (SMALL_GRID_DELAY)))); //0...200
					}

					if (delay <= -10)
					{
						//if it's not vanished, let's get out :P
						if (isProgressFinished() || safetydelay <= 0)
						{
							switchGameState(levelOutcome);
							if (levelOutcome == GAMESTATE_MAINMENU)
							{	//we will later change game state to SWITCH_MENUTASK so, let's preload this one too
								CurrentTask = TASK_MAINMENU;
								preloadAssets(0);
								// reminderCnt cycles 0, 1, 2, 3 and then back to 0 on each return
								// to the main menu.
								reminderCnt = (reminderCnt + 1) % 4;
							}
						}
					}

					if (gameState == GAMESTATE_GRIDS_SLIDEOUT)
					{
						string aux;
						if (levelOutcome == GAMESTATE_LEVELWON)
						{
							float wellDoneTextSize;
							aux = "WELL DONE!";
							// wellDoneTick grows by 0.025 / limeFPSScaleFactor per frame up to 2,
							// so the sprite grows from 0 to 512 pixels centred on (480, 272). Its
							// alpha, 2 - tick, reaches 1 at tick 1 and 0 at tick 2.
							wellDoneTextSize = 64 * wellDoneTick * 4;
							var levelFinishedTintColor = new limeVECTOR4();
							levelFinishedTintColor.x = levelFinishedTintColor.y = levelFinishedTintColor.z = 1.0f;
							levelFinishedTintColor.w = 2f - wellDoneTick; //wellDoneTick goes from 0...2
							limeDrawSprite(ref level_numbers[1], (480) - ((wellDoneTextSize / 2)), (272) - ((wellDoneTextSize / 2)) - (0), wellDoneTextSize, wellDoneTextSize, 0, 1f / 4f, 1f / 4f, 1f / 4f, ref levelFinishedTintColor);
							wellDoneTick += 0.025f / limeFPSScaleFactor;
							if (wellDoneTick >= 2f) wellDoneTick = 2f;
						}

						if (levelOutcome == GAMESTATE_LEVELLOSE)
						{
							aux = "GAME OVER!";
						}
					}
					break;
				case GAMESTATE_LEVELWON:
				case GAMESTATE_LEVELLOSE:
					// The countdown pauses while the shop shows. When it reaches 0, both outcomes
					// go to score presentation and save; a win also clears totalScore first.
					if (!isShopShowing())
					{
						if (delay > 0)
						{
							delay--;
						}
						if (delay == 0)
						{
							if (gameState == GAMESTATE_LEVELWON)
							{
								switchGameState(GAMESTATE_PRESENTSCORE);
								totalScore = 0;
								saveData();
							}
							else
							{
								switchGameState(GAMESTATE_PRESENTSCORE);
								saveData();
							}
						}
					}
					break;
			}
		}

		/// <summary>
		/// Draws nothing during score presentation. Otherwise the dinosaur is drawn only when
		/// dinoParts is non-zero and the current world uses background 2, over a blacked-out chest
		/// cell offset to sit behind it.
		/// </summary>
		private void drawDinoAndItsBackground()
		{
			if (gameState == GAMESTATE_PRESENTSCORE)
				return;

			if (dinoParts != 0)
			{
				if (worlds[currentWorld].background == 2)
				{
					limeDrawSprite(ref treasureChestBlackedOutTexture, DINOX - 64 + 2, DINOY - 64 + 15, 128, 128, 0.8125f, 0.6250f, 0.125f, 1f / 4f, ref fadeCol);
					drawDino(DINOX, DINOY, DINOSC);
				}
			}
		}

		/// <summary>
		/// The world-to-texture mapping is not in order: worlds 0, 1, 2 use background textures 1,
		/// 3, 2, and worlds 3-5 use 4-6. Other worlds draw no background.
		/// </summary>
		private void renderFreeplayBackground()
		{
			if (currentWorld == 0)
			{
				limeDrawSprite(ref background1Texture, 0, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background1Texture, 320, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background1Texture, 640, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
			}
			if (currentWorld == 2)
			{
				limeDrawSprite(ref background2Texture, 0, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background2Texture, 320, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background2Texture, 640, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
			}
			if (currentWorld == 1)
			{
				limeDrawSprite(ref background3Texture, 0, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background3Texture, 320, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background3Texture, 640, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
			}
			if (currentWorld == 3)
			{
				limeDrawSprite(ref background4Texture, 0, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background4Texture, 320, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background4Texture, 640, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
			}
			if (currentWorld == 4)
			{
				limeDrawSprite(ref background5Texture, 0, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background5Texture, 320, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background5Texture, 640, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
			}
			if (currentWorld == 5)
			{
				limeDrawSprite(ref background6Texture, 0, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background6Texture, 320, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background6Texture, 640, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
			}
		}

		private void renderFreeplayOverlays()
		{
			if (currentWorld == 3)
			{
				// The vine sheet is 576 pixels wide. Its first 320-pixel strip is drawn 160 wide
				// at the right edge (x 800), and the next 256-pixel strip is drawn 128 wide at the
				// left edge, both at half size.
				limeDrawSprite(ref vinesTexture, 800, 0, 160, 256, 0, 0, 320.0f / 576.0f, 1, ref fadeCol);
				limeDrawSprite(ref vinesTexture, 0, 0, 128, 256, 320.0f / 576.0f, 0, 256.0f / 576.0f, 1, ref fadeCol);
			}

			if (currentWorld == 4)
			{
				// Each rock piece is a rectangle of the rocks sheet, given as pixel offsets and
				// sizes divided by the sheet size.
				limeDrawSprite(ref rocksTexture, 738, 0, 96, 64, 0, 0, 96.0f / 448.0f, 64.0f / 160.0f, ref fadeCol);
				limeDrawSprite(ref rocksTexture, 614, 0, 96, 64, 0, 64.0f / 160.0f, 96.0f / 448.0f, 64.0f / 160.0f, ref fadeCol);
				limeDrawSprite(ref rocksTexture, 852, 0, 108, 128, 340.0f / 448.0f, 0, 108.0f / 448.0f, 128.0f / 160.0f, ref fadeCol);
				limeDrawSprite(ref rocksTexture, 0, 0, 108, 160, 96.0f / 448.0f, 0, 108.0f / 448.0f, 160.0f / 160.0f, ref fadeCol);
				limeDrawSprite(ref rocksTexture, 107, 0, 96, 96, 290.0f / 640.0f, 0, 96.0f / 448.0f, 96.0f / 160.0f, ref fadeCol);
			}
		}

		private void doCheck(int id)
		{
			// now holds the milliseconds elapsed on timer since startTime.
			long now = timer.ElapsedMilliseconds - startTime;
		}
	}
}
