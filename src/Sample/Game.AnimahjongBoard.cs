/*
 * Runs the mahjong-style board kept as five stacked 9×9 layers in animahjong_currentGrid, where
 * empty cells hold ANIMAHJONG_ERASER. Tiles are tested for being free, drawn, tapped in pairs and
 * removed, and a hint search, a valid-move check and reshuffle counting all work off the same
 * grid. Removing a pair calls animahjong_breakBox, which fills a fixed pool of 512 falling objects
 * through animahjong_insertFallingObject. drawAnimahjongTiles both renders and handles input, so
 * its match and win logic runs only when it is called each frame.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

namespace Sample
{
	public partial class Game
	{
		/// <summary>
		/// Empties the whole board: the 405 cells are 5 layers of a 9×9 grid, with cell (lev, x, y)
		/// at index 81*lev + 9*y + x, the layout every method below uses.
		/// </summary>
		private void animahjong_clearGrid()
		{
			for (int loop=0; loop<405; loop++)
			{
				animahjong_currentGrid [loop] = ANIMAHJONG_ERASER;
			}
		}

		/// <summary>
		/// Fills the first 500 entries of tileset with the repeating cycle 0..14 (entry 17 gets 2),
		/// then loads the board data.
		/// </summary>
		private void initAnimahjong()
		{
			int cnt = 0;
			for (int loop=0; loop<500; loop++)
			{
				tileset[loop] = cnt%15;
				cnt++;	
			}
			animahjong_loadData ();
		}

		/// <summary>
		/// A tile is free when the cell directly above it on the next layer is empty and at least
		/// one side neighbour on its own layer is empty. Columns 0 and 8 are never blocked
		/// sideways, because the nested test needs both x&gt;0 and x&lt;8, and layer 4 has nothing
		/// above it. The tile's own cell is not checked. Example: lev 1, x 3, y 2 checks index 183
		/// above, then 101 and 103 beside.
		/// </summary>
		private bool animahjong_isTileFree(int lev, int x, int y)
		{
			if (lev<4) if (animahjong_currentGrid[81*(lev+1)+y*9+x]!=ANIMAHJONG_ERASER) return false;
			if (x>0 && animahjong_currentGrid[81*lev+y*9+x-1]!=ANIMAHJONG_ERASER) if (x<8 && animahjong_currentGrid[81*lev+y*9+x+1]!=ANIMAHJONG_ERASER) return false;
			return true;
		}

		/// <summary>
		/// Spawns the break effect at a tile's screen corner. It places 16 type-1 shards 14 and 28
		/// scaled pixels in, with vx and vy each drawn from -1 to 0.99 in steps of 0.01, then one
		/// type-2 piece rising at -1.5 with gravity 0.2. Type 28 is swapped for 41, as in the
		/// texture mapping of drawAnimahjongTiles, and ignoreNoMoreMovesInfo is cleared.
		/// </summary>
		private void animahjong_breakBox (float x, float y, int type)
		{
			if (type == 28) type = 41;
			for (int loop=0; loop < 16; loop++) {
				animahjong_insertFallingObject (1, x + 14 * tilescale, y + 28 * tilescale, -1 + random.Next () % 200 / 100f, -1 + random.Next () % 200 / 100f, 0, type, 1f);
			}
			animahjong_insertFallingObject (2, x + 14 * tilescale, y + 28 * tilescale, 0, -1.5f, 0.2f, type, 1f);
			ignoreNoMoreMovesInfo = false;
		}

		/// <summary>
		/// Same 16-shard burst, but with type-4 objects placed at the block's grid position through
		/// getXForBlock/getYForBlock and no rising piece.
		/// </summary>
		private void animahjong_breakIce (int x, int y, int type)
		{
			for (int loop=0;loop<16;loop++)
			{
				animahjong_insertFallingObject (4, getXForBlock ( x), getYForBlock (y), -1 + random.Next () % 200 / 100f, -1 + random.Next () % 200 / 100f, 0, type, 1f);
			}
		}
		/// <summary>
		/// Grid-position shard burst with type-1 objects; unlike animahjong_breakBox it neither
		/// remaps type 28 nor touches ignoreNoMoreMovesInfo.
		/// </summary>
		private void breakBox (int x, int y, int type)
		{
			for (int loop=0;loop<16;loop++)
			{
				animahjong_insertFallingObject (1, getXForBlock ( x), getYForBlock (y), -1 + random.Next () % 200 / 100f, -1 + random.Next () % 200 / 100f, 0, type, 1f);
			}
		}
		/// <summary>
		/// Emits a ring of type-3 objects with lifetime 1.5, stepping the angle by π/8 around the
		/// circle. Every second object moves at 0.8 of the base speed 2 (so 1.6), which makes the
		/// ring alternate fast and slow pieces.
		/// </summary>
		private void breakCage (float x, float y, int type)
		{
			int cnt = 0;
			float sx, sy;
			for (float loop=0;loop<2*Math.PI;loop+=(float)Math.PI/8)
			{
				sx = (float)Math.Sin (loop)*2;
				sy = (float)Math.Cos (loop)*2;
				if (cnt % 2 == 1) {
					sx *= 0.8f;
					sy *= 0.8f;
				}
				animahjong_insertFallingObject (3, x, y, sx, sy, 0, type, 1.5f);
				cnt ++;
			}
		}

		/// <summary>
		/// Removes the tile at (ti, tj, tk) together with the first other cell holding the same
		/// value, scanning layers, then rows, then columns in ascending order; if no such cell
		/// exists nothing changes. Each break effect is spawned before its cell is erased because
		/// animahjong_breakBox takes the tile value from the grid.
		/// </summary>
		private void animahjong_removeTile(int ti, int tj, int tk)
		{
			int i, j, k;
			float nx, ny;
			int OFFX = 33, OFFY = 50;
			for (k=0;k<5;k++)
			{
				for (j=0;j<9;j++)
				{
					for (i=0;i<9;i++)
					{
						if (81*k+j*9+i != 81*tk+tj*9+ti) if (animahjong_currentGrid[81*k+j*9+i]==animahjong_currentGrid[81*tk+tj*9+ti])
						{
							// Screen position matches drawAnimahjongTiles: columns run right to
							// left 33 scaled pixels apart, rows sit 50 apart, and each higher
							// layer shifts 7 left and 7 up; the 9*OFFX term centres the board
							// horizontally.
							nx = AMOFFX + (limeScreenWidth - 9*OFFX*tilescale)/ 2 - (tk * 7 + ti *  OFFX) * tilescale ;
							ny = AMOFFY + (tk * -7 + tj * OFFY) * tilescale;
							animahjong_breakBox (nx,ny, animahjong_currentGrid[81*tk+tj*9+ti]);
							animahjong_currentGrid[81*tk+tj*9+ti]=ANIMAHJONG_ERASER;

							nx = AMOFFX + (limeScreenWidth - 9*OFFX*tilescale)/ 2 - (k * 7 + i *  OFFX) * tilescale ;
							ny = AMOFFY + (k * -7 + j * OFFY) * tilescale;
							animahjong_breakBox (nx,ny, animahjong_currentGrid[81*k+j*9+i]);
							animahjong_currentGrid[81*k+j*9+i]=ANIMAHJONG_ERASER;

							// Returning after the first pair limits each call to two tiles.
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws every tile and also runs tap selection, pair matching, time and score rewards and
		/// the level-won check, so it must be called once per frame during play. Layers are drawn
		/// bottom first so upper tiles overlap lower ones, and only rows and columns 0..7 are
		/// visited.
		/// </summary>
		private void drawAnimahjongTiles(float fade, float ox, float oy)
		{
			int width = 88, height = 88;
			int cnt = 0;
			limeVECTOR4 col = new limeVECTOR4 (1, 1, 1, 1);
			int j, k, i;
			int tt;

			float MOVE = 0.0014204546f;
			int flushList=0;
			float tileshx, tileshy, th, tw;
			int tileshType;
			int tileTexType;
			float sx, sy;

			int OFFX = 33, OFFY = 50;
			for (k=0;k<5;k++)
			{
				for (j=0;j<8;j++)
				{
					for (i=7;i>=0;i--)
					{


						// Blocked tiles are drawn at 0.6 grey; free tiles are raised to full white
						// and counted per type in animahjong_freeTiles.
						col.x = 0.6f;
						col.y = 0.6f;
						col.z = 0.6f;
						col.w = fade;


						tileshType = animahjong_currentGrid[81*k+j*9+i];
						tileTexType = tileshType;
						// Type 28 uses the atlas cell of 41 for drawing, while the grid keeps 28.
						if (tileTexType == 28) tileTexType = 41;
						if (tileshType == ANIMAHJONG_ERASER) continue;

						if (animahjong_isTileFree(k,i,j))
						{
							col.x = 1;
							col.y = 1;
							col.z = 1;
							col.w = 1f * fade;
							animahjong_freeTiles [tileshType]++;
						}

						// The atlas is 8×8 cells of 0.125. Type 13 gives u 0.625 and v 0.125 plus
						// the MOVE inset, and type 41 gives u 0.125 and v 0.625; th and tw are
						// slightly under one cell.
						tileshx = 0.125f * (tileTexType%8);
						tileshy = 0.125f * (tileTexType/8) + MOVE;
						th = 0.12357955f;
						tw = 0.12357955f;

						tt = 0;
						sx = ox + AMOFFX + (limeScreenWidth - 9*OFFX*tilescale)/ 2 - (k * 7 + i *  OFFX) * tilescale ;
						sy = oy + AMOFFY + (k * -7 + j * OFFY) * tilescale;
						// During the first 5*TICKSPERSEC of currentTime the tiles sway sideways by
						// up to one pixel, with the phase shifted per tile by i*j.
						if (currentTime > 0 && currentTime < 5f * TICKSPERSEC)
						{
							sx += 1f * (float)Math.Sin ( 2*Math.PI*currentTime/10 + (i*j) );
						}

						// The marked tile is tinted red; hint tiles from
						// animahjong_findTilesToHighlight are tinted green unless they are also
						// the marked one.
						if (markedTile > -1) if (81*k + j*9 + i == markedTile)
						{
								col.x = 1f * fade;
								col.y = 0;
								col.z = 0;
								col.w = fade;
						}

						if (81*k + j*9 + i != markedTile) if (81*k + j*9 + i == animahjong_highlightedTile || 81*k + j*9 + i == animahjong_highlightedTile2)
						{
							col.x = 0;
							col.y = 1f * fade;
							col.z = 0;
							col.w = fade;
						}

						// A tap hits this tile only in play, with no shop showing and the game
						// unpaused, when the previous touch X is -1 and the tile is free. The
						// point must lie within OFFX scaled pixels right of sx and strictly
						// between 6 and 56 below sy. Example at tilescale 1 with sx 100 and sy 40:
						// x 100..133 and y 46..96 exclusive.
						if (isShopShowing () == false)
						if (gameState == GAMESTATE_ANIMAHJONG_PLAY)
						if (limeLastTouchScreenX [0] == -1)
						if (animahjong_isTileFree (k, i, j)) if (gamePaused == 0)
							if (limeTouchScreenX [0] >= 0f + sx + 0f*tilescale)
							if (limeTouchScreenX [0] <= sx + OFFX*tilescale)
							if (limeTouchScreenY [0] > sy +( 0f + 6f)* tilescale)
							if (limeTouchScreenY [0] < sy + (0f + 6f + OFFY)* tilescale)
							{
								if (markedTile == -1) {
									// With no tile marked, an active item 3 removes the tapped
									// tile and its first match at once and is used up. Otherwise
									// the tapped tile becomes marked, and its screen position is
									// kept for the later break effect.
									if (activeItems [3] != 0f) {
										animahjong_removeTile (i, j, k);
										activeItems [3] = 0f;
									} else {
										markedTile = 81 * k + j * 9 + i;
										markedTileX = sx;
										markedTileY = sy;
										markedTileCnt = 2;
									}
								} else {
									// Tapping the marked tile again unmarks it.
									if (markedTile == 81 * k + j * 9 + i) {
										markedTile = -1;
										activeItems [3] = 0f;
										markedTileCnt = 2;
									} else {
										// A second tap on a tile of the same type clears both
										// tiles and awards 10 points. It also adds time by level
										// band: levels 0-2 add 288, 3-5 add 240, 6-8 add 210, 9-11
										// add 180, 12-14 add 168, 15-17 add 156, and later levels
										// add 144.
										if (animahjong_currentGrid [markedTile] == tileshType) {
											int tileType = animahjong_currentGrid [markedTile];
											animahjong_breakBox (markedTileX, markedTileY, animahjong_currentGrid [markedTile]);
											animahjong_currentGrid [markedTile] = ANIMAHJONG_ERASER;
											animahjong_breakBox (sx, sy, animahjong_currentGrid [81 * k + j * 9 + i]);
											animahjong_currentGrid [81 * k + j * 9 + i] = ANIMAHJONG_ERASER;
											markedTile = -1;
											if (!settings.soundsDisabled) limePlaySound (ref sfxs [SFX_FIREWORK], 0.2f, 0.25f, 0);

											int shriekType = animahjongToTreasureHuntConversion [tileType];
											if (shriekType == 42) shriekType = 34;
											playShriek (shriekType, 1);

											if (animahjong_currentLevel < 3) {
												currentTime += 12 * 24;
											} else if (animahjong_currentLevel < 6) {
												currentTime += 12 * 20;
											} else if (animahjong_currentLevel < 9) {
												currentTime += 12 * 17.5f;
											} else if (animahjong_currentLevel < 12) {
												currentTime += 12 * 15f;
											} else if (animahjong_currentLevel < 15) {
												currentTime += 12 * 14f;
											} else if (animahjong_currentLevel < 18) {
												currentTime += 12 * 13f;
											} else {
												currentTime += 12 * 12;
											}
											currentScore += 10;
											// Subtracting 2 while this tile is still counted below
											// makes the frame's final cnt equal the tiles left
											// after the pair. At this point cnt covers only the
											// tiles already scanned.
											cnt-=2;
											// The golden elephant is granted on level 15 while
											// savegame.treasures[5] is at most 1 and
											// goldenElephantFound is 0. It opens the shop page,
											// pauses, resets touch and saves.
											if (animahjong_currentLevel == 15 && savegame.treasures [5] <= 1)
											if (cnt < 10 && goldenElephantFound == 0)
											{
												goldenElephantFound = 1;
												shopThisPage = PAGE_ELEPHANT_FOUND;
												shopNextPage = 0;
												showShop (0);
												gamePaused = 1;
												resetTouch ();
												savegame.treasures [5]++;
												saveData ();
											}
											flushList = 1;
											// Old hints are cleared, and if item 0 is active a new
											// hint pair is searched at once on the updated grid.
											animahjong_highlightedTile = animahjong_highlightedTile2 = -1;
											if (activeItems [0] != 0f)
											{
												animahjong_findTilesToHighlight ();
											}
											markedTileCnt = 2;
										} else {
											// A tap on a different type does not move the mark at
											// once: markedTileCnt starts at 2, so the second such
											// tap moves the mark to the tapped tile.
											markedTileCnt--;
											if (markedTileCnt <= 0) 
											{
												markedTile = 81 * k + j * 9 + i;
												markedTileX = sx;
												markedTileY = sy;
												markedTileCnt = 2;
											}
										}
									}
								}
							}
						// Positions are floored to whole pixels only for drawing; the hit test
						// above used the unrounded values.
						sx = (float)Math.Floor (sx);
						sy = (float)Math.Floor (sy);
						if (tt == 0) {
							limeDrawSprite (ref animahjongTilesTexture, sx, sy, width - 1, height - 1, tileshx, tileshy, th, tw, ref col);

						} else {
							limeDrawSprite (ref animahjongTilesTexture, sx, sy, width - 1, height - 1, tileshx, tileshy, th, tw, ref col);
						}
						cnt++;
						tileshType++;
						if (tileshType > 15) tileshType = 0;
					}
				}
			}

			// && binds tighter than ||, so animahjong_winLevel != 0 wins the level in any state,
			// while an empty board (cnt 0) wins only in play; both need the game unpaused. Level
			// unlocking stops at index 19.
			if (gamePaused == 0) if (cnt == 0 && gameState == GAMESTATE_ANIMAHJONG_PLAY || animahjong_winLevel != 0) {
				limeStopTune ();
				if (!settings.soundsDisabled) limePlaySound (ref sfxs [SFX_STAGECOMPLETE], 1, 1, 0);
				animahjong_winLevel = 0;
				switchGameState(GAMESTATE_ANIMAHJONG_LEVEL_WON);
				if (animahjong_currentLevel + 1 <= 19)
				{
					animahjong_levelLocks [animahjong_currentLevel + 1].unlocked = 1;
				}
				saveData ();
			}
			for (i=0;i<32;i++)
			{
				if (animahjong_freeTiles [i] >= 2)
				{
					flushList = 1;
				}

			}
		}

		/// <summary>
		/// Looks for a hint pair. Scanning in layer, row, column order, it records the first free
		/// tile of each type, and at the second free tile of that type it sets both highlight
		/// indices, clears the mark and stops. If no pair exists the highlight fields keep their
		/// old values.
		/// </summary>
		private void animahjong_findTilesToHighlight()
		{
			
			int loop;
			for (loop=0;loop<32;loop++){
				animahjong_highlightItemCnt [loop]=0;
			}
			int i, j, k, index;
			for (k=0;k<5;k++)
			{
				for (j=0;j<9;j++)
				{
					for (i=0;i<9;i++)
					{
						int tile;
						index = 81*k + j*9 + i;
						tile = animahjong_currentGrid [index];
						if (tile==ANIMAHJONG_ERASER) continue;
						if (animahjong_isTileFree (k,i,j))
						{
							animahjong_highlightItemCnt [tile]++;
							if (animahjong_highlightItemCnt[tile]>1)
							{
								animahjong_highlightedTile = index;
								animahjong_highlightedTile2 = animahjong_highlightItemIndex [tile];
								markedTile = -1;
								return;
							}
							animahjong_highlightItemIndex [tile] = index;
						}
					}
				}
			}
		}

		/// <summary>
		/// Uses the same scan as the hint search but only reports the result. It returns true at
		/// the first type with two free tiles or for an empty board, and false when tiles remain
		/// with no free pair.
		/// </summary>
		private bool animahjong_isThereValidMove()
		{
			int loop;
			for (loop=0;loop<32;loop++){
				animahjong_IsThereMoveCnt [loop]=0;
			}

			int i, j, k;
			int index;
			int tile;
			int cnt = 0;
			for (k=0;k<5;k++)
			{
				for (j=0;j<9;j++)
				{
					for (i=0;i<9;i++)
					{
						index = 81*k + j*9 + i;
						tile = animahjong_currentGrid [index];
						if (tile==ANIMAHJONG_ERASER) continue;
						cnt ++;
						if (animahjong_isTileFree (k,i,j))
						{
							animahjong_IsThereMoveCnt [tile]++;
							if (animahjong_IsThereMoveCnt[tile]>1)
							{
								return true;
							}
						}
					}
				}
			}
			if (cnt == 0) return true;else return false;
		}

		/// <summary>
		/// Draws a tile type from the counts tallied by animahjong_reshuffleBoard, retrying random
		/// types until one with a count left is found and using one up. At least one count must be
		/// non-zero, since the loop exits only on a hit.
		/// </summary>
		private int animahjong_getRandomTileReshuffle()
		{
			int tile;
			int found = 0;

			while (found == 0)
			{
				tile = random.Next () % ANIMAHJONG_MAXTILETYPES;
				if (animahjong_reshuffleCnt [tile]!=0)
				{
					animahjong_reshuffleCnt [tile]--;
					return tile;
				}
			}
			return 0;
		}

		/// <summary>
		/// Adds the number of remaining tiles of each type onto animahjong_reshuffleCnt and resets
		/// animahjong_reshuffleIndex; animahjong_getRandomTileReshuffle then draws from these
		/// counts.
		/// </summary>
		private void animahjong_reshuffleBoard()
		{
			int i, j, k;
			int index;
			for (k=0;k<5;k++)
			{
				for (j=0;j<9;j++)
				{
					for (i=0;i<9;i++)
					{
						index = 81*k + j*9 + i;
						if (animahjong_currentGrid [index]==ANIMAHJONG_ERASER) continue;
						animahjong_reshuffleCnt [animahjong_currentGrid [index]]++;
					}
				}
			}
			animahjong_reshuffleIndex=0;

		}

		private void animahjong_drawParticle(TEXTURE_HANDLE texture, float x, float y, float w, float h, float u, float v, float uw, float vh, float rot, ref limeVECTOR4 col)
		{
			float[] corners = new float[16];
			float[] ptex = new float[3];
			float[] pscreen = new float[3];
		}

		/// <summary>
		/// Marks all 512 pool slots inactive so insertion can reuse them.
		/// </summary>
		private void animahjong_initFallingObjects ()
		{
			for (int loop=0; loop < 512; loop++) {
				animahjong_FallingObjects [loop].active = 0;
			}
		}

		/// <summary>
		/// Takes the first inactive slot of the 512-slot pool and returns 1, or returns 0 and drops
		/// the effect when every slot is active. dir gets 1 or 2 with a random sign, and aprogress
		/// starts between 0 and 0.99.
		/// </summary>
		private int animahjong_insertFallingObject (int type, float sx, float sy, float vx, float vy, float gravity, int data, float lifeTime)
		{
			for (int loop=0; loop < 512; loop++) {
				if (animahjong_FallingObjects [loop].active == 0) {
					animahjong_FallingObjects [loop].cx = sx;
					animahjong_FallingObjects [loop].cy = sy;
					animahjong_FallingObjects [loop].vx = vx;
					animahjong_FallingObjects [loop].vy = vy;
					animahjong_FallingObjects [loop].type = type;
					animahjong_FallingObjects [loop].progress = lifeTime;
					animahjong_FallingObjects [loop].aprogress = random.Next () % 100 / 100f;
					animahjong_FallingObjects [loop].active = 1;
					animahjong_FallingObjects [loop].g = gravity;
					animahjong_FallingObjects [loop].data = data;
					if (random.Next () % 4 < 2) animahjong_FallingObjects [loop].dir =  1 + random.Next () % 2; else animahjong_FallingObjects [loop].dir =  -1 * (1 + random.Next () % 2);
					return 1;
				}
			}
			return 0;
		}
	}
}
