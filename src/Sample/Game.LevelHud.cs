/*
 * Builds and runs one puzzle level for the game: initGrid sizes the 8-column grid (cell index
 * y*8+x) from level data, fills it from a stored layout or with random animals depending on
 * gameMode, and snapshots it into originalGrid. The anim-slot methods pick idle cells to animate,
 * the time methods set and tick the level clock and end the level when it runs out, and renderHUD
 * draws score and time before calling updateTime. Treasures live in a fixed pool of eight entries
 * that are aged and drawn each frame. initGrid must run before initTime and initAnimSlots, because
 * both read the currentWidth and currentHeight it sets.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace Sample
{
	public partial class Game
	{
		/// <summary>
		/// Resets the win and sound state, then fills every cell inside currentWidth x
		/// currentHeight. Mode-specific setup and bonus placement follow, and the final copy into
		/// originalGrid records the finished layout.
		/// </summary>
		private void initGrid()
		{
			gameWon = 0;
			soundsInd = 0;

			int x, y;
			short width, height;
			currentWidth = width = levels[currentLevel].width;
			currentHeight = height = levels[currentLevel].height;
			// A level whose width is zero returns here, leaving the grid and all earlier state as
			// they were.
			if (currentWidth == 0)
				return;//Uninitialised level

			// Level 19 ignores its stored size and always plays as 2 wide by 5 high.
			if (currentLevel == 19)
			{
				currentWidth = width = 2;
				currentHeight = height = 5;
			}

			// Difficulty comes from blocks of twenty levels: levels 0-19 give 0, 20-39 give 1, and
			// anything higher gives 2, so level 25 gives 1.
			if (gameMode == 0)
			{
				if (currentLevel < 20)
				{
					currentDifficulty = 0;
				}
				else if (currentLevel < 40)
				{
					currentDifficulty = 1;
				}
				else
				{
					currentDifficulty = 2;
				}
			}

			if (gameMode == 1)
			{
				currentWidth = width = 6;
				currentHeight = height = 6;

				var levelDefs = worlds[currentWorld].levelDefs;
				// The stage definition of the current world supplies the size used from here on.
				currentWidth = width = (short)levelDefs[currentStage].w;
				currentHeight = height = (short)levelDefs[currentStage].h;

				maxDinoParts = levelDefs[currentStage].maxDinoParts;
				maxDinoMatchingParts = levelDefs[currentStage].maxDinoMatchingParts;

				dinoPartToGet = levelDefs[currentStage].dinoPartToGet;
				maxBoxes = levelDefs[currentStage].maxBoxes;

				// Bitmask test: if any bit of this stage's boxes is already set in the savegame's
				// boxesTouched, the stage offers no boxes.
				if ((maxBoxes & savegame.boxesTouched) != 0)
					maxBoxes = 0;

				// When the stage's dino part is already collected, both part counts drop to zero
				// so it is not offered again.
				if ((dinoParts & dinoPartToGet) != 0)
				{
					maxDinoParts = maxDinoMatchingParts = 0;
				}

				//LOAD ANIMALS
				var animals = levelDefs[currentStage].animals;
				// The animal list ends with -1, and the number of entries copied becomes
				// currentMaxAnimals. Each listed animal is also passed to unlockAnimal.
				for (x = 0; animals[x] != -1; x++)
				{
					currentAnimals[x] = animals[x];
					unlockAnimal(animals[x]);
				}
				currentMaxAnimals = x;

				//LOAD HELPERS
				var helpers = levelDefs[currentStage].helpers;
				x = 0;
				// A null helpers list leaves currentMaxHelpers at 0.
				if (helpers != null)
					while(helpers[x] != -1)
					{
						currentHelpers[x] = helpers[x];
						x++;
					}
				currentMaxHelpers = x;
			}

			// The stored layout is chosen by the level's grid index and is read only outside
			// gameMode 1.
			var loadedGrid = loadedGrids[levels[currentLevel].grid];

			for (y = 0; y < height; y++)
			{
				for (x = 0; x < width; x++)
				{
					// Rows always step by 8, whatever currentWidth is, so cells beyond the level
					// width in each row are left untouched.
					grid[y * 8 + x].clear();
					if (gameMode == 1)
					{
						//create random animal
						grid[y * 8 + x].type = (short)currentAnimals[random.Next() % 4];
						var typeToRestore = grid[y * 8 + x].type;
						// Each special stage turns the cell into type 12 and stores a value in
						// data. In the eggstatic case that value is the animal just rolled. The
						// checks run in order, so a later match overwrites the data set by an
						// earlier one.
						if (isEggstatic())
						{
							grid[y * 8 + x].type = 12;
							grid[y * 8 + x].data = typeToRestore;
						}
						if(isPick3Bonus())
						{
							typeToRestore = grid[y * 8 + x].type;
							grid[y * 8 + x].type = 12;
							grid[y * 8 + x].data = 9;
						}
						if(isMinesweeperBonus())
						{
							typeToRestore = grid[y * 8 + x].type;
							grid[y * 8 + x].type = 12;
							grid[y * 8 + x].data = 3;
						}
					}
					else
						grid[y * 8 + x].type = loadedGrid[y * 8 + x];

					originalGrid[y * 8 + x].copyOf(ref grid[y * 8 + x]);
				}
			}
			setTargetProgress(0);

			if (gameMode == 0)
			{
				// Level 3 sets columns 1 and 3 to type 0 for every row. This runs after the
				// per-cell copy, and the full copy at the end records the change in originalGrid.
				if (currentLevel == 3)
				{
					for (y = 0; y < currentHeight; y++)
					{
						grid[y * 8 + 1].type = 0;
						grid[y * 8 + 3].type = 0;
					}
				}
			}

			if (gameMode == 1)
			{
				// Matches are broken up before the bonus code picks cells, so the cell values it
				// places are not disturbed afterwards.
				makeSureNothingMatches();
				if(isPick3Bonus())
				{
					var petsForBonus = new int[]{17,17,17,17,17,17};
					var levelDefs = worlds[currentWorld].levelDefs;
					int count;
					// Draws random cells until three that still hold data 9 have been given a
					// value from petsForBonus. A cell already changed no longer holds 9 and is
					// skipped, so the loop needs at least three such cells to end.
					for(count = 3, x = 0; count > 0;)
					{
						var ox = random.Next() % currentWidth;
						var oy = random.Next() % currentHeight;
						if(grid[oy * 8 + ox].data == 9)
						{
							grid[oy * 8 + ox].data = (short)petsForBonus[x];
							count--;
							x++;
						}
					}
					pick3BonusTries = levelDefs[currentStage].maxTries;
					pick3BonusOutcome = 0;
				}

				if(isMinesweeperBonus())
				{
					int count;
					for(count = 3; count > 0;)
					{
						var ox = random.Next() % currentWidth;
						var oy = random.Next() % currentHeight;
						// Places three distinct marks (data 19) on type-12 cells. Skipping cells
						// that already hold 19 stops the same cell from being counted twice.
						if(grid[oy * 8 + ox].type == 12 && grid[oy * 8 + ox].data != 19)
						{
							grid[oy * 8 + ox].data = 19;
							count--;
						}
					}
					// calcMines runs after all three marks are placed, then the found count and
					// all 64 reveal flags are cleared.
					calcMines();
					minesweeperCobrasFound = 0;
					for(count= 0; count < 64; count++)
						showSurroundingMines[count] = 0;
				}

				// Each of the eight falling-buffer entries gets a random animal from the first
				// four in currentAnimals.
				for (x = 0; x < 8; x++)
				{
					fallingBuffer[x].type = (short)currentAnimals[random.Next() % 4];
				}

			}

			// Copies all 64 cells, not just the level area, so originalGrid matches the grid in
			// full.
			for(y = 0; y < 64; y++)
			{
				originalGrid[y].copyOf(ref grid[y]);
			}
		}

		/// <summary>
		/// Looks through the active slots only and returns the index of the slot holding this grid
		/// index, or -1 if none does.
		/// </summary>
		private int findAnimSlot(int gridBlockIndex)
		{
			for (int x = 0; x < currentAnimSlots; x++)
			{
				if (animSlots[x] == gridBlockIndex)
					return x;
			}
			return -1;
		}

		/// <summary>
		/// Frees every active slot that holds the grid index. The return value is always 0.
		/// </summary>
		private int clearAnimSlot(int gridBlockIndex)
		{
			for (int x = 0; x < currentAnimSlots; x++)
			{
				if (animSlots[x] == gridBlockIndex)
					animSlots[x] = -1;
			}
			return 0;
		}

		/// <summary>
		/// All 64 slot entries are reset, but only currentAnimSlots of them are used. The count
		/// grows with level area: under 9 cells gives 2, under 24 gives 3, otherwise 4, so a 4x5
		/// level (20 cells) gets 3 slots.
		/// </summary>
		private void initAnimSlots()
		{
			for (int y = 0; y < 64; y++)
			{
				animSlots[y] = -1;
			}
			int size = currentWidth * currentHeight;
			if (size < 9)
			{
				currentAnimSlots = 2;
			}
			else if (size < 24)
			{
				currentAnimSlots = 3;
			}
			else
			{
				currentAnimSlots = 4;
			}
		}

		/// <summary>
		/// Runs only in GAMESTATE_ENDSHUFFLE. It first frees slots whose cell has returned to frame
		/// 0, then tries once per empty slot to start a random idle cell. A pick that lands on a
		/// busy cell leaves the slot empty until the next call.
		/// </summary>
		private void updateAnimSlots()
		{
			if (gameState != GAMESTATE_ENDSHUFFLE)
				return;
			for (int x = 0; x < currentAnimSlots; x++)
			{
				if (animSlots[x] >= 0 && animSlots[x] < 64)
				{
					if (grid[animSlots[x]].frame == 0)
						animSlots[x] = -1;
				}
				if (animSlots[x] == -1)
				{
					int y, z;
					int val;
					// The zero guards keep the modulo from dividing by zero when the size is
					// unset.
					if (currentWidth != 0)
						y = random.Next() % currentWidth;
					else
						y = 0;
					if (currentHeight != 0)
						z = random.Next() % currentHeight;
					else
						z = 0;

					val = y + z * 8;
					// Only a cell with both frame and delay at zero is started. It gets an
					// updateEvery of 15-17, or 4 for types 12 and 13.
					if (grid[val].frame == 0)
						if (grid[val].delay == 0)
						{
							grid[val].frame = 1;
							grid[val].updateEvery = (short)(15 + random.Next() % 3);
							animSlots[x] = (short)val;
							if (grid[val].type == 12)
							{
								grid[val].updateEvery = 4;
							}
							if (grid[val].type == 13)
							{
								grid[val].updateEvery = 4;
							}

						}
				}
			}
		}

		/// <summary>
		/// random.Next() is never negative, so r falls in 0-99 and a sound is picked about one call
		/// in ten. A nonzero ignorePrev forces r to 1, so a sound is always chosen.
		/// </summary>
		private void playShriek(int shriek, int ignorePrev)
		{
			int a_ind = -1;
			int r = random.Next() % 100;
			if (ignorePrev != 0)
				r = 1;

			if (r < 10)
				switch (shriek)
				{
					case BLOCK0: a_ind = SFX_CAT;	break;
					case BLOCK1: a_ind = SFX_PANDA;break;
					case BLOCK2: a_ind = SFX_MOUSE;break;
					case BLOCK3: a_ind = SFX_CHICK;break;
				
					case BLOCK4: a_ind = SFX_PARROT;break;
					case BLOCK5: a_ind = SFX_FROG;break;
					case BLOCK6: a_ind = SFX_ELEPHANT;break;
					case BLOCK7: a_ind = SFX_MONKEY;break;
				
					case BLOCK_CHAMELEON: a_ind = SFX_CHAMELEON;break;
				
					case BLOCK_PENGUIN: a_ind = SFX_PENGUIN;break;
					case BLOCK_PIG: a_ind = SFX_PIG;break;
				
					case BLOCK_EAGLE: a_ind = SFX_EAGLE;break;
				
					case BLOCK_HIPPO: a_ind = SFX_HIPPO;break;
				
					case BLOCK_COBRA: a_ind = SFX_COBRA;break;
				
					case BLOCK_ZEBRA: a_ind = SFX_ZEBRA;break;
					case BLOCK_WHITE_BEAR: a_ind = SFX_POLAR_BEAR;break;
				
					case BLOCK_LION: a_ind = SFX_LION;break;
				
					case BLOCK_BAT: a_ind = SFX_BAT;break;
				
					case BLOCK_MEERKAT: a_ind = SFX_MEERKAT;break;
				
					case BLOCK_WALRUS: a_ind = SFX_WALRUS;break;
				
					case BLOCK_COW: a_ind = SFX_COW;break;
				
					case BLOCK_SHEEP: a_ind = SFX_SHEEP;break;
				
					case BLOCK_RHINO: a_ind = SFX_RHINO;break;
				
					case BLOCK_SNOWFOX: a_ind = SFX_ARCTIC_FOX;break;
				
					case BLOCK_SEAL: a_ind = SFX_SEAL;break;
				
					case BLOCK_ORCA: a_ind = SFX_WHALE;break;
				
					case BLOCK_BEAR: a_ind = SFX_BEAR;break;
				
					case BLOCK_WOLF: a_ind = SFX_WOLF;break;
				
					case BLOCK_ALIEN_GREEN: a_ind = SFX_ALIEN;break;
				
					case BLOCK_CROCODILE: a_ind = SFX_CROCODILE;break;
				
					case BLOCK_BAXTER: a_ind = SFX_DOG;break;
				}

			// The same sound is not played twice in a row unless ignorePrev is set. Block types
			// with no case keep a_ind at -1 and play nothing.
			if (a_ind != lastShriek || ignorePrev != 0)
				if (a_ind != -1)
				{
					lastShriek = a_ind;
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[a_ind], 1, 1, 0);
				}
		}

		private void initTime()
		{
			// The time limit is in sixtieths of a second, matching the HUD's /60 and /3600
			// display. For example, 2 shuffles on a 4x4 level gives (20 + 160) * 60 = 10800.
			currentMaxTime = (levels[currentLevel].shuffles * 10 + 10 * currentWidth * currentHeight) * 60;

			// Mode 0 counts up from zero, while mode 1 counts down from the stage's own time.
			if (gameMode == 0)
			{
				currentTime = 0;
			}
			else if (gameMode == 1)
			{
				var levelDefs = worlds[currentWorld].levelDefs;

				currentTime = levelDefs[currentStage].time;
			}

		}

		/// <summary>
		/// Mode 1 uses fixed origins (the pick-3 bonus has its own). Other modes centre the grid on
		/// x=270 and add half a cell, so width 4 at scale 1 gives 270 - 180 + 45 = 135.
		/// </summary>
		private int getStartX(float scale)
		{
			if (gameMode == 1)
			{
				if (isPick3Bonus())
				{
					return 137;
				}
				else
					return 47;
			}
			else
			{
				int x = (int)(270 - currentWidth / 2.0f * 90 * scale);
				x += (int)(45 * scale);
				return x;
			}
		}

		private int getStartY(float scale)
		{
			if (gameMode == 1)
			{
				if (isPick3Bonus())
				{
					return 157;
				}
				else
					return 67;
			}
			else
			{
				int y =
					(int)(limeScreenHeight / 2 - currentHeight / 2.0f * 90 * scale);
				// The final 45 + 20 offset is not multiplied by scale.
				return y + 45 + 20;
			}
		}

		/// <summary>
		/// The column centre is getStartX(1) + 90x - 45. A column within 45 px of the UFO's x
		/// position has all its type-27 tiles removed. removeTileAt refuses tiles already marked,
		/// so removeMoney runs once per tile even though this runs on every UFO frame.
		/// </summary>
		private void stealAllCows()
		{
			int y, x;
			for (x = 0; x < currentWidth; x++)
			{
				float posx = getStartX(1) + (90 * x - 45);
				if (Math.Abs(limeScreenWidth * UFOProgress - posx) < 45)
				{
					for (y = 0; y < currentHeight; y++)
						if (grid[y * 8 + x].type == 27)
						{
							var removed = removeTileAt(x, y, ref grid);
							if (removed != 0)
								removeMoney(2, x, y, -40);
						}
				}
			}

		}

		/// <summary>
		/// Called once per HUD render and does nothing while paused or while the shop is drawn. The
		/// clock moves by 1/limeFPSScaleFactor per call.
		/// </summary>
		private void updateTime()
		{
			if (gamePaused != 0 || shopDraw != 0)
				return;

			if (gameMode == 0)
			{
				if (gameState == GAMESTATE_ENDSHUFFLE)
				{
					currentTime += 1.0f / (limeFPSScaleFactor);
				}
			}

			else if (gameMode == 1)
			{
				if (gameState == GAMESTATE_ENDSHUFFLE)
				{
					// While activeItems[0] is nonzero, the mode-1 clock does not count down.
					if (activeItems[0] == 0)
						currentTime -= 1.0f / (limeFPSScaleFactor);

				}
				// When time drops below zero, the clock is clamped to 0 and the slide-out begins.
				// Bonus stages count as won on timeout, while normal stages are lost and flash the
				// screen red.
				if (currentTime < 0 && levelOutcome != GAMESTATE_GRIDS_SLIDEOUT)
				{
					currentTime = 0;
					switchGameState(GAMESTATE_GRIDS_SLIDEOUT);
					levelOutcome = GAMESTATE_LEVELLOSE;
					if (isMinesweeperBonus() || isPick3Bonus())
					{
						levelOutcome = GAMESTATE_LEVELWON;
						pick3BonusOutcome = 0;
						minesweeperOutcome = 0;
					}
					else
					{
						flashScreenRed = 1.0f;
					}
					limeStopTune();
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_STAGEFAILED], 1, 1, 0);
				}
				// The combo expires when comboTimer reaches zero on this count-down.
				if (comboTimer > 0)
				{
					comboTimer--;
					if (comboTimer == 0)
					{
						comboBlocks = 0;
						comboNum = 0;
					}
				}

				// UFO cycle: state 0 counts UFOTimer down during play, state 1 waits until
				// staticFrames > 3 and progress is finished, and state 2 flies the UFO across,
				// stealing tiles, until UFOProgress passes 1, then resets the timer.
				if (isUFOLevel())
				{
					if (spawnUFO == 1)
					{
						if (staticFrames > 3)
							if (isProgressFinished())
							{
								spawnUFO = 2;
								UFOProgress = 0;
								if (!settings.soundsDisabled)
									limePlaySound(ref sfxs[SFX_SPACESHIP_LOOP], 1, 0.5f, 1);
							}
					}
					else if (spawnUFO == 2)
					{
						float xx, yy;
						xx = 0 + (UFOProgress * limeScreenWidth);
						// sin(UFOProgress * 8π) makes four full bobs of ±6 px over one crossing.
						yy = (float)(15 + 6 * Math.Sin(UFOProgress * 3.1415926535897931 * 4 * 2));
						stealAllCows();
						if (gamePaused == 0)
						{
							limeDrawSprite(ref scaledTexture, xx - 64, yy - 64, 128, 128, 0.25f, 2.0f / 3, 1.0f / 8, 1.0f / 6, ref fadeCol);

							// At a scale factor of 1, one crossing takes 200 unpaused calls.
							UFOProgress += (0.005f) / limeFPSScaleFactor;
							if (UFOProgress > 1)
							{
								spawnUFO = 0;
								UFOTimer = UFO_TIMER;
								limeStopSound(ref sfxs[SFX_SPACESHIP_LOOP]);
							}
						}
					}
					else
					{
						if (gamePaused == 0 && gameState == GAMESTATE_ENDSHUFFLE)
						{
							UFOTimer -= 1.0f / (limeFPSScaleFactor);
							if (UFOTimer < 0)
							{
								spawnUFO = 1;
								UFOTimer = 0;
							}
						}
					}
				}
			}
			else if (gameMode == 2)
			{
				// In mode 2 the clock counts down only during play. Reaching zero sets the loss
				// outcome, switches state, saves and plays the failure sound.
				if (gameState == GAMESTATE_ANIMAHJONG_PLAY)
					if (currentTime > 0)
					{
						currentTime -= 1.0f / (limeFPSScaleFactor);
						if (currentTime <= 0)
						{
							animahjong_levelOutcome = 1;
							switchGameState(GAMESTATE_ANIMAHJONG_LEVEL_LOST);
							saveData();

							limeStopTune();
							if (!settings.soundsDisabled)
								limePlaySound(ref sfxs[SFX_STAGEFAILED], 1, 1, 0);
						}
					}

			}


		}

		/// <summary>
		/// str must end with a 0 char, which marks its length. Characters are drawn from the last
		/// one backwards, each 10 px further left, so the string ends at x.
		/// </summary>
		private void drawScoreAt(int x, int y, float scale, ref char[] str, ref limeVECTOR4 fCol)
		{
			int stringLen, j;
			int back;
			for (stringLen = 0; str[stringLen] != 0;)
			{
				stringLen++;
			}
			j = 0;
			for (back = stringLen - 1; back >= 0; back--)
			{
				var stringtmp = "" + str[back];
				limeDrawFONT(ref MyFont, ref stringtmp, x - j * 10, y, 1, scale, ref fCol);

				j++;
			}
		}

		private void renderHUD()
		{
			string str;
			fCol.x = fCol.y = fCol.z = 1.0f;
			fCol.w = currentFade;

			if (gamePaused == 0)
			{
				// The glow fades by 0.025 per unpaused frame and is clamped at 0.
				if (progressBarGlow > 0)
				{
					progressBarGlow -= 0.025f;
					if (progressBarGlow < 0)
						progressBarGlow = 0;
				}
			}
			if (gameMode == 0)
			{
				string[] diffstrings = new string[]
				{
					"EASY",
					"MEDIUM",
					"HARD"
				};
				str = diffstrings[currentDifficulty];
				DrawFONTOutline(ref Font26, ref str, 768, 450, 1, 1, ref fCol);
				str = "LEVEL " + ((currentLevel % 20) + 1).ToString() + "/20";
				DrawFONTOutline(ref Font26, ref str, 768, 478, 1, 1, ref fCol);

				int score;
				if (currentMaxTime == 0)
					score = 0;
				else
					score = (int)(currentWidth * currentHeight * 100 * 10 * (currentMaxTime - currentTime) / currentMaxTime);

				if (score < 0) score = 0;

				str = "SCORE: ";
				DrawFONTOutline(ref Font54, ref str, 630, 0, 0, 1, ref fCol);
				str = score.ToString();
				DrawFONTOutline(ref Font54, ref str, 785, 0, 0, 1, ref fCol);
				if (levelLocks[currentLevel].score > 0)
				{
					str = "BEST SCORE: " + levelLocks[currentLevel].score.ToString();
					DrawFONTOutline(ref Font26, ref str, 630, 55, 0, 1, ref fCol);

					// Stored times are in sixtieths of a second, shown as minutes:seconds.
					str = "BEST TIME: " + (levelLocks[currentLevel].time / 3600).ToString() + ":" + ((levelLocks[currentLevel].time / 60) % 60).ToString("00");
					DrawFONTOutline(ref Font26, ref str, 630, 155, 0, 1, ref fCol);
				}
				else
				{
					str = "HISCORE: --";
					DrawFONTOutline(ref Font26, ref str, 630, 55, 0, 1, ref fCol);
					str = "BEST TIME: --:--";
					DrawFONTOutline(ref Font26, ref str, 630, 155, 0, 1, ref fCol);
				}
				// The colon is drawn at x=830, with seconds aligned to its right and minutes to
				// its left, using the alignment argument of DrawFONTOutline.
				str = ":";
				DrawFONTOutline(ref Font54, ref str, 830, 100, 1, 1, ref fCol);
				str = (((int)currentTime / 60) % 60).ToString("00");
				DrawFONTOutline(ref Font54, ref str, 833, 100, 0, 1, ref fCol);
				str = ((int)currentTime / 3600).ToString();
				DrawFONTOutline(ref Font54, ref str, 827, 100, 2, 1, ref fCol);
				str = "TIME:";
				DrawFONTOutline(ref Font54, ref str, 630, 100, 0, 1, ref fCol);
			}

			else if (gameMode == 1)
			{
				// Mode 1 draws nothing here and only raises freemodeHiscore to the running total.
				int score = currentScore + totalScore;

				if (score < 0) score = 0;
				if (freemodeHiscore < score)
					freemodeHiscore = score;
			}
			else if (gameMode == 2)
			{
				// The shown score is read before the decrement, so it lags the stored value by one
				// frame. During unpaused play without the shop, the score drops by one each frame.
				int score = currentScore;
				if (!isShopShowing() && gamePaused == 0)
					if (gameState == GAMESTATE_ANIMAHJONG_PLAY)
						if (currentScore > 0)
						{
							currentScore--;
						}

				if (score < 0) score = 0;
				str = "SCORE: " + score.ToString();
				DrawFONTOutline(ref Font54, ref str, 672, 5, 0, 1, ref fCol);
				str = "TIME:";
				DrawFONTOutline(ref Font54, ref str, 672, 65, 0, 1, ref fCol);
				str = ":";
				DrawFONTOutline(ref Font54, ref str, 870, 65, 1, 1, ref fCol);
				str = (((int)currentTime / 60) % 60).ToString("00");
				DrawFONTOutline(ref Font54, ref str, 873, 65, 0, 1, ref fCol);
				str = ((int)currentTime / 3600).ToString();
				DrawFONTOutline(ref Font54, ref str, 867, 65, 2, 1, ref fCol);

				str = "LEVEL:";
				DrawFONTOutline(ref Font54, ref str, 672, 125, 0, 1, ref fCol);
				str = (animahjong_currentLevel + 1).ToString() + "/" + (19).ToString();
				DrawFONTOutline(ref Font54, ref str, 880, 125, 1, 1, ref fCol);
			}

			// Sets the shared fCol for later drawing. Mode 0 dims it to 0.2 alpha unless play is
			// running unpaused. Modes 1 and 2 set 0.2 alpha, except on the listed mode-1 shop
			// pages, where fCol is left as set at the top.
			if (gameMode == 0)
			{
				if (gameState != GAMESTATE_ENDSHUFFLE || gamePaused != 0)
				{
					fCol.x = fCol.y = fCol.z = 1;
					fCol.w = 0.2f * currentFade;
				}
				else
				{
					fCol.x = fCol.y = fCol.z = 1;
					fCol.w = currentFade;
				}
			}
			else if (gameMode == 1)
			{
				if (shopDraw != 0 && (shopThisPage == PAGE_SHOP_BUY_ITEMS || shopThisPage == 45 || shopThisPage == 46))
				{
				}
				else
				{
					if (gameState != GAMESTATE_ENDSHUFFLE || gamePaused != 0)
					{
						fCol.x = fCol.y = fCol.z = 1;
					}
					fCol.w = 0.2f * currentFade;
				}
			}
			else if (gameMode == 2)
			{
				if (gameState != GAMESTATE_ANIMAHJONG_PLAY || gamePaused != 0)
				{
					fCol.x = fCol.y = fCol.z = 1;
				}
				fCol.w = 0.2f * currentFade;
			}

			// The clock advances here, after the HUD has drawn the current values.
			updateTime();
		}

		/// <summary>
		/// Takes the first free entry (type -1). When all eight are in use, the treasure is
		/// dropped.
		/// </summary>
		private void insertTreasure(int type, int x, int y)
		{
			for (int x2 = 0; x2 < 8; x2++)
			{
				if (treasures[x2].type == -1)
				{
					treasures[x2].sx = x;
					treasures[x2].sy = y;
					treasures[x2].progress = 0;
					treasures[x2].type = type;
					switch (type)
					{
						case 0:
						case 1:
						case 3:
						case 4:
						case 5:
						case 6:
						case 7:
							if (!settings.soundsDisabled)
								limePlaySound(ref sfxs[SFX_TREASURE], 1, 1, 0);
							break;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Type -1 marks a free entry for insertTreasure and the update and render loops.
		/// </summary>
		private void initTreasures()
		{
			for (int x = 0; x < 8; x++)
			{
				treasures[x].type = -1;
			}
		}

		/// <summary>
		/// Type 2 entries still age in updateTreasures but are never drawn. The sprite comes from
		/// column type/8 in row 7 of blocks2Texture.
		/// </summary>
		private void renderTreasures()
		{
			if (gamePaused != 0)
				return;
			for (int x = 0; x < 8; x++)
			{
				if (treasures[x].type == -1)
					continue;
				if (treasures[x].type == 2)
					continue;
				var posx = treasures[x].sx;
				var posy = treasures[x].sy;
				int size;
				float progress = treasures[x].progress;
				float f;
				float texoffx = (float)(treasures[x].type) / 8;
				float texoffy = 7f / TILESPERBLOCKS2;
				float movx, movy;
				int newX, newY;
				// Below progress 0.4, f runs 0 to 1, so the sprite moves from its start to 80 px
				// above screen centre and grows from 90 to about 157 px.
				if (progress < 0.4)
				{
					movx = limeScreenWidth / 2 - posx;
					movy = (limeScreenHeight / 2 - 80) - posy;
					f = progress * 2.5f;
					a.w = 1;
					{
						newX = (int)(posx + movx * f);
						newY = (int)(posy + movy * f);
						size = (int)(90 + f * 0.75f * 90);
					}
				}
				else if (progress < 0.7)
				{
					size = 157;
					newX = limeScreenWidth / 2;
					newY = (limeScreenHeight / 2 - 80);
					a.w = 1;
				}
				else
				{
					// After 0.7, f runs 0 to about 0.9. The sprite fades, grows and slides toward
					// the bottom, or toward the top on space levels.
					f = (progress - 0.7f) * 3;
					movy = (limeScreenHeight + 45 * 8 - (limeScreenHeight / 2 - 80));
					a.w = 1 - f;
					size = (int)(157.5f + (f) * 1.5f * 90);
					newX = limeScreenWidth / 2;
					newY = (int)(limeScreenHeight / 2 - 80 + (f) * movy);
					if (isSpaceLevel())
					{
						newY = (int)(limeScreenHeight / 2 - 80 - (f) * movy);
					}
				}

				limeDrawSprite(ref blocks2Texture, newX - size / 2, newY - size / 2, size, size, texoffx, texoffy, 1.0f / 8 - PIXELW, 1.0f / TILESPERBLOCKS2 - (3 * PIXELW), ref a);
			}
		}

		/// <summary>
		/// Each entry gains 0.01 per unpaused call, so at scale factor 1 it is freed after about
		/// 100 calls.
		/// </summary>
		private void updateTreasures()
		{
			if (gamePaused != 0)
				return;
			for (int x = 0; x < 8; x++)
			{
				if (treasures[x].type == -1)
					continue;
				treasures[x].progress += (0.01f) / limeFPSScaleFactor;
				if (treasures[x].progress > 1)
				{
					treasures[x].type = -1;
				}
			}
		}

		/// <summary>
		/// Only a flag value of 1 draws the 64x64 marker, centred on the scaled cell.
		/// </summary>
		private void drawMineIndicators(int x, int y, int posx, int posy, float tscale, float selectedScale, ref limeVECTOR4 fCol)
		{
			if (isMinesweeperBonus())
			{
				if (showSurroundingMines[x + y * 8] != 0)
				{
					if (showSurroundingMines[x + y * 8] == 1)
					{
						limeDrawSprite(ref bonusTexture, posx + 90 * tscale * selectedScale / 2 - 32, posy + 90 * tscale * selectedScale / 2 - 32, 64, 64, 37.0f / 45, 0, 8.0f / 45, 32.0f / 45, ref fCol);
					}
				}
			}
		}

		/// <summary>
		/// Returns 1 only when it newly marks a tile. Out-of-range cells, types 10, 30 and 31, and
		/// tiles already marked all return 0. A marked tile starts its removal at progress 0 toward
		/// 5.
		/// </summary>
		private int removeTileAt(int x, int y, ref BLOCK[] pgrid)
		{
			if (x < 0 || y < 0)
				return 0;
			if (x >= currentWidth || y >= currentHeight)
				return 0;
			var type = pgrid[y * 8 + x].type;
			if (type == 10 || type == 30 || type == 31)
				return 0;
			if (pgrid[y * 8 + x].remove == 1)
				return 0;
			pgrid[y * 8 + x].targetProgress = 5;
			pgrid[y * 8 + x].progress = 0;
			pgrid[y * 8 + x].remove = 1;
			return 1;
		}

		/// <summary>
		/// The falling copy reads the cell's old type before changeBlockType replaces it, so the
		/// order of these two calls matters. The copy falls 480 px from the cell.
		/// </summary>
		private void changeBlockTypeAndInsert(int x, int y, ref BLOCK[] pgrid, int type)
		{
			if (x < 0 || y < 0)
				return;
			if (x >= currentWidth || y >= currentHeight)
				return;

			insertFallingObject(getXForBlock(x), getYForBlock(y), getXForBlock(x), getYForBlock(y) + 480, 3, pgrid[x + y * 8].type, 0);
			changeBlockType(x, y, ref pgrid, type);
		}

		private void dynamiteExplodedAt(int x, int y, ref BLOCK[] pgrid)
		{
			dynamiteExploded = 1;
			// A negative time makes the next mode-1 updateTime treat the level as timed out.
			currentTime = -100;
			changeBlockTypeAndInsert(x, y, ref pgrid, 44);
		}

		/// <summary>
		/// Draws only on space levels and for non-negative types. Offsets come from the (x, y) pair
		/// at animalOffsets[type*2], scaled from 128-px art to 90-px cells. Type 42 gets no helmet.
		/// </summary>
		private void drawHelmets(int type, float posx, float posy, float scale, float tscale, float selectedScale, ref limeVECTOR4 pCol)
		{
			if (!isSpaceLevel())
				return;

			float offsetx = 0;
			float offsety = HELMETYOFF * scale;
			if (type < 0)
				return;
			offsetx = animalOffsets[type * 2] * tscale * selectedScale * 90 / 128;
			offsety = (animalOffsets[type * 2 + 1] + 18) * tscale * selectedScale * 90 / 128;

			if (type == 42)
				return;

			limeDrawSprite(ref farmTexture, posx + offsetx, posy + offsety, 88 * tscale * selectedScale, 88 * tscale * selectedScale, 0, 6.0f / 7, 1.0f / 8, 1.0f / 7, ref pCol);
		}

		/// <summary>
		/// All outputs start at zero with a null texture, which is what types outside 0-8 return.
		/// Types 0-7 each use a 64-px band of blocks1Texture, with frame picking column frame%8 and
		/// adding frame/8 rows of 1/8. For example, type 3 frame 10 gives u = PIXELW + 2/8 and v =
		/// 193/512 + 1/8.
		/// </summary>
		private void getTextureCoordsPuzzle(int type, out float u, out float v, out float uv, out float uh, out TEXTURE_HANDLE currTexture, int frame)
		{
			uh = v = uv = v = u = 0;
			currTexture = null;
			if (type == 0)
			{
				u = PIXELW + (frame % 8) * 1.0f / 8.0f;
				v = PIXELW + (frame / 8) * 1.0f / 8.0f;
				uv = 1.0f / 8.0f - PIXELW;
				uh = 1.0f / 8.0f - PIXELW;
				currTexture = blocks1Texture;

			}
			if (type == 1)
			{
				u = PIXELW + (frame % 8) * 1.0f / 8.0f;
				v = (64 + 1) / 512f + (frame / 8) * 1.0f / 8.0f;
				uv = 1.0f / 8.0f - PIXELW;
				uh = 1.0f / 8.0f - PIXELW;
				currTexture = blocks1Texture;
			}
			if (type == 2)
			{
				u = PIXELW + (frame % 8) * 1.0f / 8.0f;
				v = (64 + 64 + 1) / 512f + (frame / 8) * 1.0f / 8.0f;
				uv = 1.0f / 8.0f - PIXELW;
				uh = 1.0f / 8.0f - PIXELW;
				currTexture = blocks1Texture;
			}
			if (type == 3)
			{
				u = PIXELW + (frame % 8) * 1.0f / 8.0f;
				v = (192 + 1) / 512f + (frame / 8) * 1.0f / 8.0f;
				uv = 1.0f / 8.0f - PIXELW;
				uh = 1.0f / 8.0f - PIXELW;
				currTexture = blocks1Texture;
			}
			if (type == 4)
			{
				u = PIXELW + (frame % 8) * 1.0f / 8.0f;
				v = (256 + 1) / 512f + (frame / 8) * 1.0f / 8.0f;
				uv = 1.0f / 8.0f - PIXELW;
				uh = 1.0f / 8.0f - PIXELW;
				currTexture = blocks1Texture;
			}
			if (type == 5)
			{
				u = PIXELW + (frame % 8) * 1.0f / 8.0f;
				v = (320 + 1) / 512f + (frame / 8) * 1.0f / 8.0f;
				uv = 1.0f / 8.0f - PIXELW;
				uh = 1.0f / 8.0f - PIXELW;
				currTexture = blocks1Texture;
			}
			if (type == 6)
			{
				u = PIXELW + (frame % 8) * 1.0f / 8.0f;
				v = (384 + 1) / 512f + (frame / 8) * 1.0f / 8.0f;
				uv = 1.0f / 8.0f - PIXELW;
				uh = 1.0f / 8.0f - PIXELW;
				currTexture = blocks1Texture;
			}
			if (type == 7)
			{
				u = PIXELW + (frame % 8) * 1.0f / 8.0f;
				v = (448 + 1) / 512f + (frame / 8) * 1.0f / 8.0f;
				uv = 1.0f / 8.0f - PIXELW;
				uh = 1.0f / 8.0f - PIXELW;
				currTexture = blocks1Texture;
			}
			if (type == 8)
			{
				u = PIXELW + (frame % 8) * 1.0f / 8.0f;
				// Type 8 uses blocks2Texture, whose rows are 1/TILESPERBLOCKS2 high.
				v = (0) / TILESPERBLOCKS2 + PIXELW + (frame / 8) * 1.0f / TILESPERBLOCKS2;
				uv = 1.0f / 8.0f - PIXELW;
				uh = 1.0f / TILESPERBLOCKS2 - PIXELW;
				currTexture = blocks2Texture;
			}
		}
	}
}
