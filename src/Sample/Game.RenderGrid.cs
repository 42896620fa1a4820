/*
 * Draws the block grid each frame and, in the same pass, advances per-cell state: animation
 * frames, explosion delays, fall and slide progress, flash timers and dynamite fuses. renderGrid
 * points pgrid at either the live grid or originalGrid and walks the cells row by row. For each
 * cell it gets texture coordinates from getTextureCoords and a position from the grid origin, the
 * rows and cols displacement and the cell's progress. It then draws the block, its overlays and
 * any copy wrapped to the other edge. Callers pick a pass with zoomedOnly and drawBlocks2, and
 * only zoomed passes change cell state. drawMeter eases the meter's opacity toward a target set
 * from pause and game state, and in game mode 1 draws a progress bar filled from score or rescued
 * aliens.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Audio;

namespace Sample
{
	public partial class Game
	{
		/// <summary>
		/// original non-zero draws the originalGrid snapshot without animation or motion;
		/// zoomedOnly chooses which cells a pass draws and enables state updates; drawBlocks2
		/// chooses plain or special blocks; drawSuggestions 2 adds hint markers.
		/// </summary>
		private void renderGrid(short original, float scale, short ox, short oy, short zoomedOnly = 0, short drawSuggestions = 0, bool drawBlocks2 = false){
			int animalOffset = 0;
			int i, j, x, y, xPos, yPos, direction;
			TEXTURE_HANDLE pTex = blocks1Texture;
			float u, v, width, height;
			
			float xx = 1.0f;
			short dx = 0; //block x displacement due to falling/movement
			short dy = 0;
			bool moving = false;
			short frame = 0;
			int blockType;
			int isx, isStatic, caged;
			
			short timer; float fadeValue;
			
			//set default fade color
			int xDisplace = 0; float yDisplace = 0;
			float ufoX = 0;
			limeVECTOR4 col = fCol;
			
			col.z = 1.0f; col.y = col.z; col.x = 1.0f;
			// Default tint is white at the global fade's opacity; it is reset per cell.
			col.w = 1.0f * currentFade;
			
			float ax, ay;//block scale
			ay = scale; //default scale
			
			//depending on game mode, animals and background are different
			if(gameMode == 0){
				// Animal set changes every 20 levels: level 45 gives 2, and levels 80 and up wrap
				// back to 0.
				animalOffset=currentLevel/20;
				if(animalOffset>3)animalOffset=0;
			}
			else animalOffset = worlds[currentWorld].background;
			
			
			//draw fence around our grid
			int startX = (int)getStartX (scale) + ox; int startY = (int)getStartY (scale) + oy; //for level fence
			
			// In the won and score states the live grid shows only its fence, with no blocks.
			if(gameState == GAMESTATE_LEVELWON || gameState == GAMESTATE_PRESENTSCORE){
				if(original == 0){
					drawFence(startX, startY, animalOffset, scale);
				}
			}
			else
			{
				
				if(original != 0)pgrid= originalGrid;
				else pgrid = grid;
				
				if(original != 0 && gameMode ==1)return;
				
				for(y=0;y<currentHeight;y++)
					for(x=0;x<currentWidth;x++)
				{
					isx=isStatic=caged=0;
					pTex = blocks1Texture;
					
					col.z = 1.0f; col.y = col.z; col.x = 1.0f;
					col.w = 1.0f * currentFade;
					
					xx = 1.0f;
					
					moving = false;
					
					// Cells are stored in rows of 8 whatever currentWidth is, so cell (3,2) is
					// index 19.
					i=y*8+x; //block id
					
					//swapping blocks?
					if(isInSwapMode()){
						if(x == swapX1 && y == swapY1)
						{
							i=swapX1+swapY1*8;
							// The two cells being swapped draw 10% larger and are later shifted
							// up-left by half the growth.
							xx = 1.1f;
						}
						else if(x == swapX2 && y == swapY2)
						{
							i=swapX2+swapY2*8;
							xx = 1.1f;
						}
					}
					
					
					startX = (int)getStartX (scale) + ox; startY = (int)getStartY (scale) + oy;
					
					//caged?
					caged = pgrid[i].caged;
					
					// Types 10 and 11 never animate and always use frame 0.
					if(pgrid[i].type == 10 || pgrid[i].type == 11 )
					{
						isStatic = 1;
						frame = 0;
					}
					
					
					if(pgrid[i].type == -1)
					{
						//empty cell
						continue;
					}
					
					if(isStatic == 0)
					{
						//determine frame
						frameSet = anims[(int)pgrid[i].type];
						frame = frameSet[pgrid[i].frame+1];
						
					}
					
					// Types 9 and 43 skip block drawing below but still get mine indicators.
					if(pgrid[i].type == 9)
					{
						isx = 1;
					}
					
					if(pgrid[i].type == 43)
					{
						isx = 1;
					}
					
					if(original == 0 && isStatic == 0)
					{
						
						//animation
						int frameupdate = (int)(pgrid[i].updateEvery*limeFPSScaleFactor);
						if(frameupdate < 2)frameupdate = 2;
						if(zoomedOnly != 0)
						{
							// Only a cell with a non-zero frame is animating; frame 0 means idle,
							// and idle cells instead count down any explosion delay.
							if(drawBlocks2 == false)
								if(pgrid[i].frame > 0)
							{
								
								if(pgrid[i].updateEvery > 0)
									if((rawTicks % frameupdate) == 1)
									if(++pgrid[i].frame >= frameSet[0]){
										//end of animation
										pgrid[i].frame = 0;
										pgrid[i].delay = 0;
										clearAnimSlot(i);
										if(pgrid[i].type == 12){
											//end of explosion
											pgrid[i].frame =0;
										}
										// Type 13 reverts to the block type kept in data and drops
										// a falling object from the cell to 480 below.
										if(pgrid[i].type == 13){
											//end of spawnbomb, we re-incarnate our block
											pgrid[i].frame =0;
											pgrid[i].type = (short)pgrid[i].data;
											//get block and spawn it into fallingblocks buffer
											insertFallingObject(getXForBlock(x), getYForBlock(y), getXForBlock(x), getYForBlock(y)+480.0f, 2, 0, 0);	
											
											if(isPick3Bonus()){
												
												//deduct tries
												int popup = 0;
												// Each reveal in the pick-3 bonus uses one try, and
												// running out raises the end popup.
												if(pick3BonusTries != 0){
													pick3BonusTries--;
													if(pick3BonusTries == 0)popup = 1;
												}
												
												//fresh start?
												if(pgrid[i].type == 17){
													//fresh start
													for(j=0;j<3;j++){
														addItemAt(x, y, 3, 1, j*15);
														addItemAt(x, y, 0, 1, j*15+5);
														addItemAt(x, y, 1, 1, j*15+10);
													}
													addItemAt(x, y, 4, 1, 45);
													
													gainedTreasures[0]+=3;
													gainedTreasures[1]+=3;
													gainedTreasures[3]+=3;
													gainedTreasures[4]++;
													
													savegame.treasures[0]+=3;
													savegame.treasures[1]+=3;
													savegame.treasures[3]+=3;
													savegame.treasures[4]++;
													
													addMoneyAt(x, y, 500);
													
													popup = 1;
													pick3BonusOutcome = 2;
												}//fresh start
												
												//empty block??
												if(pgrid[i].type == 19){
													//empty block
													removeMoneyAndStuff(x, y, -500);
													
													popup = 1;
													pick3BonusOutcome = 1;
													
												}//empty block??
												
												// Any popup ends the level through the slide-out
												// state, recorded as won.
												if(popup!= 0){
													switchGameState(GAMESTATE_GRIDS_SLIDEOUT);
													levelOutcome=GAMESTATE_LEVELWON;
												}//popup
												
											}//ispick3
											
											if(isMinesweeperBonus()){
												
												
											}
											
										}//spawnbomb end of animation, we bring block back!
										
										// Type 32 becomes fence type 44 and leaves a hole at the
										// cell's unscaled corner, 25 to the left.
										if(pgrid[i].type == 32){
											pgrid[i].type = 44; //fence block
											pgrid[i].frame = 0;
											
											//hole
											float xxx, yyy;
											xxx = startX+(x*90-45);
											yyy= startY+(y*90-45);
											insertHole(xxx-25, yyy, x, y);
										}
										
										if(pgrid[i].type == 31){
											dynamiteExplodedAt(x, y, ref pgrid);
										}
									}
								
							}
							else if(pgrid[i].delay > 0)
							{
								//countdown to explosion
								if(pgrid[i].delay != 0){
									// The delay drops by 1/limeFPSScaleFactor each pass and stops
									// at 0.
									pgrid[i].delay -= 1.0f/limeFPSScaleFactor;
									if(pgrid[i].delay < 0)pgrid[i].delay=0;
								}
							}
						}
						
					}
					else{
						frame = 0;
					}
					
					
					//determine texture
					if(pgrid[i].type >= 8)pTex = blocks2Texture;
					u = (float)frame*1.0f/8.0f+PIXELW;
					v = (pgrid[i].type % 8)*1.0f/8.0f+PIXELW;
					width = 0.123046875f;
					height = 0.123046875f;
					
					// Per-row and per-column shifts, quartered; rows feed dx and cols feed dy.
					dx = (short)(rows[y]/4.0f);
					dy = (short)(cols[x]/4.0f);
					
					ufoX = 0; yDisplace = 0;
					xDisplace = 0;
					
					blockType = pgrid[i].type;
					// The first time a type 39 or 40 block is at rest (offsetY 0), help page 31 is
					// shown, once hint 7 is unset.
					if(savegame.hintsDisplayed[7] == 0)if(blockType == 40 || blockType == 39)if(pgrid[i].offsetY==0){
						showPage(31);
					}
					
					
					getTextureCoords(blockType, out u, out v, out width, out height, out pTex, frame);
					
					
					
					if(original == 0)
					{//change scaling and displacement
						dy += (short)(pgrid[i].offsetY*(scale));
						
					}
					
					if(original != 0){
						dx = dy = 0;
					}
					timer = pgrid[i].timer;
					if(timer == 0)col=fCol;
					else{
						// A flashing cell pulses with |cos(2π·timer/512)|: at timer 128 it is dark
						// red (red 0.5, green and blue 0); at 256 it is white. The timer drops by
						// 4 per draw, so 512 lasts 128 draws.
						fadeValue = (float)System.Math.Cos(6.283f*timer/512.0f);
						if(fadeValue < 0)fadeValue = -fadeValue;
						tempCol.x = (fadeValue/2+0.5f)*currentFade;
						tempCol.y = (fadeValue)*currentFade;
						tempCol.z = (fadeValue)*currentFade;
						tempCol.w = 1.0f*currentFade;
						col = tempCol;
						timer -= 4;
						if(timer<0)timer=0;
						pgrid[i].timer = timer;
					}
					
					// Progress enlarges the block: ay is scale plus progress, or plus a fifth of
					// it for the snapshot. Negative progress counts as 0.
					ax = pgrid[i].progress;
					if(ax < 0)ax = 0;
					
					if(original != 0)
					{//change scaling and displacement
						ay = ax*0.2f+scale;
					}
					else
					{
						ay = ax*1.0f+scale;
					}
					
					
					// Cells are 90 units apart: column 2 at scale 1 sits 135 right of startX
					// before displacement.
					xPos = (int)(dx+startX+(x*90-45)*scale);
					yPos = (int)(dy+startY+(y*90-45)*scale);
					
					// Beyond progress 2, opacity falls linearly to 0 at 4; progress 3 gives 0.5.
					if(ax>2.0f){
						col = fCol;col.z=col.y=col.x=1.0f;
						col.w = (1.0f-((ax-2.0f)/2.0f));
					}
					
					
					if(pgrid[i].progress != pgrid[i].targetProgress || gameState == GAMESTATE_PRESENTSCORE)
					{
						
						//in motion, what kind of motion?
						if(gameMode == 0){
							// Mode 0 drop: with ax 0.5, dy grows by 16, and each unit of extra
							// scale shifts the sprite 180 up and left.
							dy += (short)((ax*8.0f)*(ax*8.0f));
							dx -= (short)((ay-scale)*90.0f*2.0f); //setback
							dy-= (short)((ay-scale)*90.0f*2.0f); //setback
							
							//checking for multiple updates
							if(original == 0)if(zoomedOnly == 1)if(i==0)
							{
								if(twiceCheck == 1){
									Console.WriteLine("updating twice!");
								}
								twiceCheck++;
							}
							//checking for multiple updates
							
						}
						else{
							int ufomove = 0;
							if(pgrid[i].progress < pgrid[i].targetProgress)
							{
								//falling block
								if(isSpaceLevel()){
									// On UFO levels the block moves toward the UFO at
									// UFOProgress·screen width, covering ax/10 of the gap, so half
									// of it at ax 5. It is then drawn at that absolute position
									// with ay 1.
									if(isUFOLevel() && spawnUFO == 2){
										//another approach for ufo movement
										ay = scale-(ay-scale)/40.0f;
										float blockX = startX+(x*90-45)*ay;
										float tox = UFOProgress*limeScreenWidth;
										float dif = tox-blockX;
										
										dy -= (short)((ax*30));
										ufomove = 1;
										xDisplace = 1;
										ufoX = blockX+(ax/10.0f)*dif;
										
										yDisplace = (dy+startY+(y*90-45)*ay);
										
									}else{
										// Other space levels make blocks rise with a tenth of the
										// growth; normal levels fall with a sixth.
										dy -= (short)((ax*5.0f)*(ax*3.0f));
										ay = scale+(ay-scale)/10.0f;
									}
									
								}else{
									dy += (short)((ax*2.0f)*(ax*3.0f));
									ay = scale+(ay-scale)/6.0f;
								}
							}
							else
							{
								//conveyor
								dy += (short)((ax*8.0f)*(ax*8.0f));
							}
							if(ufomove == 0)dx -= (short)((ay-scale)*90.0f*2.0f);
							dy-= (short)((ay-scale)*90.0f*2.0f); //setback
						}
						// Progress moves only in zoomed passes that are outside the shop and not
						// the special-block pass. Falling back takes 0.2 per pass, so 1.0 reaches
						// 0 in five passes at scale factor 1. Reaching the target empties a cell
						// marked remove.
						if(shopDraw== 0)if(drawBlocks2 == false)if(zoomedOnly != 0)
						{
							//moving towards target?
							if(pgrid[i].progress > pgrid[i].targetProgress)
							{
								pgrid[i].progress -= 0.2f/limeFPSScaleFactor;
								if(pgrid[i].progress < pgrid[i].targetProgress){
									pgrid[i].progress = pgrid[i].targetProgress;
									if(pgrid[i].remove == 1){
										pgrid[i].type = -1;
									}
								}
								if(gameMode == 1){
									if(pgrid[i].progress < 0)
									{
										//new blocks inserted into negative value
										pgrid[i].progress = pgrid[i].targetProgress;
										
									}
								}
							}
							if(pgrid[i].progress < pgrid[i].targetProgress)
							{
								// Rising takes 0.1 per pass on space levels and 0.12 elsewhere,
								// scaled by limeFPSScaleFactor and clamped to the target.
								if(isSpaceLevel())pgrid[i].progress += 0.1f/limeFPSScaleFactor;
								else pgrid[i].progress += (0.12f)/limeFPSScaleFactor;
								if(pgrid[i].progress > pgrid[i].targetProgress){
									pgrid[i].progress = pgrid[i].targetProgress;
									if(pgrid[i].remove == 1){
										pgrid[i].type = -1;
									}
								}
							}
						}//if(zoomedOnly != 0)
						
						
						if(xDisplace == 0){
							// Recomputed with ay so that spacing grows with the block.
							xPos = (int)(dx+startX+(x*90-45)*ay);
							yPos = (int)(dy+startY+(y*90-45)*ay);
						}
						else
						{
							ay = 1.0f;
							xPos = (int)ufoX;
							yPos = (int)yDisplace;
						}
						if(ax>6.0f){
							col = fCol;col.z=col.y=col.x=1.0f;
							col.w = 0;
						}//fade if dropped
						else if(ax<=6.0f && ax > 4.0f)
						{
							col = fCol;col.z=col.y=col.x=1.0f;
							col.w = currentFade * (6.0f-ax)/10.0f;
						}//disappear preciesly
						
						// This assignment comes last, so for ax above 2 the drawn opacity is
						// 1-(ax-2)/2.
						if(ax>2.0f){
							col = fCol;col.z=col.y=col.x=1.0f;
							col.w = (1.0f-((ax-2.0f)/2.0f));
						}
						
						
						moving = true;
					}//moving
					
					//clean behind blocks
					if(moving == false)
					{
						if(original == 0)//no need to do this in final version
						{
							// A resting block pushed past an edge by the row or column shift wraps
							// by one grid width: 540 for 6 columns at scale 1.
							if(xPos > startX + (currentWidth*90-45)*scale)xPos -= (int)(((currentWidth+1)*90-90)*scale);
							else if(xPos < startX + (-45)*scale)xPos += (int)(((currentWidth+1)*90-90)*scale);
							
							if(yPos > startY + (currentHeight*90-45)*scale)yPos -= (int)(((currentHeight+1)*90-90)*scale);
							else if(yPos < startY + (-45)*scale)yPos += (int)(((currentHeight+1)*90-90)*scale);
						}
						
					}
					
					
					// Zoomed passes draw cells whose ay differs from 1; the base pass draws those
					// at 1 or below.
					if(ay > 1.0f && zoomedOnly == 0){continue;}
					if(ay == 1.0f && zoomedOnly != 0)continue;
					
					if(xx > 1){//draw explosion sucking in blocks
						xPos -= (int)(90.0f*(xx-1.0f)*0.5f);
						yPos -= (int)(90.0f*(xx-1.0f)*0.5f);
					}
					
					
					if(gameMode == 1)
						if(currentTime > 0 && currentTime < 5.0f*TICKSPERSEC){
							// In mode 1, for the first five seconds of currentTime, blocks wobble
							// on a 12-tick cycle with phase x+y; truncation keeps the shift within
							// ±1 pixel.
							float splash = ((rawTicks % 12)/(float)11);
							
							xPos += (int)(1.1f*System.Math.Sin(splash*PI*2.0f+y+x));
						}
					
					//draw block
					
					
					
					if(isx == 0){
						//not bomb, fence, cage
						bool plainBlock = blockType != BLOCK_CHAMELEON && blockType != BLOCK_EGG && blockType != BLOCK_EGG_CRACKED && blockType != BLOCK_ROCK && blockType != BLOCK_KEY && blockType != BLOCK_DYNAMITE && blockType != BLOCK_DYNAMITE_EXPLODING && caged == 0;
						// Plain uncaged blocks draw when drawBlocks2 is false; chameleon, egg,
						// rock, key, dynamite and caged blocks draw when it is true.
						if(plainBlock == drawBlocks2)continue;
						
						limeDrawSprite(ref pTex, xPos, yPos, 90*ay*xx, 90*ay*xx, u, v, width, height, ref col);
						if(pgrid[i].type == 31){
							//draw shock waves
							if(frame != 0)limeDrawSprite(ref scaledTexture, xPos, yPos, 90*ay*xx, 90*ay*xx, 0.5f, 2.0f/6f, 0.125f, 1.0f/6f, ref col);
						}
						
						if(pgrid[i].type == 30){
							//draw dynamite
							if(fuseCnt % 24 > 12)limeDrawSprite(ref scaledTexture, xPos+9, yPos-9, 90*ay*xx/2, 90*ay*xx/2, 0.28125f, 3f/8, 0.0625f, 0.08203125f, ref col);
							
							//fuse countdown
							if(pgrid[i].data<5000){
								// data holds the fuse in ticks and shows whole seconds, so 185
								// displays 3; fuses of 5000 and up are not shown or counted.
								int p= (pgrid[i].data/60);
								str = p.ToString();
								DrawFONTOutline(ref Font26,ref str, xPos+(float)90*ay*xx/2.0f, yPos+(float)90*ay*xx/2.0f-15.0f, 1.0f, 1.0f, ref fadeCol);
								
								// The fuse counts only during GAMESTATE_ENDSHUFFLE, unpaused, with
								// time left; at zero it sounds, turns the live grid cell into type
								// 31, and sets an explosion and a hole.
								if(pgrid[i].data > 0)if(gameState == GAMESTATE_ENDSHUFFLE && gamePaused == 0){
									
									//countdown!
									if(gamePaused == 0 && currentTime > 0)pgrid[i].data--;
									
									//explode?
									if(pgrid[i].data == 0){
										if(!settings.soundsDisabled)limePlaySound(ref sfxs[SFX_DYNAMITE], 1.0f, 1.0f, 0);
										
										changeBlockType(x, y, ref grid, 31);
										
										//explode
										setExplosion((int)getXForBlock(x), (int)getYForBlock(y));
										float xxx = startX+(x*90-45);
										float yyy = startY+(y*90-45);
										insertHole(xxx-25, yyy, x, y);
										
									}
								}//gamestate 3
							}//level
						}//30=dynamite
						
						// Helmets are drawn after the block so they overlay it, in the plain pass
						// only.
						if(drawBlocks2 == false)drawHelmets(pgrid[i].type, xPos, yPos, scale, ay, xx, ref col); //draw after block
						
						
						// Cage overlay from row 6 of blocks2Texture.
						if(caged != 0)limeDrawSprite(ref blocks2Texture, xPos, yPos, 90*ay*xx, 90*ay*xx, 0.125f, 6f/TILESPERBLOCKS2, 0.125f, 1.0f/TILESPERBLOCKS2, ref col);
					}
					
					//draw mine indicator
					drawMineIndicators(x, y, xPos, yPos, ay, xx, ref fCol);
					
					if(moving == false)if(original == 0)
					{
						// A resting block in the last column or row is drawn again one grid-width
						// back at base scale, so a block sliding past the edge shows on both
						// sides.
						if(xPos > startX + ((currentWidth-1)*90-45)*scale){
							xPos -= (int)(((currentWidth+1)*90-90)*scale);
							if(isx == 0){
								limeDrawSprite(ref pTex, xPos, yPos, 90*scale, 90*scale, u, v, width, height, ref col);
								drawHelmets(pgrid[i].type, xPos, yPos, scale, ay, xx, ref col);
								if(caged != 0)limeDrawSprite(ref blocks2Texture, xPos, yPos, 90*scale, 90*scale, 0.125f, 6f/TILESPERBLOCKS2, 0.125f, 1.0f/TILESPERBLOCKS2, ref col);
							}
						}
						if(yPos > startY + ((currentHeight-1)*90-45)*scale){
							yPos -= (int)(((currentHeight+1)*90-90)*scale);
							if(isx == 0){
								limeDrawSprite(ref pTex, xPos, yPos, 90*scale, 90*scale, u, v, width, height, ref col);
								drawHelmets(pgrid[i].type, xPos, yPos, scale, ay, xx, ref col);
								if(caged != 0)limeDrawSprite(ref blocks2Texture, xPos, yPos, 90*scale, 90*scale, 0.125f, 6f/TILESPERBLOCKS2, 0.125f, 1.0f/TILESPERBLOCKS2, ref col);
							}
						}
					}
					
					
				}//for loops
				
				//draw suggestions first
				if(isInAutoHelpMode())if(drawSuggestions == 2)
				{
					limeEnableAlphaBlending_Basic();
					//missing matrixes
					for(j = 0; j < matchMarkersNum; j++)
					{
						if(theOneMatch <= -1)continue;
						if(j != theOneMatch)continue;
						
						xPos = matchMarkers[j].arrowX; yPos = matchMarkers[j].arrowY;
						direction = matchMarkers[j].horizontal;
						if(direction != 0)
						{
							//horizontal
							for(i = -1; i < 2; i++)
							{
								
								if(matchMarkers[j].x+i < 0 || matchMarkers[j].x+i >= currentWidth)continue;
								
								if(matchMarkers[j].missingX != (matchMarkers[j].x+i))
								{
									x = (int)(startX+((matchMarkers[j].x+i)*90-45)*scale);
									y = (int)(startY+(matchMarkers[j].y*90-45)*scale);
									limeDrawSprite(ref blocks2Texture, x, y, 90, 90, 0.625f, 4f/TILESPERBLOCKS2, 0.125f, 1.0f/TILESPERBLOCKS2, ref fCol);
								}
							}
						}
						else
						{
							//vertical
							
							for(i = -1; i < 2; i++)
							{
								if(matchMarkers[j].y+i < 0 || matchMarkers[j].y+i >= currentHeight)continue;
								if(matchMarkers[j].missingY != (matchMarkers[j].y+i))
								{
									
									x = (int)(startX+(matchMarkers[j].x*90-45)*scale);
									y = (int)(startY+((matchMarkers[j].y+i)*90-45)*scale);
									limeDrawSprite(ref blocks2Texture, x, y, 90, 90, 0.625f, 4f/TILESPERBLOCKS2, 0.125f, 1.0f/TILESPERBLOCKS2, ref fCol);
								}
								
							}
						}
					}
					
					for(j = 0; j < matchMarkersNum; j++)
					{
						if(theOneMatch <= -1)continue;
						if(j != theOneMatch)continue;
						
						//arrows
						xPos = matchMarkers[j].arrowX; yPos = matchMarkers[j].arrowY;
						direction = matchMarkers[j].horizontal;
						
						// The arrow takes the same shift and wrap as its cell; arrowType 1–4 picks
						// texture columns 0.5, 0.125, 0.25 and 0.375, and other values draw
						// nothing.
						dx = (short)(rows[yPos]/4.0f);
						dy = (short)(cols[xPos]/4.0f);
						
						x = (int)(dx+startX+(xPos*90-45)*scale);
						y = (int)(dy+startY+(yPos*90-45)*scale);
						
						if(original == 0)
						{//change scaling and displacement
							if(x > startX + (currentWidth*90-45)*scale)x -= (int)(((currentWidth+1)*90-90)*scale);
							else if(x < startX + (-45)*scale)x += (int)(((currentWidth+1)*90-90)*scale);
							
							if(y > startY + (currentHeight*90-45)*scale)y -= (int)(((currentHeight+1)*90-90)*scale);
							else if(y < startY + (-45)*scale)y += (int)(((currentHeight+1)*90-90)*scale);
						}
						
						switch(matchMarkers[j].arrowType){
							case 1:
								limeDrawSprite(ref blocks2Texture, x, y, 90, 90, 0.5f, 4f/TILESPERBLOCKS2, 0.125f, 1.0f/TILESPERBLOCKS2, ref fCol);
								break;
							case 2:
								limeDrawSprite(ref blocks2Texture, x, y, 90, 90, 0.125f, 4f/TILESPERBLOCKS2, 0.125f, 1.0f/TILESPERBLOCKS2, ref fCol);
								break;
							case 3:
								limeDrawSprite(ref blocks2Texture, x, y, 90, 90, 0.25f, 4f/TILESPERBLOCKS2, 0.125f, 1.0f/TILESPERBLOCKS2, ref fCol);
								break;
							case 4:
								limeDrawSprite(ref blocks2Texture, x, y, 90, 90, 0.3750f, 4f/TILESPERBLOCKS2, 0.125f, 1.0f/TILESPERBLOCKS2, ref fCol);
								break;
								
						}
					}
				}
				
				u = 0.51f;
				v = 0.01f;
				width = 0.48f;
				height = 0.48f;
				
				
				
				// Zoomed passes stop here; the falling buffer, grid bounds and fence come only
				// from the base pass.
				if(zoomedOnly != 0)return;
				
				//fenceblocks drawn at last, does not interfere with game's logic
				if(original == 0)//no need to do this in final version
					for(i = 0; i < currentWidth; i++){
					// One falling slot per column, drawn from one cell above row 0 and lowered by
					// offsetY.
					if(fallingBuffer[i].type == -1)continue;
					if(fallingBuffer[i].offsetY > 0)
					{
						
						pTex = blocks1Texture;
						if(fallingBuffer[i].type >= 8)pTex = blocks2Texture;
						x = fallingBuffer[i].type%8;
						
						u = 0;
						v = 1.0f*x/8;
						
						width = 0.125f;
						height = 0.125f;
						
						if(fallingBuffer[i].type == 12)
						{
							u = PIXELW;
							v = 0.12695312f;
							width = 0.123046875f;
							height = 0.123046875f;
						}
						getTextureCoords(fallingBuffer[i].type, out u, out v, out width, out height, out pTex, 0);
						limeDrawSprite(ref pTex, startX - 45*scale + i*90*scale, startY-135*scale+fallingBuffer[i].offsetY, 90*scale, 90*scale, u, v, width, height, ref col);
					}
				}
				
				//enable alpha blending to draw shadows
				limeEnableAlphaBlending_Basic();
				
				
				if(original == 0){
					// Screen rectangle of the live grid: with 6 columns at scale 1 it spans
					// startX-45 to startX+495.
					gridCoords.sx = (short)(startX - 45*scale);
					gridCoords.sy = (short)(startY - 45*scale);
					gridCoords.ex = (short)(startX - (45-currentWidth*90)*scale);
					gridCoords.ey = (short)(startY + (currentHeight*90-45)*scale);
				}
				dbgcnt++;
				
				
				
				//fade stuff
				
				if(currentFade < 1.0f){
					col =  fCol;col.z = col.y = col.x = 1.0f;
					col.w = 1.0f;
					//draw worlds' fence even though, fence would go berserk
					if(original == 0)
						drawFence(startX, startY, animalOffset, scale);
					return;
				}
				//fade stuff
				
				if(original != 0)return;
				
				col = fCol;col.z = col.y = col.x = 1.0f;col.w = 1.0f;
				
				
				
				
				x = 0;
				//permenant fence
				if(gameMode == 0)
				{
					animalOffset = currentLevel/20;
					// Here a value of 3 also resets, so levels 60 and up use set 0.
					if((animalOffset >= 3)){
						animalOffset=0;
					}
				}else{
					animalOffset = worlds[currentWorld].background;
				}
				
				//draw backgrounds
				if(isSpaceLevel()){
					x =	8;
				}
				
				u = (startX - (45-currentWidth*90)*scale)/limeScreenWidth*320.0f/512.0f;
				v = (startY-45.0f*scale)/limeScreenHeight*480.0f/512.0f;
				
				width = 90.0f*scale/limeScreenWidth*320.0f/512.0f;
				height = currentHeight*90.0f*scale/limeScreenHeight*480.0f/512.0f;
				
				
				
				u = (0.5f+(1.5f*1.0f/8.0f));
				v = 0.0f;
				width = 0.28125f;
				height=1;
				
				i = 90 * currentWidth;
				
				// Mode 0 adds left, right and bottom fences before the common fence.
				if(gameMode == 0)
				{
					drawLeftFence();
					drawRightFence();
					drawBottomFence();
				}
				
				
				
				drawFence (startX, startY, animalOffset, scale);
				
			}
			
			
			
			
		}
		
		private void drawFence(float x, float y, int levbackground, float scale){
			
			//world changed, another fence draw
			
			string q;
			
			float u,v,px,py, u1, v1;
			float width = 128;
			float height = 128;
			
			int i, j;
			int a = 0;
			
			// Tile count across the grid: 6 columns at scale 1 give (int)(1+572/64) = 9.
			i = (int)(1+((90*scale*(float)(currentWidth))+32)/64);
			
		}
		
		private void drawMeter(){
			// The meter eases 0.1 per call toward its target without overshooting; the target set
			// below takes effect on the next call.
			if(meterCurrent < meterTarget){
				meterCurrent += 0.1f;
				if(meterCurrent > meterTarget)meterCurrent = meterTarget;
			}
			if(meterCurrent > meterTarget){
				meterCurrent -= 0.1f;
				if(meterCurrent < meterTarget)meterCurrent = meterTarget;
			}
			
			
			// The meter shows while unpaused and hides during pause and end-of-level states.
			if(gamePaused == 0)
				meterTarget = 1.0f;
			else
				meterTarget = 0.0f;
			
			//hide on gameover
			if(gameState == GAMESTATE_GRIDS_SLIDEOUT || gameState == GAMESTATE_LEVELWON || gameState == GAMESTATE_LEVELLOSE || gameState == GAMESTATE_PRESENTSCORE)meterTarget = 0.0f;
			
			meterColor.z = meterColor.y = meterColor.x = 1.0f;
			meterColor.w = meterCurrent;
			
			
			
			meterColor.w *= currentFade;
			
			// Bonus modes and the score screen draw no bar, though the fade still steps.
			if(isPick3Bonus() || isMinesweeperBonus())return;
			
			if(gameState == GAMESTATE_PRESENTSCORE)return;
			
			
			
			//fade properly
			if(gameMode == 1)
			{
				float s = (float)System.Math.Sin(progressBarGlow * PI) * fadeCol.x;
				float d1 = (1-s) * fadeCol.x;
				
				
				
				LEVEL_DEF[] worldLevels = worlds[currentWorld].levelDefs;
				float pct;
				if(isUFOLevel())
				{
					// UFO levels measure rescued aliens; others measure score against the
					// remaining target. A target of 1000 with 400 banked and a score of 300 gives
					// 0.5.
					pct = (float)aliensRescued / worldLevels[currentStage].scoreTarget;
				}
				else
				{
					pct = (float)currentScore / (worldLevels[currentStage].scoreTarget-totalScore);
				}
				
				if(pct < 0) pct = 0;
				if(pct > 1) pct = 1;
				
				currentPercentage = pct;
				
				// Once past half, help page 29 appears if hint 2 is unset.
				if(pct > 0.5)
					if(savegame.hintsDisplayed[2] == 0){
					showPage(29);
				}
				
				progressColor.w = 1.0f;
				progressColor.x = 1.0f;
				progressColor.z = progressColor.y = 1.0f - (float)System.Math.Sin(progressBarGlow*PI) * fadeCol.w;
				
				{
					
					
					
					
					// The left half of the texture is the empty bar; the right half fills from the
					// bottom, so at 0.25 it starts at y 400 and is 128 tall.
					limeDrawSprite(ref progressBarTexture,595, 16, 64, 512, 0, 0, 0.5f, 1, ref meterColor);
					limeDrawSprite(ref progressBarTexture,595,528.0f-pct*512.0f, 64, pct*512.0f, 0.5f,
						       0,0.5f,pct*1,
						       ref meterColor);
					
					// Two-pixel cap taken from the bottom texture rows, drawn at the bar's base.
					limeDrawSprite(ref progressBarTexture,595, 526, 64, 2, 0.5f,
						       (510.0f/512),0.5f,2.0f/512,
						       ref meterColor);
					
				}
				
			}//normal game
		}
	}
}
