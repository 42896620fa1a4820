/*
 * Runs the end-of-level score screen and the per-frame touch handling for an 8-column-stride tile
 * grid, plus a small button system and a minesweeper-style sweep. Touch coordinates of -1 mean no
 * touch, and touchPosX/touchPosY use the same sentinel for no gesture in progress. The score
 * screen does not act on a button press directly: it writes a code into nextAction, and the switch
 * at the end of presentScoreFreeplay acts on it. For codes 9 and 28 that happens on a later call,
 * once the fade has reached zero. Buttons keep an enabled value that renderButtons moves toward
 * target, and processButtons hit-tests against it. Grid cells are indexed as x + y * 8.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

namespace Sample
{
	public partial class Game
	{
		private void presentScoreFreeplay()
		{
			// Any pending score is moved into totalScore in one step. The totals from before the
			// move are kept so that action 18 (replay) can restore them.
			if (currentScore > 0)
			{
				replayTotalScore = totalScore;
				replayCurrentScore = currentScore;
				totalScore += currentScore;
				currentScore = 0;
			}
			// Caps the countdown at 15, so the zero-score branch waits at most 15 calls before it
			// draws and handles buttons.
			if (delay > 15f)
			{
				delay = 15f;
			}
			// Because delay is capped at 15 just above, this stores the high score on any call
			// where delay is not negative.
			if (delay < 60f && delay >= 0f && totalScore >= freemodeHiscore)
			{
				freemodeHiscore = totalScore;
			}
			// Tally steps per call: 100 while more than 100 remains, then 10 while more than 10
			// remains, then 1. For example, 250 goes 150, 50, 40, 30, 20, 10, 9, and so on.
			if (currentScore > 100)
			{
				totalScore += 100;
				currentScore -= 100;
			}
			else if (currentScore > 10)
			{
				totalScore += 10;
				currentScore -= 10;
			}
			else if (currentScore > 0)
			{
				totalScore++;
				currentScore--;
			}
			else if (currentScore == 0)
			{
				// Counts down one per call. At the moment the countdown lands on exactly zero, any
				// queued nextAction is cleared.
				if (delay > 0f)
				{
					delay -= 1f;
					if (delay == 0f)
					{
						this.nextAction = 0;
					}
				}
				// Drawing, buttons and action handling all wait for the countdown to finish.
				if (delay == 0f)
				{
					// Decrements, and wraps from -1 back to 1. From 1 the value runs 0, 1, 0, 1;
					// from a larger start it counts down first and then alternates.
					if (this.countdownCnt >= 0)
					{
						this.countdownCnt--;
						if (this.countdownCnt < 0)
						{
							this.countdownCnt = 1;
						}
					}
					this.drawTreasures(320f + this.th_x, this.th_y, this.th_s);
					// The currency line is hidden while the shop is open on page 46, page 45 or
					// PAGE_SHOP_BUY_ITEMS.
					if (!(this.shopDraw != 0 && (this.shopThisPage == 46 || this.shopThisPage == 45 || this.shopThisPage == PAGE_SHOP_BUY_ITEMS)))
					{
						if (this.gameState == GAMESTATE_PRESENTSCORE)
						{
							limeDrawSprite(ref this.treasureChestBlackedOutTexture, 380f, 466f, 64f, 64f, 0f, 0.75f, 0.0625f, 0.125f, ref this.fadeCol);
							this.str = "X" + this.currencyCounter.ToString();
							// Counts the displayed currency up toward the target: 10 per call
							// while the gap is over 300, then 1 per call. It clamps on arrival and
							// stops the coin sound there. Example: from 0 to 350 it rises by 10
							// until it reaches 50, then by 1 for 300 more calls.
							if (this.currencyCounter < this.targetCurrency)
							{
								// The coin sound is started only while the fade is at or below its
								// target, and only if it is not already playing. This keeps it
								// from restarting every call.
								if (this.currentFade <= this.targetFade && !this.settings.soundsDisabled && !limeIsPlaying(ref this.sfxs[SFX_COINS]))
								{
									limePlaySound(ref this.sfxs[SFX_COINS], 1f, 1f, 0);
								}
								if (this.targetCurrency - this.currencyCounter > 300f)
								{
									this.currencyCounter += 10f;
								}
								else
								{
									this.currencyCounter++;
								}
								if (this.currencyCounter >= this.targetCurrency)
								{
									this.currencyCounter = this.targetCurrency;
									limeStopSound(ref this.sfxs[SFX_COINS]);
								}
							}
							this.DrawFONTOutline(ref this.Font54, ref this.str, 445f, 462f, 0f, 1f, ref this.fadeCol);
						}
					}
					// Opaque white tinted only by the current fade, so the result buttons fade
					// with the screen.
					this.fCol.x = (this.fCol.y = (this.fCol.z = 1f));
					this.fCol.w = this.currentFade;
					if (this.levelOutcome != GAMESTATE_LEVELLOSE)
					{
						if (this.levelOutcome == GAMESTATE_LEVELWON)
						{
							// Only the final stage of world index 5 sets lastLevel. In that case
							// button 1 (continue) is not offered and only button 4 is drawn.
							int lastLevel = 0;
							if (this.currentWorld == 5)
							{
								if (this.currentStage == worlds[this.currentWorld].maxLevels - 1)
								{
									lastLevel = 1;
								}
							}
							int choice = 0;
							if (lastLevel == 0)
							{
								if (this.drawBigButtonWithColor(1, 275f, 500f, 0, ref this.fCol, 0))
								{
									choice = 25;
								}
								if (this.drawBigButtonWithColor(4, 685f, 500f, 0, ref this.fCol, 0))
								{
									choice = 9;
								}
							}
							else if (this.drawBigButtonWithColor(4, 685f, 500f, 0, ref this.fCol, 0))
							{
								choice = 9;
							}
							// Choice 9 starts a fade-out and queues 28. Choice 25 keeps the screen
							// lit and queues 25. Both play the confirm sound, restart the tune and
							// stop the coin sound.
							switch (choice)
							{
							case 9:
								this.targetFade = 0f;
								this.nextAction = 28;
								if (!this.settings.soundsDisabled)
								{
									limePlaySound(ref this.sfxs[SFX_MENU_CONFIRM], 1f, 1f, 0);
								}
								if (!this.settings.musicDisabled)
								{
									limePlayTune("Puzzle_Zoo_4a.mp3", 100, 1);
								}
								limeStopSound(ref this.sfxs[SFX_COINS]);
								break;
							case 25:
								this.targetFade = 1f;
								this.nextAction = 25;
								if (!this.settings.soundsDisabled)
								{
									limePlaySound(ref this.sfxs[SFX_MENU_CONFIRM], 1f, 1f, 0);
								}
								if (!this.settings.musicDisabled)
								{
									limePlayTune("Puzzle_Zoo_4a.mp3", 100, 1);
								}
								limeStopSound(ref this.sfxs[SFX_COINS]);
								break;
							}
						}
					}
					else
					{
						// On a loss with lives left, button 5 queues a replay (18). With no lives
						// left, the same button instead opens the shop on page 46 and pauses the
						// game.
						int choice = 0;
						if (this.lives > 0)
						{
							if (this.drawBigButtonWithColor(5, 275f, 500f, 0, ref this.fCol, this.gamePaused))
							{
								choice = 18;
							}
						}
						else if (this.drawBigButtonWithColor(5, 275f, 500f, 0, ref this.fCol, this.gamePaused))
						{
							this.shopThisPage = 46;
							this.shopNextPage = 46;
							this.resetTouch();
							this.showShop(0);
							this.gamePaused = 1;
							this.drawAMLockedDelay = -1;
						}
						if (this.drawBigButtonWithColor(4, 685f, 500f, 0, ref this.fCol, this.gamePaused))
						{
							choice = 9;
						}
						switch (choice)
						{
						case 9:
							this.targetFade = 0f;
							this.nextAction = 9;
							if (!this.settings.soundsDisabled)
							{
								limePlaySound(ref this.sfxs[SFX_MENU_CONFIRM], 1f, 1f, 0);
							}
							if (!this.settings.musicDisabled)
							{
								limePlayTune("Puzzle_Zoo_4a.mp3", 100, 1);
							}
							limeStopSound(ref this.sfxs[SFX_COINS]);
							this.stopFireworks();
							break;
						case 18:
							this.targetFade = 1f;
							this.nextAction = 18;
							if (!this.settings.soundsDisabled)
							{
								limePlaySound(ref this.sfxs[SFX_MENU_CONFIRM], 1f, 1f, 0);
							}
							if (!this.settings.musicDisabled)
							{
								limePlayTune("Puzzle_Zoo_4a.mp3", 100, 1);
							}
							limeStopSound(ref this.sfxs[SFX_COINS]);
							this.stopFireworks();
							break;
						}
					}
					// Codes 9 and 28 wait until both currentFade and targetFade are 0, so they
					// fire only after the fade-out has finished. Codes 18 and 25 act on the first
					// call that sees them.
					switch (this.nextAction)
					{
					case 9:
						if (this.currentFade == 0f && this.targetFade == 0f)
						{
							this.nextAction = 0;
							this.switchGameState(GAMESTATE_SHOWMAP);
							this.targetFade = 1f;
						}
						break;
					// Restores the score snapshot taken when the score was folded in, so a
					// replayed level does not keep the points it earned.
					case 18:
						this.nextAction = 0;
						this.switchGameState(GAMESTATE_GRIDS_SLIDEIN);
						this.targetFade = 1f;
						this.totalScore = this.replayTotalScore;
						this.currentScore = this.replayCurrentScore;
						break;
					// Advances one stage and cycles the background 0, 1, 2. Passing the world's
					// last stage marks the world finished and wraps to stage 0. When all six
					// worlds (indices 0 to 5) are flagged, the congratulations page opens.
					case 25:
						this.freeplayBackground = (this.freeplayBackground + 1) % 3;
						this.currentStage++;
						if (this.currentStage >= worlds[this.currentWorld].maxLevels)
						{
							this.extras.worldsFinished[this.currentWorld] = 1;
							this.currentStage = 0;
							if (this.extras.worldsFinished[0] != 0 && this.extras.worldsFinished[1] != 0 && this.extras.worldsFinished[2] != 0 && this.extras.worldsFinished[3] != 0 && this.extras.worldsFinished[4] != 0 && this.extras.worldsFinished[5] != 0)
							{
								this.shopThisPage = Game.PAGE_CONGRATULATIONS_TH;
								this.shopNextPage = Game.PAGE_CONGRATULATIONS_TH;
								this.showShop(0);
								this.gamePaused = 1;
							}
						}
						// Progress is copied into savegame before saveData and into extras before
						// saveExtras, so each write stores the advanced stage.
						this.savegame.lastWorld = (this.lastWorld = this.currentWorld);
						this.savegame.lastStage = (this.lastStage = this.currentStage);
						this.savegame.totalScore = this.totalScore;
						this.savegame.currentCurrency = (int)this.targetCurrency;
						this.saveData();
						this.extras.worldsProgress[this.currentWorld] = this.currentStage;
						this.saveExtras();
						this.nextAction = 0;
						// Stage 0 here means the world just wrapped, so play returns to the map.
						// Otherwise the next grid slides in, and a hint page opens the first time
						// that hint index is reached, as tracked in hintsDisplayed.
						if (this.currentStage == 0)
						{
							this.switchGameState(GAMESTATE_SHOWMAP);
							this.targetFade = 1f;
							return;
						}
						this.switchGameState(GAMESTATE_GRIDS_SLIDEIN);
						this.targetFade = 1f;
						int hintIndex = this.isNewLevelDescription(1);
						if (hintIndex != 0 && this.savegame.hintsDisplayed[hintIndex] == 0)
						{
							this.savegame.hintsDisplayed[hintIndex] = 1;
							this.showPage(6);
						}
						break;
					// Same advance and save as case 25, but it runs only after the fade-out, it
					// always returns to the map and it leaves the background unchanged.
					case 28:
						if (this.currentFade == 0f && this.targetFade == 0f)
						{
							this.currentStage++;
							if (this.currentStage >= worlds[this.currentWorld].maxLevels)
							{
								this.extras.worldsFinished[this.currentWorld] = 1;
								this.currentStage = 0;
								if (this.extras.worldsFinished[0] != 0 && this.extras.worldsFinished[1] != 0 && this.extras.worldsFinished[2] != 0 && this.extras.worldsFinished[3] != 0 && this.extras.worldsFinished[4] != 0 && this.extras.worldsFinished[5] != 0)
								{
									this.shopThisPage = Game.PAGE_CONGRATULATIONS_TH;
									this.shopNextPage = Game.PAGE_CONGRATULATIONS_TH;
									this.showShop(0);
									this.gamePaused = 1;
								}
							}
							this.nextAction = 0;
							this.switchGameState(GAMESTATE_SHOWMAP);
							this.targetFade = 1f;
							this.savegame.lastWorld = (this.lastWorld = this.currentWorld);
							this.savegame.lastStage = (this.lastStage = this.currentStage);
							this.savegame.totalScore = this.totalScore;
							this.savegame.currentCurrency = (int)this.targetCurrency;
							this.saveData();
							this.extras.worldsProgress[this.currentWorld] = this.currentStage;
							this.saveExtras();
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Returns 1 only when every one of the first num buttons has finished animating (enabled
		/// equals target). A num of 0 also returns 1.
		/// </summary>
		private int areButtonsAtTheirTargets(ref BUTTON[] buttonsArray, int num)
		{
			for (int i = 0; i < num; i++)
			{
				if (buttonsArray[i].enabled != buttonsArray[i].target)
				{
					return 0;
				}
			}
			return 1;
		}
		/// <summary>
		/// Judges the whole set by element 0 alone: a target at or below 0 counts as fading out.
		/// </summary>
		private int areButtonsFadingOut(ref BUTTON[] buttonsArray)
		{
			if (buttonsArray[0].target <= 0f)
			{
				return 1;
			}
			return 0;
		}
		/// <summary>
		/// Writes an arithmetic sequence into enabled. For example, startVal 0 and step -0.2 give
		/// 0, -0.2, -0.4. Render clamps negative values to invisible and raises enabled by 0.05 per
		/// call, so a value of -0.2 appears 4 calls later than 0, which staggers the fade-in.
		/// </summary>
		private void setButtonsCurrentVals(ref BUTTON[] buttonsArray, int num, float startVal, float step)
		{
			for (int i = 0; i < num; i++)
			{
				buttonsArray[i].enabled = startVal;
				startVal += step;
			}
		}
		/// <summary>
		/// Same arithmetic sequence as setButtonsCurrentVals, but written to target, the values
		/// renderButtons animates toward.
		/// </summary>
		private void setButtonsTargetVals(ref BUTTON[] buttonsArray, int num, float startVal, float step)
		{
			for (int i = 0; i < num; i++)
			{
				buttonsArray[i].target = startVal;
				startVal += step;
			}
		}
		/// <summary>
		/// Returns the id of the first enabled, non-debounced button under the touch, in array
		/// order, or 0. An id of 0 therefore reads the same as no hit.
		/// </summary>
		private int processButtons(ref BUTTON[] buttonsArray, int num, int ignoreShop)
		{
			if (limeTouchScreenX[0] == -1 && limeTouchScreenY[0] == -1)
			{
				return 0;
			}
			// While the shop is drawn, presses are ignored unless the caller passes ignoreShop.
			if (ignoreShop == 0 && this.shopDraw != 0)
			{
				return 0;
			}
			for (int i = 0; i < num; i++)
			{
				// Any nonzero enabled value counts as pressable, including a button only partly
				// faded in or with a negative stagger value.
				if (buttonsArray[i].enabled != 0f)
				{
					int buttonX = buttonsArray[i].x;
					int buttonY = buttonsArray[i].y;
					// Flag 1 measures y from the bottom edge and flag 2 measures x from the right
					// edge, matching the placement used in renderButtons.
					if ((buttonsArray[i].flags & 1) != 0)
					{
						buttonY = Game.limeScreenHeight - buttonY;
					}
					if ((buttonsArray[i].flags & 2) != 0)
					{
						buttonX = Game.limeScreenWidth - buttonX;
					}
					if (buttonsArray[i].delay <= 0)
					{
						// Bounds are strict, so a touch exactly on a button's edge misses.
						if (limeTouchScreenX[0] > buttonX)
						{
							if (limeTouchScreenX[0] < buttonX + buttonsArray[i].w)
							{
								if (limeTouchScreenY[0] > buttonY)
								{
									if (limeTouchScreenY[0] < buttonY + buttonsArray[i].h)
									{
										// Sets a 10-call debounce. renderButtons counts it down
										// once per call, so holding a finger on the button does
										// not fire it again each frame.
										buttonsArray[i].delay = 10;
										if (!this.settings.soundsDisabled)
										{
											limePlaySound(ref this.sfxs[SFX_MENU_NAV], 1f, 1f, 0);
										}
										return buttonsArray[i].id;
									}
								}
							}
						}
					}
				}
			}
			return 0;
		}
		private int renderButtons(TEXTURE_HANDLE texture, ref BUTTON[] buttonsArray, int num, int useGlobalFade)
		{
			float labelScale = 1f;
			float fade;
			if (useGlobalFade != 0)
			{
				fade = this.currentFade;
			}
			else
			{
				fade = 1f;
			}
			// Full-on colour is white scaled by the global fade when useGlobalFade is set;
			// otherwise it is plain white.
			this.enabled.x = (this.enabled.y = (this.enabled.z = (this.enabled.w = 1f * fade)));
			for (int i = 0; i < num; i++)
			{
				if (buttonsArray[i].enabled >= 1f)
				{
					this.color = this.enabled;
				}
				else
				{
					// For a partly faded button, the grey level is enabled clamped to 0..1 and
					// multiplied by the fade.
					float alpha = buttonsArray[i].enabled;
					if (alpha < 0f)
					{
						alpha = 0f;
					}
					if (alpha > 1f)
					{
						alpha = 1f;
					}
					this.color = this.disabled;
					this.disabled.x = alpha * fade;
					this.disabled.y = alpha * fade;
					this.disabled.z = alpha * fade;
					this.disabled.w = alpha * fade;
				}
				if (buttonsArray[i].delay > 0)
				{
					buttonsArray[i].delay--;
				}
				// Moves enabled 0.05 toward target per call and clamps it so it never overshoots.
				// For example, 0.98 with target 1 becomes 1, not 1.03. After the clamp the
				// opposite branch does not fire.
				if (buttonsArray[i].enabled < buttonsArray[i].target)
				{
					buttonsArray[i].enabled += 0.05f;
					if (buttonsArray[i].enabled > buttonsArray[i].target)
					{
						buttonsArray[i].enabled = buttonsArray[i].target;
					}
				}
				if (buttonsArray[i].enabled > buttonsArray[i].target)
				{
					buttonsArray[i].enabled -= 0.05f;
					if (buttonsArray[i].enabled < buttonsArray[i].target)
					{
						buttonsArray[i].enabled = buttonsArray[i].target;
					}
				}
				int buttonX = buttonsArray[i].x;
				int buttonY = buttonsArray[i].y;
				if ((buttonsArray[i].flags & 1) != 0)
				{
					buttonY = Game.limeScreenHeight - buttonY;
				}
				if ((buttonsArray[i].flags & 2) != 0)
				{
					buttonX = Game.limeScreenWidth - buttonX;
				}
				// Flags 4 and 8 centre the button on that axis and override flags 2 and 1.
				// Subtraction binds before the shift, so this is (width - w) / 2; for example, a
				// width of 960 and w of 200 give x 380.
				if ((buttonsArray[i].flags & 4) != 0)
				{
					buttonX = Game.limeScreenWidth - buttonsArray[i].w >> 1;
				}
				if ((buttonsArray[i].flags & 8) != 0)
				{
					buttonY = Game.limeScreenHeight - buttonsArray[i].h >> 1;
				}
				if (buttonsArray[i].visible != 0 && texture != null)
				{
					limeDrawSprite(ref texture, buttonX, buttonY, buttonsArray[i].w, buttonsArray[i].h, buttonsArray[i].u, buttonsArray[i].v, buttonsArray[i].uw, buttonsArray[i].uh, ref this.color);
				}
				labelScale = buttonsArray[i].scale;
				// The label is centred on the button horizontally. It is offset vertically by half
				// of MyFont's height, whichever font the button itself uses.
				if (buttonsArray[i].label != null)
				{
					this.drawEffect(ref buttonsArray[i].font, ref buttonsArray[i].label, buttonX + (buttonsArray[i].w >> 1), buttonY - (this.MyFont.height >> 1) + (buttonsArray[i].h >> 1), 1, labelScale, ref this.color, buttonsArray[i].target - buttonsArray[i].enabled);
				}
			}
			return 0;
		}
		private void drawEffect(ref FONT font, ref string str, float x, float y, int justify, float scale, ref limeVECTOR4 col, float delta)
		{
			// Draws through limeDrawFONT at (x, y) with justification value 1 and the given scale
			// and colour. The fade term contributes zero offset.
			limeDrawFONT(ref font, ref str, 0f * (1f - this.currentFade) + x, y, 1, scale, ref col);
		}
		private void controlsInStandardModes(float scale, short ox, short oy)
		{
			if (this.gamePaused != 0)
			{
				return;
			}
			// No touch this frame. If a drag was in progress, it counts as a move when its last
			// displacement exceeded 45 * scale, half a cell, on either axis.
			if (limeTouchScreenX[0] == -1 && limeTouchScreenY[0] == -1)
			{
				if (this.touchPosX != -1 && this.touchPosY != -1)
				{
					int dx = this.currentTouchPosX - this.touchPosX;
					int dy = this.currentTouchPosY - this.touchPosY;
					if (Math.Abs(dy) > 45f * scale || Math.Abs(dx) > 45f * scale)
					{
						this.currentMove++;
					}
					this.touchPosX = -1;
					this.touchPosY = -1;
					this.currentTouchPosX = -1;
					this.currentTouchPosY = -1;
					return;
				}
				// lockAxis is cleared only here, on an idle frame with no drag pending, so it
				// survives the release frame itself.
				this.touchPosX = -1;
				this.touchPosY = -1;
				this.currentTouchPosX = -1;
				this.currentTouchPosY = -1;
				this.lockAxis = 0;
				return;
			}
			else
			{
				if (this.touchPosX == -1 && this.touchPosY == -1)
				{
					Console.WriteLine("First touch!");
					// Converts the screen position to a cell. Adding 45 * scale (half a 90 * scale
					// cell) centres each cell on its getStartX/getStartY coordinate. Example at
					// scale 1, start 100, ox 0: touch x 190 gives pos 135, which is column 1.
					int pos = (int)(limeTouchScreenX[0] - this.getStartX(scale) - ox + 45f * scale);
					int col = (int)(pos / (90f * scale));
					pos = (int)(limeTouchScreenY[0] - this.getStartY(scale) - oy + 45f * scale);
					int row = (int)(pos / (90f * scale));
					// Touching a cell of type 41 on first contact breaks it, turns it into type 9,
					// lets it fall and spawns a falling object toward (875, 80). maxBoxes is
					// merged into boxesTouched and then zeroed.
					if (col >= 0 && col < this.currentWidth && row >= 0 && row < this.currentHeight && this.grid[row * 8 + col].type == 41)
					{
						this.savegame.boxesTouched |= this.maxBoxes;
						this.maxBoxes = 0;
						this.breakBox(col, row, 1);
						this.changeBlockType(col, row, ref this.grid, 9);
						this.makeBlockFall(col, row, ref this.grid);
						this.insertFallingObject(this.getXForBlock(col), this.getYForBlock(row), 875f, 80f, 6, 0, 0f);
						return;
					}
					// A drag may start only strictly inside the grid and only when the board is
					// settled: no pending rewind, no empty or exploding cells and nothing falling.
					if (limeTouchScreenX[0] > this.gridCoords.sx && limeTouchScreenX[0] < this.gridCoords.ex && limeTouchScreenY[0] > this.gridCoords.sy && limeTouchScreenY[0] < this.gridCoords.ey && this.lastPos.rewind == 0 && this.countEmpty() == 0 && this.countExploding() == 0 && !this.areThereAnyFallingBlocks())
					{
						this.lockAxis = 0;
						this.touchPosX = limeTouchScreenX[0];
						this.touchPosY = limeTouchScreenY[0];
						return;
					}
				}
				else
				{
					this.currentTouchPosX = limeTouchScreenX[0];
					this.currentTouchPosY = limeTouchScreenY[0];
					int dx = this.currentTouchPosX - this.touchPosX;
					int dy = this.currentTouchPosY - this.touchPosY;
					// A 5-pixel dead zone applies before an axis is chosen. Once lockAxis is set,
					// every further movement is applied to that axis.
					if (Math.Abs(dx) >= 5 || Math.Abs(dy) >= 5 || this.lockAxis != 0)
					{
						// Horizontal when the movement is mostly sideways and not already locked
						// to columns, or when already locked to rows.
						if ((Math.Abs(dx) > Math.Abs(dy) && this.lockAxis != 2) || this.lockAxis == 1)
						{
							if (this.touchPosY != -1)
							{
								int pos = (int)(this.touchPosY - this.getStartY(scale) - oy + 45f * scale);
								// pos must not be negative because the int cast truncates toward
								// zero. Any pos between -90 * scale and 0 would otherwise also
								// give row 0.
								if (pos >= 0)
								{
									int row = (int)(pos / (90f * scale));
									if (row < this.currentHeight && row >= 0)
									{
										// A row holding any BLOCK_ROCK cannot slide.
										if (howManyBlocksInRow(row, ref this.grid, BLOCK_ROCK) == 0)
										{
											this.lockAxis = 1;
											// The offset is stored at four times the pixel value
											// in a short.
											this.rows[row] = (short)(dx * 4);
											pos = (int)(this.touchPosX - this.getStartX(scale) - ox + 45f * scale);
											int col = (int)(pos / (90f * scale));
											// Clamps so the touched cell stays on the board.
											// Example: width 6, col 1, scale 1 allows -90 to 360
											// pixels, stored as -360 to 1440.
											if ((float)this.rows[row] / 4f > (float)((this.currentWidth - col - 1) * 90) * scale)
											{
												this.rows[row] = (short)((float)((this.currentWidth - col - 1) * 90) * scale * 4f);
											}
											if ((float)this.rows[row] / 4f < (float)((0 - col) * 90) * scale)
											{
												this.rows[row] = (short)((float)((0 - col) * 90) * scale * 4f);
											}
											// lastPos records the slide, and a col of -1 marks it
											// as a row move.
											this.lastPos.offset = this.rows[row];
											this.lastPos.row = (short)row;
											this.lastPos.col = -1;
											this.lastPos.rewind = 0;
											return;
										}
									}
								}
							}
						}
						else
						{
							// Once the drag is locked to rows, vertical movement is ignored.
							if (this.lockAxis == 1 && this.lockAxis != 2)
							{
								return;
							}
							if (this.touchPosX != -1)
							{
								int pos = (int)(this.touchPosX - this.getStartX(scale) - ox + 45f * scale);
								if (pos >= 0)
								{
									int col = (int)(pos / (90f * scale));
									if (col < this.currentWidth && col >= 0)
									{
										if (howManyBlocksInColumn(col, ref this.grid, BLOCK_ROCK) == 0)
										{
											this.lockAxis = 2;
											// Column counterpart of the row slide: the offset is
											// stored times four and clamped between -row and
											// (height - row - 1) cells. A row of -1 marks a column
											// move.
											this.cols[col] = (short)(dy * 4);
											pos = (int)(this.touchPosY - this.getStartY(scale) - oy + 45f * scale);
											int row = (int)(pos / (90f * scale));
											if ((float)this.cols[col] / 4f > (float)((this.currentHeight - row - 1) * 90) * scale)
											{
												this.cols[col] = (short)((float)((this.currentHeight - row - 1) * 90) * scale * 4f);
											}
											if ((float)this.cols[col] / 4f < (float)((0 - row) * 90) * scale)
											{
												this.cols[col] = (short)((float)((0 - row) * 90) * scale * 4f);
											}
											this.lastPos.offset = this.cols[col];
											this.lastPos.col = (short)col;
											this.lastPos.row = -1;
											this.lastPos.rewind = 0;
										}
									}
								}
							}
						}
					}
				}
				return;
			}
		}
		/// <summary>
		/// Returns 1 only for an in-bounds orthogonal neighbour. The same cell and diagonal cells
		/// return 0.
		/// </summary>
		private int checkIfShouldSwap(int cx, int cy, int nx, int ny)
		{
			if (nx < 0 || ny < 0 || nx >= this.currentWidth || ny >= this.currentHeight)
			{
				return 0;
			}
			if (Math.Abs(nx - cx) == 1 && Math.Abs(ny - cy) == 0)
			{
				return 1;
			}
			else
			{
				if (Math.Abs(nx - cx) == 0 && Math.Abs(ny - cy) == 1)
				{
					return 1;
				}
			}
			return 0;
		}
		/// <summary>
		/// A cell qualifies for the flood fill when it is in bounds, has type 12, has zero
		/// surrounding count and is not yet marked in eggsToCrack.
		/// </summary>
		private bool isTargetAt(int x, int y)
		{
			if (x < 0 || x >= this.currentWidth)
			{
				return false;
			}
			if (y < 0 || y >= this.currentHeight)
			{
				return false;
			}
			if (this.surroundingMines[x + y * 8] == 0 && this.eggsToCrack[x + y * 8] == 0 && this.grid[x + y * 8].type == 12)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// positionQueue is used as a stack: doSweep pops from the same end it pushes, so the fill
		/// runs depth-first.
		/// </summary>
		private void addToQueue(int x, int y)
		{
			this.positionQueue[this.currentPositionQueue].x = x;
			this.positionQueue[this.currentPositionQueue].y = y;
			this.currentPositionQueue++;
		}
		private void doSweep(int index, int x, int y, int type)
		{
			// A start cell with a nonzero neighbour count cracks alone, with the sound. A
			// zero-count start cell floods outward through orthogonally connected zero-count
			// type-12 cells.
			if (this.surroundingMines[x + y * 8] != 0)
			{
				this.grid[x + y * 8].type = 13;
				this.grid[x + y * 8].frame = 1;
				this.grid[x + y * 8].updateEvery = 10;
				if (!this.settings.soundsDisabled)
				{
					limePlaySound(ref this.sfxs[SFX_EGGCRACK], 1f, 1f, 0);
				}
			}
			else
			{
				this.grid[x + y * 8].type = 13;
				this.grid[x + y * 8].frame = 1;
				this.grid[x + y * 8].updateEvery = 10;
				this.eggsToCrack[x + y * 8] = 1;
				this.addToQueue(x, y);
				while (this.currentPositionQueue > 0)
				{
					this.currentPositionQueue--;
					x = this.positionQueue[this.currentPositionQueue].x;
					y = this.positionQueue[this.currentPositionQueue].y;
					if (this.grid[x + y * 8].type == 12)
					{
						this.eggsToCrack[x + y * 8] = 1;
					}
					if (this.isTargetAt(x - 1, y))
					{
						this.addToQueue(x - 1, y);
					}
					if (this.isTargetAt(x + 1, y))
					{
						this.addToQueue(x + 1, y);
					}
					if (this.isTargetAt(x, y - 1))
					{
						this.addToQueue(x, y - 1);
					}
					if (this.isTargetAt(x, y + 1))
					{
						this.addToQueue(x, y + 1);
					}
				}
				// The fill only marks cells, and this pass turns every marked cell into type 13 at
				// once.
				for (int i = 0; i < this.currentHeight; i++)
				{
					for (int j = 0; j < this.currentWidth; j++)
					{
						if (this.eggsToCrack[j + i * 8] != 0)
						{
							this.grid[j + i * 8].type = 13;
							this.grid[j + i * 8].frame = 1;
							this.grid[j + i * 8].updateEvery = 10;
						}
					}
				}
			}
		}
		/// <summary>
		/// Matches on either the cell's data or its type.
		/// </summary>
		private int isMineTypeAt(int x, int y, int type)
		{
			if (x < 0 || x >= this.currentWidth)
			{
				return 0;
			}
			if (y < 0 || y >= this.currentHeight)
			{
				return 0;
			}
			if (this.grid[x + y * 8].data == type || this.grid[x + y * 8].type == type)
			{
				return 1;
			}
			return 0;
		}
		/// <summary>
		/// Matches the given type, or a cell already turned into type 13.
		/// </summary>
		private int isMineTypeOnlyAt(int x, int y, int type)
		{
			if (x < 0 || x >= this.currentWidth)
			{
				return 0;
			}
			if (y < 0 || y >= this.currentHeight)
			{
				return 0;
			}
			if (this.grid[x + y * 8].type == type || this.grid[x + y * 8].type == 13)
			{
				return 1;
			}
			return 0;
		}
		/// <summary>
		/// Stores each cell's count of the 8 neighbours holding 19 in data or type; neighbours off
		/// the board count 0, so a corner checks only 3. A cell whose own data is 19 stores
		/// UNLOCKEDVAL instead.
		/// </summary>
		private void calcMines()
		{
			int count = 0;
			for (int i = 0; i < this.currentHeight; i++)
			{
				for (int j = 0; j < this.currentWidth; j++)
				{
					count = 0;
					count += this.isMineTypeAt(j - 1, i, 19);
					count += this.isMineTypeAt(j + 1, i, 19);
					count += this.isMineTypeAt(j, i - 1, 19);
					count += this.isMineTypeAt(j, i + 1, 19);
					count += this.isMineTypeAt(j - 1, i - 1, 19);
					count += this.isMineTypeAt(j + 1, i - 1, 19);
					count += this.isMineTypeAt(j - 1, i + 1, 19);
					count += this.isMineTypeAt(j + 1, i + 1, 19);
					this.surroundingMines[j + i * 8] = count;
					if (this.grid[j + i * 8].data == 19)
					{
						this.surroundingMines[j + i * 8] = Game.UNLOCKEDVAL;
					}
				}
			}
		}
		/// <summary>
		/// Sets the flag to 1 when any of the 8 neighbours is type 9 or type 13, otherwise 0.
		/// </summary>
		private void calcMinesVisibility()
		{
			int count = 0;
			for (int i = 0; i < this.currentHeight; i++)
			{
				for (int j = 0; j < this.currentWidth; j++)
				{
					count = 0;
					count += this.isMineTypeOnlyAt(j - 1, i, 9);
					count += this.isMineTypeOnlyAt(j + 1, i, 9);
					count += this.isMineTypeOnlyAt(j, i - 1, 9);
					count += this.isMineTypeOnlyAt(j, i + 1, 9);
					count += this.isMineTypeOnlyAt(j - 1, i - 1, 9);
					count += this.isMineTypeOnlyAt(j + 1, i - 1, 9);
					count += this.isMineTypeOnlyAt(j - 1, i + 1, 9);
					count += this.isMineTypeOnlyAt(j + 1, i + 1, 9);
					if (count > 0)
					{
						this.showSurroundingMines[j + i * 8] = 1;
					}
					else
					{
						this.showSurroundingMines[j + i * 8] = 0;
					}
				}
			}
		}
		/// <summary>
		/// Order matters here. The 64 (8 x 8) marks and the stack are cleared, and counts are
		/// computed before the sweep. Visibility is computed after it, because the sweep changes
		/// cell types to 13.
		/// </summary>
		private void startSweep(int x, int y)
		{
			for (int i = 0; i < 64; i++)
			{
				this.eggsToCrack[i] = 0;
			}
			this.currentPositionQueue = 0;
			this.calcMines();
			this.doSweep(x + y * 8, x, y, 9);
			this.calcMinesVisibility();
		}
		/// <summary>
		/// Counts the cells of type 12 still left on the board.
		/// </summary>
		private int getEggsLeft()
		{
			int result = 0;
			for (int i = 0; i < this.currentHeight; i++)
			{
				for (int j = 0; j < this.currentWidth; j++)
				{
					if (this.grid[j + i * 8].type == 12)
					{
						result++;
					}
				}
			}
			return result;
		}
		private void checkForCobras(int x, int y)
		{
			int nearbyCobras = 0;
			int allCobrasFound = 0;
			LEVEL_DEF[] levelDefs = worlds[this.currentWorld].levelDefs;
			// Only a type-12 cell reacts. Data 19 costs 500 through removeMoneyAndStuff and adds
			// to the found count; any other cell pays 50.
			if (this.grid[x + y * 8].type == 12)
			{
				if (this.grid[x + y * 8].data == 19)
				{
					this.removeMoneyAndStuff(x, y, -500);
					this.minesweeperCobrasFound++;
					if (this.minesweeperCobrasFound == levelDefs[this.currentStage].cobras)
					{
						allCobrasFound = 1;
					}
				}
				else
				{
					this.addMoneyAt(x, y, 50);
				}
				nearbyCobras += this.isMineTypeAt(x - 1, y, 19);
				nearbyCobras += this.isMineTypeAt(x + 1, y, 19);
				nearbyCobras += this.isMineTypeAt(x, y - 1, 19);
				nearbyCobras += this.isMineTypeAt(x, y + 1, 19);
				nearbyCobras += this.isMineTypeAt(x - 1, y - 1, 19);
				nearbyCobras += this.isMineTypeAt(x + 1, y - 1, 19);
				nearbyCobras += this.isMineTypeAt(x - 1, y + 1, 19);
				nearbyCobras += this.isMineTypeAt(x + 1, y + 1, 19);
				// This writes 2 when no neighbour holds 19, a value calcMinesVisibility does not
				// produce.
				if (nearbyCobras > 0)
				{
					this.showSurroundingMines[x + y * 8] = 1;
				}
				else
				{
					this.showSurroundingMines[x + y * 8] = 2;
				}
				this.grid[x + y * 8].type = 13;
				this.grid[x + y * 8].frame = 1;
				this.grid[x + y * 8].updateEvery = 10;
				if (!this.settings.soundsDisabled)
				{
					limePlaySound(ref this.sfxs[SFX_EGGCRACK], 1f, 1f, 0);
				}
			}
			// The win check runs after every tap, whether or not the tapped cell reacted. Because
			// the tapped cell is now type 13, it no longer counts. Example: 3 cobras, 1 found and
			// 2 type-12 cells left gives 3 ≤ 3, a win.
			if (this.getEggsLeft() + this.minesweeperCobrasFound <= levelDefs[this.currentStage].cobras || allCobrasFound != 0)
			{
				this.switchGameState(GAMESTATE_GRIDS_SLIDEOUT);
				this.levelOutcome = GAMESTATE_LEVELWON;
				// Outcome 0 means none were found, 2 means all were found and 1 means some were
				// found.
				if (this.minesweeperCobrasFound == 0)
				{
					this.minesweeperOutcome = 0;
					return;
				}
				if (this.minesweeperCobrasFound == levelDefs[this.currentStage].cobras)
				{
					this.minesweeperOutcome = 2;
					return;
				}
				this.minesweeperOutcome = 1;
				return;
			}
		}
		private void controlsInSwapMode(float scale, short ox, short oy)
		{
			int pos;
			int shouldSwap = 0;
			if (this.gamePaused != 0)
			{
				return;
			}
			// Only the press edge acts, where the last frame had no touch and this one does. A
			// swap therefore takes two separate taps.
			if (limeLastTouchScreenX[0] == -1 && limeLastTouchScreenY[0] == -1 && limeTouchScreenX[0] != -1 && limeTouchScreenY[0] != -1)
			{
				// The first tap records the selected cell and leaves the gesture open.
				if (this.touchPosX == -1 && this.touchPosY == -1)
				{
					this.touchPosX = limeTouchScreenX[0];
					this.touchPosY = limeTouchScreenY[0];
					pos = (int)(this.touchPosX - this.getStartX(scale) - ox + 45f * scale);
					this.deltaX = 0;
					this.swapX1 = (int)(pos / (90f * scale));
					pos = (int)(this.touchPosY - this.getStartY(scale) - oy + 45f * scale);
					this.deltaY = 0;
					this.swapY1 = (int)(pos / (90f * scale));
					this.swapX2 = this.swapX1;
					this.swapY2 = this.swapY1;
					return;
				}
				this.currentTouchPosX = limeTouchScreenX[0];
				this.currentTouchPosY = limeTouchScreenY[0];
				pos = (int)(this.currentTouchPosX - this.getStartX(scale) - ox + 45f * scale);
				int newX = (int)(pos / (90f * scale));
				pos = (int)(this.currentTouchPosY - this.getStartY(scale) - oy + 45f * scale);
				int newY = (int)(pos / (90f * scale));
				// A second tap on an orthogonal neighbour swaps the two cells through temp and
				// clears the selection. A tap on any other cell leaves the first selection in
				// place.
				shouldSwap = this.checkIfShouldSwap(this.swapX1, this.swapY1, newX, newY);
				if (shouldSwap != 0)
				{
					this.swapX2 = newX;
					this.swapY2 = newY;
					this.touchPosX = -1;
					this.touchPosY = -1;
					this.currentTouchPosX = -1;
					this.currentTouchPosY = -1;
					this.deltaY = (this.deltaX = 0);
					this.temp.copyOf(ref this.grid[this.swapX1 + this.swapY1 * 8]);
					this.grid[this.swapX1 + this.swapY1 * 8].copyOf(ref this.grid[this.swapX2 + this.swapY2 * 8]);
					this.grid[this.swapX2 + this.swapY2 * 8].copyOf(ref this.temp);
					this.swapX1 = (this.swapY1 = (this.swapX2 = (this.swapY2 = -1)));
					this.touchPosX = -1;
					this.touchPosY = -1;
					this.currentTouchPosX = -1;
					this.currentTouchPosY = -1;
					return;
				}
			}
		}
		private void controlsInRemoveMode(float scale, int ox, int oy)
		{
			if (this.gamePaused != 0)
			{
				return;
			}
			// Acts on the press edge only, and not while any block is falling.
			if (limeLastTouchScreenX[0] == -1 && limeLastTouchScreenY[0] == -1 && limeTouchScreenX[0] != -1 && limeTouchScreenY[0] != -1)
			{
				if (this.areThereAnyFallingBlocks())
				{
					return;
				}
				int pos = (int)(limeTouchScreenX[0] - this.getStartX(scale) - ox + 45f * scale);
				int col = (int)(pos / (90f * scale));
				pos = (int)(limeTouchScreenY[0] - this.getStartY(scale) - oy + 45f * scale);
				int row = (int)(pos / (90f * scale));
				if (col < 0 || row < 0 || col >= this.currentWidth || row >= this.currentHeight)
				{
					return;
				}
				// Cells already being removed and cells of type 10 or type 30 ignore taps.
				if (this.grid[row * 8 + col].remove != 1 && this.grid[row * 8 + col].type != 10)
				{
					if (this.grid[row * 8 + col].type == 30)
					{
						return;
					}
					// A caged cell's first tap only breaks the cage, which drops 480 pixels below
					// the cell. A later tap acts on the cell itself.
					if (this.grid[row * 8 + col].caged != 0)
					{
						this.grid[row * 8 + col].caged = 0;
						this.breakCage(this.getXForBlock(col), this.getYForBlock(row), 3);
						this.insertFallingObject(this.getXForBlock(col), this.getYForBlock(row), this.getXForBlock(col), this.getYForBlock(row) + 480f, 1, 0, 0f);
						return;
					}
					if (this.grid[row * 8 + col].type == 12)
					{
						this.grid[col + row * 8].type = 13;
						this.grid[col + row * 8].frame = 1;
						this.grid[col + row * 8].updateEvery = 10;
						if (!this.settings.soundsDisabled)
						{
							limePlaySound(ref this.sfxs[SFX_EGGCRACK], 1f, 1f, 0);
						}
						return;
					}
					// Starts the removal animation from progress 0 toward 3.
					this.grid[row * 8 + col].targetProgress = 3f;
					this.grid[row * 8 + col].progress = 0f;
					this.grid[row * 8 + col].remove = 1;
					return;
				}
			}
		}
		private void controlsInPick3Mode(float scale, int ox, int oy)
		{
			if (this.gamePaused != 0)
			{
				return;
			}
			// Press edge only, and it waits while blocks fall or cracked cells remain.
			if (limeLastTouchScreenX[0] == -1 && limeLastTouchScreenY[0] == -1 && limeTouchScreenX[0] != -1 && limeTouchScreenY[0] != -1)
			{
				if (this.areThereAnyFallingBlocks())
				{
					return;
				}
				if (this.areThereAnyCrackedEggs())
				{
					return;
				}
				int pos = (int)(limeTouchScreenX[0] - this.getStartX(scale) - ox + 45f * scale);
				int col = (int)(pos / (90f * scale));
				pos = (int)(limeTouchScreenY[0] - this.getStartY(scale) - oy + 45f * scale);
				int row = (int)(pos / (90f * scale));
				if (col < 0 || row < 0)
				{
					return;
				}
				if (col >= this.currentWidth || row >= this.currentHeight)
				{
					return;
				}
				if (this.grid[row * 8 + col].remove != 1)
				{
					// Taps do anything only while pick3BonusTries is nonzero, and then only
					// type-12 cells crack. The count of tries is not changed here.
					if (this.pick3BonusTries != 0)
					{
						if (this.grid[col + row * 8].type == 12)
						{
							this.grid[col + row * 8].type = 13;
							this.grid[col + row * 8].frame = 1;
							this.grid[col + row * 8].updateEvery = 10;
							if (!this.settings.soundsDisabled)
							{
								limePlaySound(ref this.sfxs[SFX_EGGCRACK], 1f, 1f, 0);
							}
						}
					}
				}
			}
		}
	}
}
