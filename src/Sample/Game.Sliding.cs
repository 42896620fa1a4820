/*
 * Handles in-play input, the sliding of rows and columns, the level's opening scramble and
 * match-breaking for a grid stored as a flat array indexed row * 8 + column, of which only
 * currentWidth by currentHeight cells are live. Drags leave per-line offsets in rows[] and cols[],
 * and updateScrolling turns those offsets into whole-cell rotations each frame. In gameMode 1 it
 * rotates a copy in tempGrid and lets checkIfRewind either commit it to grid or hand the offset to
 * lastPos/lastPos2 so updateOffset can slide the line back. shuffle seeds the same offsets with ±1
 * from the movements table so updateScrolling animates the scramble, then runs a countdown and
 * enters GAMESTATE_ENDSHUFFLE, the only state in which updateControls reads input and
 * updateScrolling checks for a solved grid. Most pause menu choices are deferred through
 * nextAction and carried out only once currentFade has reached a targetFade of 0.
 */
using System;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;

namespace Sample
{
	public partial class Game
	{
        /// <summary>
        /// Acts only on the first frame of a touch (no touch last frame, one now), only while
        /// unpaused. The touch is taken relative to the grid start plus the ox/oy offset, and half
        /// a cell (45 * scale) is added before dividing by the 90 * scale cell size, so each cell
        /// owns a band centred on a multiple of 90 * scale from the start. Example at scale 1: a
        /// touch 100 pixels right of start + ox gives tx = 145 and x = 1.
        /// </summary>
        private void controlsInMinesweeperMode(float scale, int ox, int oy)
		{
            if (gamePaused == 0)
			{
                if (limeLastTouchScreenX[0] == -1 && limeLastTouchScreenY[0] == -1)
				{
                    if (limeTouchScreenX[0] != -1 && limeTouchScreenY[0] != -1)
					{
                        // Taps are ignored while areThereAnyFallingBlocks reports true, so the
                        // grid is not changed mid-fall.
                        if (areThereAnyFallingBlocks())
						{
                            return;
                        }
                        int tx = (int)(limeTouchScreenX[0]- getStartX(scale) - ox + 45.0f * scale);
                        int x = (int)(tx / (90.0f * scale));

                        int ty = (int)(limeTouchScreenY[0] - getStartY(scale) - oy + 45.0f * scale);
                        int y = (int)(ty / (90.0f * scale));
                        // A negative tx or ty smaller than one cell would still truncate to 0, so
                        // the sign test is what rejects touches above or left of the grid; the
                        // upper bounds use the live size, not the 8-wide stride.
                        if (tx < 0 || ty < 0 || x >= currentWidth || y >= currentHeight)
						{
                            return;
                        }

                        // Cells already flagged for removal are left alone. Row * 8 + column and
                        // column + row * 8 address the same cell.
                        if (grid[y * 8 + x].remove != 1)
						{
                            checkForCobras(x, y);
							// After checkForCobras runs, a type 12 cell becomes type 13 with frame
							// reset to 1 and updateEvery set to 10, and SFX_EGGCRACK plays unless
							// sounds are disabled.
							if (grid[x + y * 8].type == 12)
							{
                                grid[x + y * 8].type = 13;
                                grid[x + y * 8].frame = 1;
                                grid[x + y * 8].updateEvery = 10;
                                if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_EGGCRACK], 1.0f, 1.0f, 0);
                            }
						}
					}
				}
			}
		}

        /// <summary>
        /// Runs only in GAMESTATE_ENDSHUFFLE. Board input goes to exactly one handler, tested in
        /// the order swap, remove, pick-3, minesweeper, then standard. Buttons are then turned into
        /// an action code: while unpaused the first switch carries it out at once; while paused the
        /// menu sets action, the second switch turns it into nextAction plus a fade-out, and the
        /// last switch performs nextAction once the fade has settled at 0.
        /// </summary>
        private void updateControls(float scale, short ox, short oy)
        {
            int i;
            int action = 0;
	        if (gameState == GAMESTATE_ENDSHUFFLE)
	        {	
		        if (isInSwapMode())
				{
					controlsInSwapMode(scale, ox, oy);
				}
				else if (isInRemoveMode())
				{
					controlsInRemoveMode(scale, ox, oy);
				}
				else if (isPick3Bonus())
				{
		            controlsInPick3Mode(scale, ox, oy);
				}
				else if (isMinesweeperBonus())
				{
                    controlsInMinesweeperMode(scale, ox, oy);
				}
				else
				{
					controlsInStandardModes(scale, ox, oy);
				}
		        if (gamePaused == 0)
		        {
			        if (gameMode == 0)
			        {
						// ButtonsDown is compared with == rather than tested as a flag, so this
						// only fires when L is the sole newly pressed button. If both button
						// checks report true in one frame, the later one wins and action ends as
						// 5.
						if ((limeKeys.ButtonsDown == GamePadButtons.L) || drawBigButton(2, 904, 490, 0, 0))
						{
							action = 14;
						}
						if (drawBigButton(3, 633, 490, 0, 0))
						{
							action = 5;
						}
			        }
					else if (gameMode == 1)
					{
						// gameMode 1 has only the pause button, at a different position, plus the
						// same L shortcut.
						if (drawBigButton(2, 895, 237 , 0, 0))
						{
							action = 14;
						}
						if (limeKeys.ButtonsDown == GamePadButtons.L)
						{
							action = 14;
						}
					}
					switch(action)
					{
						case 0:
						default:
						break;
						case 1:
							// Restarting happens only when every live row and column offset is
							// zero, while the confirm sound plays either way.
							if (canScroll())
							{
								initLevel();
								switchGameState(GAMESTATE_INITSHUFFLE);
							}
							if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
						break; 
						// Pauses the game: targetFade 0 starts the fade-out, and nextAction 0
						// means no transition is waiting for that fade to finish.
						case 14:
							nextAction = 0;
							gamePaused = 1;
							targetFade = 0.0f;
							if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
						break;
						case 5:
							flashDiffs();
							if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
						break;
						case 16:
							if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
						break;
						case 20:
							// Rounds currentLevel - 1 down to a multiple of 20 to find the first
							// index of its block of 20, then unlocks that block except offsets 10
							// and 19. Example: currentLevel 27 gives 26 / 20 = 1, base 20, so
							// indices 20..39 are unlocked apart from 30 and 39.
							int nextLevelBase = (((currentLevel - 1) / 20) * 20);
							for (i = 0; i < 20; i++)
							{
								if ((i != 10) && (i != 19))
								{
									levelLocks[i + nextLevelBase].unlocked = 1;
									levelLocks[i + nextLevelBase].score = UNLOCKEDVAL;
									levelLocks[i + nextLevelBase].time = 1;
								}
							}
							if (!settings.soundsDisabled) limePlaySound(ref sfxs[31], 1.0f, 1.0f, 0);
						break;
						case 6:
							switchGameState(GAMESTATE_GRIDS_SLIDEOUT);
							levelOutcome = GAMESTATE_LEVELWON;
							if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
						break;
						case 9:
							// reminderCnt cycles 0, 1, 2, 3, 0.
							reminderCnt = (reminderCnt + 1) % 4;
							switchGameState(GAMESTATE_LEVELSELECT);
							CurrentTask = TASK_MAINMENU;
							preloadAssets(0);
							saveData();
							if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
						break;
					}

				}
				else
				{
					// Nothing here runs while the shop is drawn. Inside, menu input is read only
					// when no nextAction is pending, but the fade check further down runs every
					// frame.
					if (shopDraw == 0)
					{
					if (nextAction == 0)
					{
					if (gameMode == 0)
					{
						// Buttons are tested only when there was no touch on the previous frame,
						// and resetTouch follows, so one tap yields at most one action. The four
						// circles of radius 64 sit left, right, below and above a point at half
						// the screen width and y 264; when several hit, the last test wins.
						if (limeLastTouchScreenX[0] == -1)
						{
							if (isCircleTouched(limeScreenWidth / 2 - 64 - 64, 264, 64))
							{
								action = 10;
							}
							if (isCircleTouched(limeScreenWidth / 2 + 64 + 64, 264, 64))
							{
								action = 9;
							}
							if (isCircleTouched(limeScreenWidth / 2, 392, 64))
							{
								action = 12;
							}
							if (isCircleTouched(limeScreenWidth / 2, 136, 64))
							{
								action = 13;
							}
							resetTouch();
						}
					}
					else
					{
						// The confirmation popup reports its answer on a later frame. Answer 2
						// confirms: isData(0) selects action 9, leading to the main menu, anything
						// else action 30, leading to the map; answer 4 only logs. The popup is
						// cleared after any answer so it is handled once.
						if (popupCtrl.isAnswered())
						{
							if (popupCtrl.isAnswer(2))
							{
								System.Console.WriteLine("OK");
								if (popupCtrl.isData(0)) action = 9; else action = 30;
								resetTouch();
							}
							if (popupCtrl.isAnswer(4))
							{
								System.Console.WriteLine("CANCEL");
							}
							popupCtrl.clear();
						}
						// minesweeper pause menu
						if (limeKeys.ButtonsDown == GamePadButtons.L)
						{
							// L resumes through action 11, the same path as the resume circle.
							System.Console.WriteLine("START KEY pressed");
							action = 11;
						}
						if (limeLastTouchScreenX[0] == -1)
						{
							if (isCircleTouched(352, 264, 64))
							{
								System.Console.WriteLine("RESUME pressed");
								action = 11;
								resetTouch();
								if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);

							}
							// Quitting sets no action; it opens the confirmation popup, passing 0
							// where the other quit circle passes 1, the value the isData(0) test
							// above tells apart.
							if (isCircleTouched(608, 264, 64))
							{
                                popupCtrl.show(2, "WARNING", "", "YOUR PROGRESS ON THIS", "LEVEL WILL BE LOST!", "", "ARE YOU SURE?", 0, 1);
								System.Console.WriteLine("QUIT TO MAIN pressed");
								if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);

							}
							if (isCircleTouched(480, 392, 64))
							{
								System.Console.WriteLine("HELP pressed");
								action = 12;
								resetTouch();
								if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
							}
							if (isCircleTouched(480, 136, 64))
							{
                                popupCtrl.show(2, "WARNING", "", "YOUR PROGRESS ON THIS", "LEVEL WILL BE LOST!", "", "ARE YOU SURE?", 1, 1);
								if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
								System.Console.WriteLine("LEVEL SELECT pressed");
							}
						}

					}
					// Choices that leave the screen (9, 13, 30) set targetFade 0 and wait for the
					// fade; 9 also saves. Resume (10 and 11) sets only nextAction, since
					// targetFade is already 0 from pausing, so it completes as soon as the fade
					// has settled.
					switch(action)
					{
						case 9:
							nextAction = 9;
							targetFade = 0.0f;
							saveData();
						break;
						case 11:
							nextAction = 10;
						break;
						case 10:
							nextAction = 10;
						break;
						case 13:
							nextAction = 13;
							targetFade = 0.0f;
						break;
						case 30:
							nextAction = 30;
							targetFade = 0.0f;
						break;
						// Help opens the shop on page 17 in gameMode 0 or 18 otherwise, keeping
						// the game paused.
						case 12:
							if (gameMode == 0)
							{
								shopThisPage = 17;
								shopNextPage = 17;
							}
							else
							{
								shopThisPage = 18;
								shopNextPage = 18;
							}
							showShop(1);
							gamePaused = 1; 
						break;
					}
					}

					// i becomes 1 only when the fade-out is finished, that is when currentFade
					// equals a targetFade of 0; both game modes use the same test.
					i = 0;
					if (gameMode == 0)
					{
						if ((currentFade == targetFade) && (targetFade == 0.0f)) i = 1;
					}
					else
					{
						if ((currentFade == targetFade) && (targetFade == 0.0f)) i = 1;
					}
					if (i != 0)
					{
						// Every branch clears nextAction and unpauses, and sets targetFade back to
						// 1 so the screen fades in again. 13 goes to level select and also
						// preloads puzzle level-select assets in gameMode 0, 30 goes to the map, 9
						// to the main menu.
						switch(nextAction)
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
							case 13:
								switchGameState(GAMESTATE_LEVELSELECT);
								CurrentTask = TASK_MAIN;
								gamePaused = 0;
								targetFade = 1.0f;
								nextAction = 0;
								preloadAssets(0);
								if (gameMode == 0) 
								{
									preloadPuzzleLevelSelectAssets();
								}
								break;
							case 30:
								gamePaused = 0;
								switchGameState(GAMESTATE_SHOWMAP);
								targetFade = 1.0f;
								nextAction = 0;
							break;
						}
					}
					}
				}
			}
		}

        /// <summary>
        /// Sets start and target progress for every live cell in both grid and originalGrid.
        /// Entering (isOut 0), posn starts at 1 and grows by 0.9 per cell in row-major order, so
        /// cell 0 goes from 11 to -2 and cell 1 from 11.9 to -2.9: every cell travels 13, but later
        /// cells start further out. Leaving, every cell gets the same pair, progress -13.9 and
        /// target 10.9.
        /// </summary>
        private void setTargetProgress(int isOut)
		{
			int r, c;
			float posn = 1.0f;
			float p;
			float o,p2;
			float inc = 1.0f;
			inc = 0.45f;
            for (r = 0; r < currentHeight; r++)
            {
                for (c = 0; c < currentWidth; c++)
                {
                    p = 10.0f + posn;
                    p2 = 1.0f + posn;
					if (isOut != 0)
					{
						p = 10.0f + 2.0f * inc;
						p=-p;
						p2 = p;
						p -= 3.0f;
					}
                    grid[r * 8 + c].progress = p;
                    grid[r * 8 + c].targetProgress = -p2;

                    originalGrid[r * 8 + c].progress = p;
                    originalGrid[r * 8 + c].targetProgress = -p2;


                    posn += 2.0f * inc;
                }
            }
        }
        
        /// <summary>
        /// Uses exact float equality, so it reports true only once every live cell's progress lands
        /// exactly on its target.
        /// </summary>
        private bool isProgressFinished()
        {
            for (int i = 0; i < currentHeight; i++)
            {
                for (int j = 0; j < currentWidth; j++)
                {
                    if (grid[i * 8 + j].progress != grid[i * 8 + j].targetProgress) {
                          return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same test as isProgressFinished, returning how many live cells are still moving; 0 means
        /// finished.
        /// </summary>
        private int isProgressFinishedCount()
        {
            int cnt = 0;
            for (int i = 0; i < currentHeight; i++)
            {
                for (int j = 0; j < currentWidth; j++)
                {
                    if (grid[i * 8 + j].progress != grid[i * 8 + j].targetProgress)
                    {
                        cnt++;
                    }
                }
            }

            return cnt;
        }

        /// <summary>
        /// Solved test: true when every live cell's type matches originalGrid. gameMode 1 always
        /// returns false.
        /// </summary>
        private bool isSame()
        {
            if (gameMode == 1) return false;
            for (int r = 0; r < currentHeight; r++)
            {
                for (int c = 0; c < currentWidth; c++)
                {
                    if (grid[r * 8 + c].type != originalGrid[r * 8 + c].type)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Sets timer 512 on each live cell whose type differs from originalGrid; cells that
        /// already match keep their timer.
        /// </summary>
        private void flashDiffs()
        {
            for (int r = 0; r < currentHeight; r++)
            {
                for (int c = 0; c < currentWidth; c++)
                {
                    if (grid[r * 8 + c].type != originalGrid[r * 8 + c].type)
                    {
                        grid[r * 8 + c].timer = 512;
                    }
                }
            }
        }

        /// <summary>
        /// True when every live column and row offset is exactly zero, meaning no line is being
        /// dragged, animated or rewound. Offsets past currentWidth or currentHeight are not
        /// checked.
        /// </summary>
        private bool canScroll()
        {
            int i;
            for (i = 0; i < currentWidth; i++)
            {
                if (cols[i] != 0) return false;
            }
            for (i = 0; i < currentHeight; i++)
            {
                if (rows[i] != 0) return false;
            }
            return true;
        }

        /// <summary>
        /// Rotates one column up by one cell in the given grid, the top block wrapping to the
        /// bottom, with the shared first field as scratch. Example with height 3: A, B, C becomes
        /// B, C, A. An index at or beyond currentWidth is ignored.
        /// </summary>
        private void scrollColumnUp(int position,ref BLOCK[] pgrid)
        {
            int i;
            if (position >= currentWidth) return;

            first.copyOf(ref pgrid[position]);
            for (i = 0; i < currentHeight - 1; i++)
            {
                pgrid[i * 8 + position].copyOf(ref pgrid[(i + 1) * 8 + position]);
            }
            pgrid[(currentHeight - 1) * 8 + position].copyOf(ref first);
        }

        /// <summary>
        /// Mirror of scrollColumnUp: A, B, C becomes C, A, B.
        /// </summary>
        private void scrollColumnDown(int position,ref BLOCK[] pgrid)
        {
            int i;

            if (position >= currentWidth) return;

            first.copyOf(ref pgrid[(currentHeight - 1) * 8 + position]);
            for (i = currentHeight - 1; i > 0; i--)
            {
                pgrid[i * 8 + position].copyOf(ref pgrid[(i - 1) * 8 + position]);
            }
            pgrid[position].copyOf(ref first);
        }

        /// <summary>
        /// Rotates a row right by one: A, B, C becomes C, A, B. Rows at or beyond currentHeight are
        /// ignored.
        /// </summary>
        private void scrollRowRight(int position,ref BLOCK[] pgrid)
        {
            int i;

            if (position >= currentHeight) return;

            first.copyOf(ref pgrid[currentWidth - 1 + 8 * position]);
            for (i = currentWidth - 1; i > 0; i--)
            {
                pgrid[i + 8 * position].copyOf(ref pgrid[(i - 1) + 8 * position]);
            }
            pgrid[8 * position].copyOf(ref first);
        }


        /// <summary>
        /// Returns a bit mask of the live columns in a row that hold type 43, bit i for column i;
        /// the 8-wide grid fits in the low 8 bits. Example: type 43 at columns 1 and 3 gives
        /// 0b1010, that is 10.
        /// </summary>
        private int checkIfHoleAtRow(int pos,ref BLOCK[] pgrid)
        {
            int i;
            int val = 0;
            for (i = 0; i < currentWidth; i++)
            {
                if (pgrid[8 * pos + i].type == 43)
                {
                    val |= (1 << i);
                }
            }
            return val;
        }

        /// <summary>
        /// Swaps two cells of one row through the shared tempBlock field.
        /// </summary>
        private void switchBlocksAtRow(int row,int i1,int i2,ref BLOCK[] pgrid)
        {
            tempBlock.copyOf(ref pgrid[8 * row + i1]);
            pgrid[8 * row + i1].copyOf(ref pgrid[8 * row + i2]);
            pgrid[8 * row + i2].copyOf(ref tempBlock);
        }


        /// <summary>
        /// Rotates a row left by one, then moves each type 43 block back to its column so the other
        /// blocks shift around it. The mask is taken before rotating; for each set bit i, the cell
        /// at i is swapped with the one at i - 1, wrapping to the last column when i is 0. Example
        /// width 4: A, H, B, C with H as type 43 rotates to H, B, C, A, then the swap at column 1
        /// gives B, H, C, A.
        /// </summary>
        private void scrollRowLeft(int position,ref BLOCK[] pgrid)
        {
            int i;
            int holes = 0;
            if (position >= currentHeight) return;

            holes = checkIfHoleAtRow(position, ref pgrid);
            first.copyOf(ref pgrid[8 * position]);
            for (i = 0; i < currentWidth - 1; i++)
            {
                pgrid[i + 8 * position].copyOf(ref pgrid[i + 1 + 8 * position]);
            }
            pgrid[currentWidth - 1 + 8 * position].copyOf(ref first);

            for (i = 0; i < currentWidth; i++)
            {
                int bit = holes & 0x01;
                if (bit != 0)
                {
                    switchBlocksAtRow(position, i, i - 1 < 0 ? i-1 + currentWidth : i-1, ref pgrid);
                }
                holes = holes >> 1;
            }
        }

        /// <summary>
        /// Returns 1 when any live cell of the row has type 8, else 0; out-of-range rows give 0.
        /// </summary>
        private int checkIfChameleonInRow(ref BLOCK[] pgrid,int row)
        {
            int i;
            if (row >= currentHeight) return 0;
            for (i = 0; i < currentWidth; i++)
            {
                if (pgrid[row * 8 + i].type == 8) return 1;
            }
            return 0;
        }
        /// <summary>
        /// Returns 1 when some live cell flagged 1 in blocksToRemove has type 8 in grid, else 0.
        /// </summary>
        private int checkIfRemovingChameleon()
        {
            int r, c;
            for (r = 0; r < currentHeight; r++)
            {
                for (c = 0; c < currentWidth; c++)
                {
                    if (blocksToRemove[r * 8 + c] == 1)
                    {
                        if (grid[r * 8 + c].type == 8)
                        {
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }



        /// <summary>
        /// Column counterpart of checkIfChameleonInRow.
        /// </summary>
        private int checkIfChameleonInCol(ref BLOCK[] pgrid,int col)
        {
            int i;
            if (col >= currentWidth) return 0;
            for (i = 0; i < currentHeight; i++)
            {
                if (pgrid[i * 8 + col].type == 8) return 1;
            }
            return 0;
        }

        /// <summary>
        /// Decides a released slide in gameMode 1, where pgrid is the rotated copy in tempGrid.
        /// checkIfRemoveAny marks matches in pgrid, given the type 8 presence flag. If any block is
        /// marked or activeItems[4] is set, tempGrid replaces grid, explodeSameBlocks runs, both
        /// drag records are cleared and 0 is returned so the line's offset resets. Otherwise grid
        /// stays unrotated, both records enter rewind and lastPos.offset is returned, leaving the
        /// line displaced for updateOffset to slide back. gameMode 0 and a rewind already running
        /// return 0.
        /// </summary>
        private int checkIfRewind(float scale, ref BLOCK[] pgrid, int chameleonPresent)
        {
            int r;

            if (gameMode == 1)
            {
                if (lastPos.rewind == 0)
                {

                    checkIfRemoveAny(ref pgrid, 1, chameleonPresent);
                    if (countBlocksToRemove() > 0 || (activeItems[4] != 0))
                    {
                        for (r = 0; r < 64; r++)
                        {
                            grid[r].copyOf(ref tempGrid[r]);
                        }
                        explodeSameBlocks();

                        lastPos2.row = lastPos2.col = -1;
                        lastPos.row = lastPos.col = -1;
                        return 0;
                    }

                    lastPos.rewind = 1; lastPos2.rewind = 1;
                    return (int)lastPos.offset;
                }
            }
            return 0;
        }
        /// <summary>
        /// Same decision for the second record lastPos2, returning its offset on rewind; unlike
        /// checkIfRewind it commits tempGrid without calling explodeSameBlocks.
        /// </summary>
        private int checkIfRewind2(float scale, ref BLOCK[] pgrid, int chameleonPresent)
        {
            int r;

            if (gameMode == 1)
            {
                if (lastPos2.rewind == 0)
                {

                    checkIfRemoveAny(ref pgrid, 1, chameleonPresent);
                    if (countBlocksToRemove() > 0 || (activeItems[4] != 0))
                    {
                        for (r = 0; r < 64; r++)
                        {
                            grid[r].copyOf(ref tempGrid[r]);
                        }

                        lastPos.row = lastPos.col = -1;
                        lastPos2.row = lastPos2.col = -1;
                        return 0;
                    }

                    lastPos2.rewind = 1; lastPos.rewind = 1;
                    return (int)lastPos2.offset;
                }
            }
            return 0;
        }

        
        /// <summary>
        /// Resets the first drag record to no row, no column, zero offset and no rewind.
        /// </summary>
        private void endRewind()
        {
            lastPos.offset = 0.0f;
            lastPos.row = -1; lastPos.col = -1; lastPos.rewind = 0;        

        }

        private void endRewind2()
        {
            lastPos2.offset = 0.0f;
            lastPos2.row = -1; lastPos2.col = -1; lastPos2.rewind = 0;
        }

        /// <summary>
        /// Moves lastPos.offset toward zero by 32 / limeFPSScaleFactor per call and ends the rewind
        /// once it crosses zero. Example at factor 1: 70 becomes 38, then 6, then -26, which calls
        /// endRewind. An offset landing exactly on 0 is not ended here; updateScrolling catches
        /// that case.
        /// </summary>
        private void updateOffset()
        {
            if (lastPos.offset > 0)
            {
                lastPos.offset-=32.0f / limeFPSScaleFactor;
                if (lastPos.offset < 0)
                {
                    endRewind();
                }
            }
            if (lastPos.offset < 0)
            {
                lastPos.offset+=32.0f / limeFPSScaleFactor;
                if (lastPos.offset > 0)
                {
                    endRewind();
                }
            }

        }

        /// <summary>
        /// Same stepping for lastPos2, ending through endRewind2.
        /// </summary>
        private void updateOffset2()
        {
            if (lastPos2.offset > 0)
            {
                lastPos2.offset-=32.0f / limeFPSScaleFactor;
                if (lastPos2.offset < 0)
                {
                    endRewind2();
                }
            }
            if (lastPos2.offset < 0)
            {
                lastPos2.offset+=32.0f / limeFPSScaleFactor;
                if (lastPos2.offset > 0)
                {
                    endRewind2();
                }
            }
        }

        /// <summary>
        /// Per frame, turns row and column offsets into whole-cell rotations; the pick-3 and
        /// minesweeper bonuses skip all of it. Outside the shuffle, a running rewind is animated by
        /// copying lastPos.offset into its row or column, and nothing else happens that frame.
        /// Nothing is committed while a touch is active either, so a drag only resolves after
        /// release.
        /// </summary>
        private void updateScrolling(float scale)
        {
            int i, c, r;
            float position;

            BLOCK[] pgrid = grid;

            int playAnimationIfPlaying = 0;
            if (isPick3Bonus())
            {
            }
            else if (isMinesweeperBonus())
            {
            }
            else
            {
                if (gameState != GAMESTATE_SHUFFLE)
                {
                    if (lastPos.rewind != 0)
                    {
                        if (lastPos.row != -1)
                        {
                            rows[lastPos.row] = lastPos.offset; updateOffset();

                        }
                        else if (lastPos.col != -1)
                        {
                            cols[lastPos.col] = lastPos.offset; updateOffset();
                        }
                        // A rewind with no line recorded, or whose offset has reached exactly 0,
                        // is ended here.
                        if ((lastPos.col == -1 && lastPos.row == -1) || (lastPos.offset == 0))
                        {
                            endRewind();
                        }
                        playAnimationIfPlaying = 1;
                    }
                    if (playAnimationIfPlaying != 0) return;
                    if (touchPosX != -1 || touchPosY != -1) return;
                }

                // All 8 columns are visited; the scroll helpers ignore indices past the live
                // width. Positive offsets rotate down, negative ones up.
                for (c = 0; c < 8; c++)
                {
                    position = cols[c];
                    pgrid = grid;
                    if (position > 0)
                    {
                        if (gameState != GAMESTATE_SHUFFLE)
                        {
                            if (gameMode == 1)
                            {
                                // In gameMode 1 the rotation goes to a fresh copy in tempGrid so
                                // checkIfRewind can still discard it; gameMode 0 rotates grid
                                // directly.
                                for (i = 0; i < 64; i++)
                                {
                                    tempGrid[i].copyOf(ref grid[i]);
                                }
                                pgrid = tempGrid;
                            }
                            // Each full 360 * scale of offset is one cell, and a leftover above
                            // half of that rounds to one more. Example at scale 1: 900 rotates
                            // twice, leaving 180, which is not above 180, so 2 cells; 950 leaves
                            // 230 and gives 3. The (short) cast truncates 360 * scale before
                            // subtracting.
                            while (position >= 360.0f * scale)
                            {
                                position -= (short)(360.0f * scale);
                                scrollColumnDown(c, ref pgrid); //Down
                            }
                            if (position > 180.0f * scale)
                                scrollColumnDown(c, ref pgrid); //Down
                            // The offset becomes 0 when the move is kept or in gameMode 0, or the
                            // stored drag offset when it must be rewound.
                            position = checkIfRewind(scale, ref pgrid, checkIfChameleonInCol(ref pgrid, c));
                        }
                        else
                        {
                            // During the shuffle, the ±1 seed from shuffle grows by 45 /
                            // limeFPSScaleFactor per frame. On reaching 360 * scale it commits one
                            // rotation straight to grid and resets to 0, which lets shuffle pick
                            // its next move.
                            position += 45.0f / limeFPSScaleFactor;
                            if (position >= 360.0f * scale)
                            {
                                position = 0;
                                scrollColumnDown((short)c, ref grid);
                            }
                        }
                        cols[c] = position;
                    }
                    else if (position < 0)
                    {
                        if (gameState != GAMESTATE_SHUFFLE)
                        {
                            if (gameMode == 1)
                            {
                                for (i = 0; i < 64; i++)
                                {
                                    tempGrid[i].copyOf(ref grid[i]);
                                }
                                pgrid = tempGrid;
                            }
                            while (position <= -360.0f * scale)
                            {
                                position += (short)(360.0f * scale);
                                scrollColumnUp(c,ref pgrid); //UP
                            }
                            if (position < -(180.0f * scale))
                                scrollColumnUp(c,ref pgrid); //UP
                            position = checkIfRewind(scale, ref pgrid, checkIfChameleonInCol(ref pgrid, c));
                        }
                        else
                        {
                            position -= 45.0f / limeFPSScaleFactor;
                            if (position <= -360.0f * scale)
                            {
                                scrollColumnUp(c, ref grid);
                                position = 0;
                            }
                        }
                        cols[c] = position;
                    }
                }

                // Rows follow the same rules: positive offsets rotate right, negative ones left,
                // the latter keeping type 43 blocks in their columns.
                for (r = 0; r < 8; r++)
                {
                    position = rows[r];
                    pgrid = grid;
                    if (position > 0)
                    {
                        if (gameState != GAMESTATE_SHUFFLE)
                        {
                            if (gameMode == 1)
                            {
                                for (i = 0; i < 64; i++)
                                {
                                    tempGrid[i].copyOf(ref grid[i]);
                                }
                                pgrid = tempGrid;
                            }
                            while (position >= 360.0f * scale)
                            {
                                position -= (short)(360.0f * scale);
                                scrollRowRight(r,ref pgrid); //Right
                            }
                            if (position > 180.0f * scale)
                                scrollRowRight(r, ref pgrid); //Right
                            position = 0;
                            position = checkIfRewind(scale, ref pgrid, checkIfChameleonInRow(ref pgrid, r));
                        }
                        else
                        {
                            position += 45.0f / limeFPSScaleFactor;
                            if (position >= 360.0f * scale)
                            {
                                position = 0;
                                scrollRowRight(r, ref grid);
                            }
                        }
                        rows[r] = position;
                    }
                    else if (position < 0)
                    {
                        if (gameState != GAMESTATE_SHUFFLE)
                        {
                            if (gameMode == 1)
                            {
                                for (i = 0; i < 64; i++)
                                {
                                    tempGrid[i].copyOf(ref grid[i]);
                                }
                                pgrid = tempGrid;
                            }
                            while (position <= -360.0f*scale)
                            {
                                position += (short)(360.0f * scale);
                                scrollRowLeft(r, ref pgrid); //Left
                            }
                            if (position < -(180.0f * scale))
                                scrollRowLeft(r, ref pgrid); //Left
                            position = 0;
                            position = checkIfRewind(scale, ref pgrid, checkIfChameleonInRow(ref pgrid, r));
                        }
                        else
                        {
                            position -= 45.0f / limeFPSScaleFactor;
                            if (position <= -360.0f * scale)
                            {
                                position = 0;
                                scrollRowLeft(r, ref grid);
                            }
                        }
                        rows[r] = position;
                    }
                }
                // Win check: runs only after the shuffle, with every live offset at rest and the
                // grid matching originalGrid, which never happens in gameMode 1. It starts the
                // slide-out with a won outcome, sets wellDoneTick to 1, stops the tune and plays
                // the stage-complete sound.
                if (gameState == GAMESTATE_ENDSHUFFLE) if (canScroll()) if (isSame())
                        {
                            switchGameState(GAMESTATE_GRIDS_SLIDEOUT);
                            levelOutcome = GAMESTATE_LEVELWON;
                            wellDoneTick = 1.0f;

                            limeStopTune();

                            if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_STAGECOMPLETE], 1.0f, 1.0f, 0);



                        }

            }
        }
        /// <summary>
        /// Zeroes all 8 column and row offsets, including those past the live size.
        /// </summary>
        private void initRowsAndCols()
        {
            int i;
            for (i = 0; i < 8; i++) cols[i] = 0;
            for (i = 0; i < 8; i++) rows[i] = 0;
        }

        /// <summary>
        /// Advances the opening scramble by at most one move per call. It waits until the progress
        /// animation is finished and, in gameMode 0, until every live offset is back at zero. While
        /// moves remain it applies movements[currentShuffle - 1]. Once done, a grid that still
        /// matches originalGrid steps currentShuffle back by two and applies another move;
        /// otherwise it runs the countdown and then enters GAMESTATE_ENDSHUFFLE. In gameMode 1 the
        /// move test always fails and isSame is false, so it goes straight to the countdown.
        /// </summary>
        private void shuffle()
        {
            int allinit = 1;
            Int16 rand, size;
            int i, movess, x, g;
            float[] a = null;


            for (i = 0; i < currentWidth; i++)
            {
                if (cols[i] != 0) allinit = 0;
            }

            for (i = 0; i < currentHeight; i++)
            {
                if (rows[i] != 0) allinit = 0;
            }
            if (isProgressFinished() == false) return;
            if (gameMode == 0) if (allinit == 0) return;
            if ((currentShuffle < levels[currentLevel].shuffles) && (gameMode == 0))

            {
                currentShuffle++;
            }
            else
            {
                if (isSame())
                {
                    currentShuffle -= 2;

                }
                else
                {

                    // delay drops by 1 / limeFPSScaleFactor per call, clamped at 0, through three
                    // phases: above SMALL_GRID_DELAY, above 50, and above 0. soundsInd goes 0, 1,
                    // 2 and back to 0, so each phase's sound plays once.
                    if (delay > 0.0f)
                    {
                        delay-=1/limeFPSScaleFactor;
                        if (delay < 0) delay = 0;

                        goMsgCol.x = goMsgCol.y = goMsgCol.z = 1;
                        goMsgCol.w = (float)Math.Sin(((GO_MESSAGE_DELAY - delay) * 3.1415 * 0.5) / 150.0);

                        if (delay > SMALL_GRID_DELAY)
                        {
                            if (soundsInd == 0)
                            {
                                soundsInd++;
                                if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_ZOO], 1.0f, 1.0f, 0);
                            }

                            // td counts down through the phase; the sprite's scale rises from 1 at
                            // td 50 to 2.5 at td 0 while its alpha falls from 1 to 0. Example td
                            // 25: scale 1.75, 448 by 224 pixels centred on (480, 250), alpha 0.5.
                            // The first two phases draw a quarter-size region of
                            // treasureChestBlackedOutTexture starting at u 0.5, v 0.75.
                            int td = (int)(delay - SMALL_GRID_DELAY);
                            float scale=(1.0f + 1.5f * (1.0f - ((float)td / 50.0f)));
                            float w = scale * 256.0f;
                            float h = scale * 128.0f;
                            goMsgCol.w = (float)td / 50.0f;
                            limeDrawSprite(ref treasureChestBlackedOutTexture,480.0f - w / 2.0f, 250.0f - h / 2.0f, w, h, 0.5f, 0.75f, 0.25f, 0.25f, ref goMsgCol);
                        }
                        else if (delay > 50.0f) 
                        {
                            if (soundsInd == 1)
                            {
                                soundsInd++;
                                if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_ZOO], 1.0f, 1.0f, 0);
                            }
                            int td = (int)(delay -50);
                            float scale = (1.0f + 1.5f * (1.0f - ((float)td / 50.0f)));
                            float w = scale * 256.0f;
                            float h = scale * 128.0f;
                            goMsgCol.w = (float)td / 50.0f;
                            limeDrawSprite(ref treasureChestBlackedOutTexture, 480.0f - w / 2.0f, 250.0f - h / 2.0f, w, h, 0.5f, 0.75f, 0.25f, 0.25f, ref goMsgCol);
                            Console.WriteLine(String.Format("Scale:{0} ", scale));

                        }
                        else if (delay > 0) 
                        {
                            if (soundsInd == 2)
                            {
                                soundsInd = 0;
                                if (!settings.soundsDisabled)
                                {
                                    limePlaySound(ref sfxs[SFX_MONKEY], 1.0f, 1.0f, 0);
                                    limePlaySound(ref sfxs[SFX_GO], 1.0f, 1.0f, 0);
                                }
                            }

                            // The last phase draws all of goTexture from a 256 by 192 base size,
                            // with the same growth and fade.
                            int td = (int)(delay);
                            float scale = (1.0f + 1.5f * (1.0f - ((float)td / 50.0f)));
                            float w = scale * 256.0f;
                            float h = scale * 192.0f;
                            goMsgCol.w = (float)td / 50.0f;
                            limeDrawSprite(ref goTexture, 480.0f - w / 2.0f, 250.0f - h / 2.0f,w,h,0, 0, 1, 1,ref goMsgCol);
                        }
                    }
                    else { 
                        // Once delay is 0 on entry, play begins and grid is snapshotted into
                        // shuffledGrid. Every path through the countdown returns without seeding a
                        // move.
                        switchGameState(GAMESTATE_ENDSHUFFLE);
                        for (i = 0; i < 64; i++)
                        {
                            shuffledGrid[i].copyOf(ref grid[i]);
                        }
                    }
                    return;
                }
            }

            // Bit 64 of the move picks a column and is tested first, bit 32 a row; a move with
            // neither does nothing. A random live index is chosen, and the direction is +1 or -1
            // with even odds, since Random.Next is never negative. Writing ±1 into the offset
            // starts updateScrolling's shuffle animation for that line.
            movess = movements[currentShuffle-1];
            x = movess;
            if ((x & 64) != 0)
            {
                a = cols;
                size = currentWidth;
            }
            else if ((x & 32) != 0)
            {
                a = rows;
                size = currentHeight;
            }
            else return;
            rand = (Int16)(random.Next() % size);
            if ((random.Next() % 128) < 64)
            {
                g = 1;
            }
            else
            {
                g = -1;
            }
            a[rand] = g;
        }

        /// <summary>
        /// Runs only in gameMode 1 outside the bonus modes, rewriting cells so no three equal types
        /// line up. Pass 1 walks down each column counting consecutive equal pairs; getBlockType
        /// returns -1 above row 0, so the count restarts at each column as long as no cell holds
        /// -1. At two pairs, that is three in a row, the third cell gets a type differing from the
        /// cell above and the one to its left, and counting restarts. Example column A, A, A: row 1
        /// gives ctr 1, row 2 gives ctr 2, and row 2 is replaced.
        /// </summary>
        private void makeSureNothingMatches()
        {
            int c, r;
            int ctr = 0;
            if (gameMode != 1) return;
            if (isMinesweeperBonus()) return;
            if (isPick3Bonus()) return;
            System.Console.WriteLine("W:"+currentWidth.ToString()+",H:"+currentHeight.ToString());
            dumpGrid("before");
            for (c = 0; c < currentWidth; c++)
            {
                for (r = 0; r < currentHeight; r++)
                {
                    if (getBlockType(c, r) == getBlockType(c, r - 1))
                    {
                        ctr++;
                        if (ctr >= 2)
                        {
                            Int16 t1 = getBlockType(c, r - 1);
                            Int16 t2 = getBlockType(c - 1, r);
                            grid[r * 8 + c].type = breakThreeMatch(t1, t2, t2);
                            ctr = 0;
                        }
                    }
                    else
                    {
                        ctr = 0;
                    }
                }
            }
            dumpGrid("pass 1");
            ctr = 0;
            // Pass 2 does the same along each row, picking a type that differs from the left,
            // upper and lower neighbours.
            for (r = 0; r < currentHeight; r++)
            {
                for (c = 0; c < currentWidth; c++)
                {
                    if (getBlockType(c, r) == getBlockType(c - 1, r))
                    {
                        ctr++;
                        if (ctr >= 2)
                        {
                            Int16 t1 = getBlockType(c - 1, r);
                            Int16 t2 = getBlockType(c, r - 1);
                            Int16 t3 = getBlockType(c, r + 1);
                            grid[r * 8 + c].type = breakThreeMatch(t1, t2, t3);
                            ctr = 0;
                        }
                    }
                    else
                    {
                        ctr = 0;
                    }
                }
            }
            dumpGrid("after");
        }

        /// <summary>
        /// Logs the live grid's types row by row to the console, with the label line before them
        /// and a closing line after.
        /// </summary>
        private void dumpGrid(string info)
        {
            Console.WriteLine(info + " ###################################");
            for (int r = 0; r < currentHeight; r++)
            {
                for (int c = 0; c < currentWidth; c++)
                {
                    Console.Write(getBlockType(c, r) + ",");
                }
                Console.Write("\n");
            }
            Console.WriteLine("###################################");
        }

        /// <summary>
        /// Returns the type at column x, row y, or -1 for any position outside the live area, which
        /// lets neighbour checks run at the edges.
        /// </summary>
        private Int16 getBlockType(int x, int y)
        {
            if (x < 0) return -1;
            if (x >= currentWidth) return -1;
            if (y < 0) return -1;
            if (y >= currentHeight) return -1;
            return grid[y * 8 + x].type;
        }

        private Int16 breakThreeMatch(Int16 type, Int16 type2,Int16 type3)
        {
            // Draws from the first four entries of currentAnimals until the result differs from
            // all three given types; an edge value of -1 only excludes -1.
            Int16 newType = (Int16)currentAnimals[random.Next() % 4];
            while ((newType == type) || (newType == type2) || (newType == type3))
            {
                newType = (Int16)currentAnimals[random.Next() % 4];
            }
            return newType;
        }
    }
}
