/*
 * Finds and clears matches on the block grid, which is a flat array indexed as
 * row*MAX_LEVEL_X+column, and turns cleared blocks into rewards. checkIfRemoveAny2 first clears
 * blocksToRemove. It then calls checkRow and checkCol on every cell; these mark runs of three or
 * more and also handle cages next to keys, dino stones next to axes, and eggs. explodeSameBlocks
 * then reads those marks, flags the cells for removal, hands out treasures, time and combo credit,
 * and queues a score notification. renderAndUpdateScoreNotifications animates that notification
 * and adds its score only when the animation ends. fillFallingBuffer refills empty falling-buffer
 * slots with random animals and specials, within the current stage's limits.
 */
using System;
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;

namespace Sample
{
    public partial class Game
    {
    	/// <summary>
    	/// Fills the falling buffer.
		/// </summary>
    	private void fillFallingBuffer()
    	{
    		// When non-zero, m is forced to 999 below, so every refilled slot takes the egg
    		// branch, and that branch then ignores both its 20% roll and the stage's egg limit.
    		int  populate_alien = 0;
    		int  k, m, t;
    		int chameleonCount = 0;
    		// On every path through this method this holds 1, so the sunErected test in the type 8
    		// branch always passes and only chameleonCount decides.
    		int sunErected = 1;

    		// if regen event with eggs in play is on, populate alien will alway return 1
    		if (isEggstatic()) populate_alien = 1;
    			
    		// t is the number of basic animal types to draw from, and it grows with
    		// totalBlocksCleared: 150 cleared gives t 6 (types 0-5), and 500 or more gives 9.
    		if (totalBlocksCleared < 100) {
    			t = 5;
    		} else 		if (totalBlocksCleared < 200) {
    			t = 6;
    		} else 		if (totalBlocksCleared < 300) {
    			t = 7;
    		} else 		if (totalBlocksCleared < 500) {
    			t = 8;
    		} else {
    			t = 9;
    			sunErected = 1;
    		}
    		
    		LEVEL_DEF[] levels = worlds[currentWorld].levelDefs;
    		// A stage whose maxAnimals is below 9 overrides the progress-based count, so with
    		// maxAnimals 4 only types 0-3 appear, even after 500 clears.
    		if (levels[currentStage].maxAnimals < 9) {			
    			t = levels[currentStage].maxAnimals;
    		}

    		// This count is taken once, before the loop, and then updated by hand whenever a slot
    		// gains or loses type 8, so one fill adds at most one type 8 while none is present.
    		chameleonCount = countChameleons();
    		
    		// Only slots marked empty with type -1 are regenerated; slots still holding a pending
    		// block keep it.
    		for(k=0;k < currentWidth; k++) if (fallingBuffer[k].type == -1) {
    			fallingBuffer[k].clear();
    			// With t at 9 the base type is drawn from 0-7 only, so type 8 can only come from
    			// the branch below.
    			if (t < 9)			
    				fallingBuffer[k].type = (short)(random.Next()%t);
    			else 
    				fallingBuffer[k].type = (short)(random.Next()%8);
    			
    			fallingBuffer[k].offsetY = 0.0f;
    			fallingBuffer[k].targetY = 0.0f;
    			// m in 0-999 picks the special: below 300 a possible type 8, 300-499 a rock,
    			// 500-699 a cage, 700-849 a key, 850-999 an egg. Each branch then applies its own
    			// second roll and per-stage limit.
    			m = random.Next()%1000;
    			if (populate_alien != 0) m = 999;
    			// If activeItems[3] is non-zero and no type 8 is present, this branch is taken
    			// whatever m is, and alienRandomizer 101 makes the roll certain, so a type 8 is
    			// guaranteed.
    			if (m < 300  || (activeItems[3] != 0.0f && chameleonCount == 0)) {
    				if (t >= 9 || activeItems[3] != 0.0f || sunErected != 0) {
	    				if (chameleonCount == 0) {
		    				int alienRandomizer = 5;
		    				if (activeItems[3] != 0.0f) 
		    					alienRandomizer = 101;
		    				// Without the item the chance is 5 in 100, so about 300/1000 * 5/100 =
		    				// 1.5% of refilled slots become type 8.
		    				if ((random.Next()%100) < alienRandomizer) {
		    					fallingBuffer[k].type = 8;
		    					chameleonCount++;
		    				}
	    				}
    				}
    			} else if (m < 500) { // ROCK
    				// This is roughly a 1-in-10 roll (results 901-999), and it is still bounded by
    				// the stage's maxRocks, counted as blocks of type 10.
    				if (random.Next()%1000 > 900) 
    				if (countBlocksOfType(10) < levels[currentStage].maxRocks) {
    					if (fallingBuffer[k].type == 8) {
    						chameleonCount--;
    					}
    					fallingBuffer[k].type = 10;
    				}
    			} else if (m < 700) { // CAGE
    				// A cage keeps the animal type and only sets caged. countCaged also counts the
    				// falling buffer, so pending cages count against maxCages.
    				if ((random.Next()%100) < 20) 
    				if (countCaged() < levels[currentStage].maxCages) {
    					fallingBuffer[k].caged = 1;
    				}
    			} else if (m < 850) { // KEY
    				// After a 20% roll and the maxKeys check, the slot's animal is replaced by
    				// type 11.
    				if ((random.Next()%100) < 20) 
    				if (countBlocksOfType(11) < levels[currentStage].maxKeys) {
    					fallingBuffer[k].type = 11;
    				}
    			} else if (m < 1000) { // EGG
    				// The egg stores a random animal type below maxAnimals in data, and the
    				// matching helpers compare that data with the neighbouring animals. frame and
    				// updateEvery start its animation.
    				if ((random.Next()%100) < 20 || populate_alien != 0) 
    				if (countBlocksOfType(12) < levels[currentStage].maxEggs || populate_alien != 0) {
    					fallingBuffer[k].type = 12;	
    					fallingBuffer[k].frame = 0;
    					fallingBuffer[k].updateEvery = 4;
    					fallingBuffer[k].data = (short)(random.Next()%worlds[currentWorld].levelDefs[currentStage].maxAnimals);
    				}
    			}
    		}
        }
        
		/// <summary>
		/// Gets the treasure.
		/// </summary>
		/// <returns>The treasure.</returns>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
    	private int getTreasure(int x, int y)
    	{
    		// Returns a treasure index and credits it in both savegame.treasures and
    		// gainedTreasures. n picks the outcome: 0-7 the rare branch, 8-17 index 0, 18-37 index
    		// 2 plus flying coins, 38-57 index 4, 58-77 index 3, and 78-99 index 1.
    		int  t = 0;
    		int  n = random.Next()%100;
    		// This stays false, so every "|| populationControl" term below leaves its condition
    		// unchanged.
    		bool populationControl=false;
    		
    		if (n < 8 || populationControl) {//this range
    			// The rare range gives index 7 or 5 only once savegame.treasures[0] has reached 4;
    			// before that it falls back to index 3, the same as the 58-77 range.
    			if (savegame.treasures[0] >= 4 || populationControl) {//previous one
    				// This reward also adds 600 to currentTime.
    				currentTime+= 600;
    				t = 7;	
    				// && binds tighter than ||, so the swap to index 5 needs index 7 collected
    				// exactly 10 times and index 5 never. It opens shop page PAGE_ELEPHANT_FOUND2,
    				// pauses the game and resets touch input.
    				if (savegame.treasures[7] == 10 && savegame.treasures[5]==0 || populationControl) {
    					shopThisPage = PAGE_ELEPHANT_FOUND2;
    					shopNextPage = 0;
    					showShop(0);
    					gamePaused = 1;
    					resetTouch();
    					t = 5;
    				}
    				// When index 7 has never been collected, PAGE_MONKEY_FOUND is shown. Both
    				// checks read the counts before the increments below, so each page can appear
    				// only at its exact count.
    				if (savegame.treasures[7]==0 && !populationControl) {
    					shopThisPage = PAGE_MONKEY_FOUND;
    					shopNextPage = 0;
    					showShop(0);
    					gamePaused = 1;
    					resetTouch();
    				}
    				// t is either 7 or 5 at this point, so exactly one of these two increments
    				// runs.
    				if (t == 7) {
    					gainedTreasures[TREASURE_MONKEY]++;
    					savegame.treasures[7]++;
    				}
    				if (t == 5) {
    					gainedTreasures[TREASURE_ELEPHANT]++;
    					savegame.treasures[5]++;
    				}
    				
    			} else {
    				t = 3;
    				savegame.treasures[3]+=1;
    				gainedTreasures[3]+=1;
    			}
    		} else if (n < 18) {
    			t = 0;
    			savegame.treasures[0]++;
    			gainedTreasures[0]++;
    		} else if (n < 38) {
    			t = 2;
    			savegame.treasures[2]++;
    			gainedTreasures[2]++;
    			// The currency outcome also launches 100 coins from (x,y) towards MONEYEX,
    			// MONEYEY.
    			insertFlyingCurrency(TREASURE_CURRENCY,0,x,y, MONEYEX, MONEYEY, 100);
    		} else if (n < 58) {
    			t = 4;
    			savegame.treasures[4]++;
    			gainedTreasures[4]++;
    		} else if (n < 78) {
    			t = 3;
    			savegame.treasures[3]+=1;
    			gainedTreasures[3]+=1;
    		} else {
    			t = 1;
    			savegame.treasures[1]++;
    			gainedTreasures[1]++;
    		}
    		return t;
    	}

   		/// <summary>
   		/// Consumes the marks left by checkRow and checkCol, so it must run after checkIfRemoveAny
   		/// has filled blocksToRemove for the current grid.
   		/// </summary>
   		private void explodeSameBlocks()
   		{
   			int  i, j, k, l;
   			int  sx = 0, sy = 0;
    		            
    		// alreadyPlayed covers types 0-45, so each type's sound plays at most once per call,
    		// even when many blocks of that type clear together.
    		for (i=0;i<46;i++) alreadyPlayed[i]=0;

    			int comboAddX = 0; 
    			int comboAddY = 0;
    			int comboAddI = 0; 
    			int comboAddJ = 0;

    			int  changedNum = 0;
				int  ty = 0;
	            	
    			// Pixel origin of cell (0,0). Cell (j,i) sits at sx+j*90, sy+i*90, the same
    			// formula getXForBlock and getYForBlock use.
    			sx = getStartX( 1.0f ) + 22;
    			sy = getStartY( 1.0f ) - 7;

    			for(i=0;i<currentHeight;i++) for(j=0;j<currentWidth;j++) if (blocksToRemove[i*MAX_LEVEL_X + j] == 1) {
    				evaluationHighestX = evaluationHighestY=evaluationHighestEX=evaluationHighestEY=-1;
    				resetEval();
    				// Marked cells already of type 31 or 32 are left untouched and are not
    				// counted.
    				if (grid[i*MAX_LEVEL_X + j].type == 31 || grid[i*MAX_LEVEL_X + j].type == 32) continue;
    				
    				// A marked type 30 is not removed. changeBlockType turns it into 31 with frame
    				// 1 and updateEvery 10, and an explosion is set at its left and upper
    				// neighbours when those are already 31.
    				if (grid[i*MAX_LEVEL_X + j].type == 30) {
    					changeBlockType(j, i, ref grid, 31);
    					if (isBlockSameAs(j-1,i,31, ref grid) != 0) setExplosion((int)getXForBlock(j-1), (int)getYForBlock(i));
    					if (isBlockSameAs(j,i-1,31, ref grid) != 0) setExplosion((int)getXForBlock(j), (int)getYForBlock(i-1));
    					
    					
    				} else if (grid[i*MAX_LEVEL_X + j].remove != 1) {
    					if (grid[i*MAX_LEVEL_X + j].type == 42) aliensRescued++;
    					k = grid[i*MAX_LEVEL_X + j].type;
    					if ((k >= 0) && (k <=  45 )) {
    						if (alreadyPlayed[k] == 0) {
    							alreadyPlayed[k] = 1;
    							playShriek(k, 1);
    						}
    					}
    					// Bit k of typesSaved is set only for types below 32, so the shift stays
    					// inside the int; rocks are excluded.
    					if (k != BLOCK_ROCK && k < 32) {
    						savegame.typesSaved |= (1 << k);
    					}
    					// Types 8 and 44 yield a treasure at their pixel position. Every other
    					// type adds to ty, which is the coin count for this clear.
    					if (k == 8 || k == 44) {
    						l = 0;
    						l = getTreasure(sx+j*90, sy+i*90);
    						insertTreasure(l, sx+j*90, sy+i*90);
    					} else {
    						ty ++;
    						comboAddX = sx; comboAddY = sy; comboAddI = i; comboAddJ = j;
    					}
    					
    					// Setting targetProgress 5 with progress 0 starts the removal animation.
    					// remove 1 makes the else-if above skip this cell on later calls, so
    					// changedNum counts only newly flagged cells.
    					grid[i*MAX_LEVEL_X + j].targetProgress = 5;
    					grid[i*MAX_LEVEL_X + j].progress = 0;
    					grid[i*MAX_LEVEL_X + j].remove = 1;
    					changedNum++;
    				}
    			}
    			
    			// Example: 3 ordinary blocks with comboBlocks at 0 give comboBlocks 3, comboNum 1
    			// and currentTime +(1+3/6)*30 = 30, using integer division. Space levels add
    			// another 30.
    			if (changedNum > 0) {
	    			comboBlocks += changedNum;
	    			comboNum ++;
	    			totalBlocksCleared += changedNum;
	    			// Each clear that flags at least one cell resets comboTimer to 120.
	    			comboTimer = 120;
	    			currentTime+=(1 + comboBlocks/6)*30;
	    			// space level - increase timer
	    			if (isSpaceLevel()) {
	    				currentTime += 30;
	    			}

	    			// calculateCentre replaces sx, sy with the pixel centre of the marked cells'
	    			// bounding box. It returns 0 when nothing is marked, and then none of the
	    			// rewards below are given.
	    			if (calculateCentre(ref sx, ref sy) == 1) {
						if (ty != 0) {
							// Coins fly from the centre, ty*comboNum of them: 3 ordinary blocks on
							// the second combo step give 6.
							insertFlyingCurrency(TREASURE_CURRENCY, 0, sx,sy, MONEYEX, MONEYEY, ty*comboNum);
						}
	    				
		    			str = "X";
		    			limeDrawFONT(ref MyFont, ref str, sx, sy, 1, 1.0f, ref col );
		    				
		    			// Clamps the notification's start point so it is neither below scorePanelY
		    			// nor left of x 44.
		    			if (sy>scorePanelY)
		    				sy = scorePanelY;
		    			if (sx<44)
		    				sx = 44;
    					// Score is 50 per newly flagged cell times comboNum, plus 1000 times
    					// checkIfRemovingChameleon(): 4 cells at comboNum 2 give 400. The combo
    					// passed is comboNum-1, so the first step shows no combo text.
    					insertScoreNotification(sx,sy,changedNum*50*comboNum + checkIfRemovingChameleon()*1000, ty*comboNum, comboNum-1);
   						
						// animalsSaved only grows when calculateCentre succeeds.
						savegame.animalsSaved+=changedNum;
	    			}
    			} 
    	}

		/// <summary>
		/// Finds the chameleon.
		/// </summary>
		/// <returns>The chameleon.</returns>
		/// <param name="pgrid">Pgrid.</param>
    	private int findChameleon(ref BLOCK[] pgrid)
    	{
    		int i, j;
            
    		// Row-major scan that returns the flat index of the first type 8 block, or -1 when
    		// there is none.
    		for(i=0;i<currentHeight;i++) for(j=0;j<currentWidth;j++) {
    			if (pgrid[i*MAX_LEVEL_X + j].type == 8) {
    				return i*MAX_LEVEL_X + j;
    			}
    		}
            return -1;
    	}

    	private void explodeGrid()
    	{
    		int i, j;
    		
    		// Flags every cell not yet removing with targetProgress 3, the same values
    		// makeBlockFall sets; blocksToRemove is left as it is.
    		resetEval();

    		for(i=0;i<currentHeight;i++) for(j=0;j<currentWidth;j++) {
    			if (grid[i*MAX_LEVEL_X + j].remove != 1) {
    				grid[i*MAX_LEVEL_X + j].targetProgress = 3;
    				grid[i*MAX_LEVEL_X + j].progress = 0;
    				grid[i*MAX_LEVEL_X + j].remove = 1;
    			}
    		}
    	}

    	private int howManyBlocksInRow(int row, ref BLOCK[] pgrid, int type)
    	{
    		int  i;
    		int  out_ = 0;
            
    		// Counts cells of the given type across the currentWidth columns of one row; row
    		// itself is not range-checked.
    		for(i=0;i<currentWidth;i++) {
    			if ((pgrid[row*MAX_LEVEL_X + i].type == type)) out_++;
    		}
    		return out_;
    	}

    	private int howManyBlocksInColumn(int col, ref BLOCK[] pgrid, int type)
    	{
    		int  i;
    		int  out_ = 0;
            
    		// Counts cells of the given type down the currentHeight rows of one column; col is not
    		// range-checked.
    		for(i=0;i<currentHeight;i++) {
    			if ((pgrid[i*MAX_LEVEL_X + col].type == type)) out_++;
    		}
    		return out_;
    	}

    	private int isKeyAt(int x, int y, ref BLOCK[] pgrid)
    	{
    		int  s = 1;
    		
    		// Coordinates outside currentWidth by currentHeight return 0 before any indexing, so
    		// callers can probe the neighbours of edge cells. Otherwise the result is 1 only for
    		// type 11, the key type fillFallingBuffer places.
    		if (x < 0 || y < 0) s = 0;
    		if (x >= currentWidth || y >= currentHeight) s = 0;
    		if (s != 0) 
    		if (pgrid[x + (y*MAX_LEVEL_X)].type == 11) {
	   			return 1;
	   		}
	   		return 0;
    	}

		/// <summary>
		/// Checks if there is an axe at the block.
		///  </summary>
		/// <returns>1 if there is an axe at the block, 0 otherwise.</returns>
		/// <param name="pgrid">Pgrid.</param>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
    	private int isAxeAt(int x, int y, ref BLOCK[] pgrid)
    	{
    		
    		// Same bounds rule as isKeyAt, but the cell must be type 40.
    		int  s = 1;
    		
    		if (x < 0 || y < 0) {
    			s = 0;
    		}
    		if (x >= currentWidth || y >= currentHeight) {
    			s = 0;
    		}
			if (s != 0) {
	    		if (pgrid[x + (y*MAX_LEVEL_X)].type == 40) {
		   			return 1;	
				}
    		}
	   			return 0;
    		
    	}

		/// <summary>
		/// Makes the block fall.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="pgrid">Pgrid.</param>
    	private void makeBlockFall(int x, int y, ref BLOCK[] pgrid)
    	{
    		// The guard lets repeated calls do no harm: a cell already flagged keeps its current
    		// animation progress.
    		if (pgrid[(y*MAX_LEVEL_X) + x].remove != 1) 
			{
    			pgrid[(y*MAX_LEVEL_X) + x].targetProgress = 3;
    			pgrid[(y*MAX_LEVEL_X) + x].progress = 0;
    			pgrid[(y*MAX_LEVEL_X) + x].remove = 1;
    		}
    	}

		/// <summary>
		/// Marks the block for remove.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
    	private void markBlockForRemove(int x, int y)
    	{
    		// No bounds check here; the callers pass coordinates that isKeyAt, isAxeAt or
    		// isBlockSameAsOrChameleonAt have already range-checked.
    		blocksToRemove[(y*MAX_LEVEL_X) + x] = 1;
    	}

    	private float getXForBlock(int j)
    	{
    		
    		// Same origin as in explodeSameBlocks, at 90 pixels per cell: column 2 maps to
    		// startX+22+180.
    		float sx = getStartX(1.0f) + 22;
    		return sx + (j*90)+(0.0f);
   		}

    	private float getYForBlock(int i)
    	{
    		float sy = getStartY(1.0f) - 7;
    		return sy + (i*90)+(0.0f);
    	}

    	/// <summary>
    	/// Every key next to the cage, up, down, left or right, is marked, so one cage can use up
    	/// to four keys at once. Returns 1 if at least one key was found.
    	/// </summary>
    	private int checkCageVsKey(int  x, int y, ref BLOCK[] pgrid)
    	{
    		int  r = 0;
    		int  removeBloco = 0;
    		
    		if (isKeyAt(x,y-1, ref pgrid) != 0) {
    			markBlockForRemove(x, y-1);
    			removeBloco = 1;
    		}
    		if (isKeyAt(x,y+1, ref pgrid) != 0) {
    			markBlockForRemove(x, y+1);
    			removeBloco=1;
    		}
    		if (isKeyAt(x-1,y, ref pgrid) != 0) {
    			markBlockForRemove(x-1, y);
    			removeBloco=1;
    		}
    		if (isKeyAt(x+1,y, ref pgrid) != 0) {
    			markBlockForRemove(x+1, y);
    			removeBloco=1;
    		}
    		
    		if (removeBloco != 0)
    		{
    			pgrid[x + (y*MAX_LEVEL_X)].caged = 0;
    			// pgrid can be a different array from grid, so the cage is cleared in both to keep
    			// the main grid in step.
    			grid[x + (y*MAX_LEVEL_X)].caged = 0;
    		    breakCage(getXForBlock(x),getYForBlock(y), 3);
    			
   		    	// The freed cage drops as a falling object 480 pixels below the cell, then 100
   		    	// money and a rolled treasure are given at the same spot.
   		    	insertFallingObject(getXForBlock(x), getYForBlock(y),getXForBlock(x), getYForBlock(y) + 480, 1, 0, 0.0f);
    			addMoneyAt(x,y,100);
    			r = getTreasure((int)getXForBlock(x), (int)getYForBlock(y));
                insertTreasure(r, (int)getXForBlock(x), (int)getYForBlock(y));
                if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_TREASURE], 1.0f, 1.0f, 0);
    		}
    		return removeBloco;
    	}
        
        /// <summary>
        /// Works like checkCageVsKey, but with axes of type 40 around a dino stone, and it returns
        /// 1 when at least one axe was marked.
        /// </summary>
        private int checkDinoVsAxe(int x, int y, ref BLOCK[] pgrid)
        {
            int r = 0;
            int removeBlock = 0;

            // Helper variables to determine which dino part was collected to get its coordinates
            int dinoPartID = 0;
            int partX;
            int partY;

            if (isAxeAt(x, y - 1, ref pgrid) != 0) {
                markBlockForRemove(x, y - 1);
                removeBlock = 1;
            }
            if (isAxeAt(x, y + 1, ref pgrid) != 0) {
                markBlockForRemove(x, y + 1);
                removeBlock = 1;
            }
            if (isAxeAt(x - 1, y, ref pgrid) != 0) {
                markBlockForRemove(x - 1, y);
                removeBlock = 1;
            }
            if (isAxeAt(x + 1, y, ref pgrid) != 0) {
                markBlockForRemove(x + 1, y);
                removeBlock = 1;
            }

            if (removeBlock != 0)
            {
                // Identify which dino part was collected
                if (dinoPartToGet == 1 )
                    dinoPartID = 0;
                // dinoPartToGet is expected as a single bit value 1, 2, 4, 8 or 16, mapped to
                // index 0-4; any other value leaves index 0.
                if (dinoPartToGet == 2 )
                    dinoPartID = 1;
                if (dinoPartToGet == 4 )
                    dinoPartID = 2;
                if (dinoPartToGet == 8 )
                    dinoPartID = 3;
                if (dinoPartToGet == 16 )
                    dinoPartID = 4;

                // dinoPartsCoords holds x,y pairs scaled by DINOSC/128: a stored 64 with DINOSC
                // 256 lands at DINOX+128. Half of DINOSC is added below to aim at the part's
                // centre.
                partX = (int)(DINOX + (dinoPartsCoords[dinoPartID*2    ] * DINOSC/128.0f));
                partY = (int)(DINOY + (dinoPartsCoords[dinoPartID*2 + 1] * DINOSC/128.0f));
				
                // Break that ice!
                animahjong_breakIce(x, y, 0);
                
                // Insert that flying dino part!
                insertFallingObject(getXForBlock(x), getYForBlock(y), partX + (DINOSC/2.0f), partY + (DINOSC/2.0f), 5, dinoPartToGet, 0.0f);
                
                if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
                addMoneyAt(x, y, 500);

                // Passing combo 1 with 500 coins makes the notification read "COMBO X2", because
                // the BONUS text needs exactly 2000 coins.
                insertScoreNotification((int)getXForBlock(x), (int)getYForBlock(y), 500, 500, 1);
            }
            
            return removeBlock;
        }

    	private int isBlockSameAsOrChameleonAt(int x, int y, int type, ref BLOCK[] pgrid)
    	{
    		// A cell matches when it is in range and either is uncaged with the given type or is
    		// type 8, caged or not. An egg (type 12) also matches when its data equals the type
    		// and it is uncaged.
    		if (x < 0 || y < 0) return 0; else
    		if (x >= currentWidth || y >= currentHeight) return 0; else {
	   			if (pgrid[x + (y*MAX_LEVEL_X)].type == 12) {
	   				if (pgrid[x + (y*MAX_LEVEL_X)].data == type && pgrid[x+(y*MAX_LEVEL_X)].caged==0 || pgrid[x + (y*MAX_LEVEL_X)].type == 8) return 1;
	   			}
	   			if (pgrid[x + (y*MAX_LEVEL_X)].type == type && pgrid[x+(y*MAX_LEVEL_X)].caged==0 || pgrid[x + (y*MAX_LEVEL_X)].type == 8) return 1; else return 0;
	   		}
    	}

    	private int isBlockSameAs(int x, int y, int type, ref BLOCK[] pgrid)
    	{
    		// Like isBlockSameAsOrChameleonAt but without the type 8 wildcard. An egg's data is
    		// compared only while isEggstatic() holds.
    		if (x < 0 || y < 0) return 0; else
    		if (x >= currentWidth || y >= currentHeight) return 0; else {
    			if (isEggstatic())  
	   			if (pgrid[x + (y*MAX_LEVEL_X)].type == 12) {
	   				if (pgrid[x + (y*MAX_LEVEL_X)].data == type && pgrid[x+(y*MAX_LEVEL_X)].caged==0) return 1;
	   			}
	   			if (pgrid[x + (y*MAX_LEVEL_X)].type == type && pgrid[x+(y*MAX_LEVEL_X)].caged==0) return 1; else return 0;
	   		}
    	}

    	private void changeBlockType(int x, int y, ref BLOCK[] pgrid, int newType)
    	{
    		// Out-of-range coordinates are ignored. Types 31 and 32 also restart their animation
    		// at frame 1 with updateEvery 10.
    		if (x < 0 || y < 0) return;
    		if (x >= currentWidth || y >= currentHeight) return;
	   		pgrid[x + (y*MAX_LEVEL_X)].type = (short)newType;
   			
   			if (newType == 31) {
   				pgrid[x + (y*MAX_LEVEL_X)].frame = 1;
   				pgrid[x + (y*MAX_LEVEL_X)].updateEvery = 10;
   			}
   			if (newType == 32) {
   				pgrid[x + (y*MAX_LEVEL_X)].frame = 1;
   				pgrid[x + (y*MAX_LEVEL_X)].updateEvery = 10;
   			}
    	}
    	
    	private void checkDynamiteVsSame(int x, int y, ref BLOCK[] pgrid)
    	{
    		int  removeBloco = 0;
    		int  type = pgrid[x + (y*MAX_LEVEL_X)].type;
    	}

    	private void checkEggVsSame(int x, int y, ref BLOCK[] pgrid)
    	{
    		int  removeBloco = 0;
    		// The egg matches as the animal type in its data. Six three-in-a-line placements
    		// through the egg are tested: centred vertical, two above, two right, centred
    		// horizontal, two below and two left. Every matching pair is marked.
    		int  type = pgrid[x + (y*MAX_LEVEL_X)].data;

    		if (isBlockSameAsOrChameleonAt(x, y-1,type, ref pgrid) != 0 && isBlockSameAsOrChameleonAt(x, y+1,type, ref pgrid) != 0) {
    			markBlockForRemove(x, y-1);
    			markBlockForRemove(x, y+1);
    			removeBloco = 1;
    		}
    		if (isBlockSameAsOrChameleonAt(x, y-1,type, ref pgrid)!= 0 && isBlockSameAsOrChameleonAt(x, y-2,type, ref pgrid) != 0) {
    			markBlockForRemove(x, y-1);
    			markBlockForRemove(x, y-2);
    			removeBloco = 1;
    		}
    		if (isBlockSameAsOrChameleonAt(x+1, y,type, ref pgrid)!= 0 && isBlockSameAsOrChameleonAt(x+2, y,type, ref pgrid)!= 0) {
    			markBlockForRemove(x+1, y);
    			markBlockForRemove(x+2, y);
    			removeBloco = 1;
    		}
    		if (isBlockSameAsOrChameleonAt(x-1, y,type, ref pgrid)!= 0 && isBlockSameAsOrChameleonAt(x+1, y,type, ref pgrid)!= 0) {
    			markBlockForRemove(x-1, y);
    			markBlockForRemove(x+1, y);
    			removeBloco = 1;
    		}
    		if (isBlockSameAsOrChameleonAt(x, y+1,type, ref pgrid)!= 0 && isBlockSameAsOrChameleonAt(x, y+2,type, ref pgrid)!= 0) {
    			markBlockForRemove(x, y+1);
    			markBlockForRemove(x, y+2);
    			removeBloco = 1;
    		}
    		if (isBlockSameAsOrChameleonAt(x-1, y,type, ref pgrid)!= 0 && isBlockSameAsOrChameleonAt(x-2, y,type, ref pgrid)!= 0) {
    			markBlockForRemove(x-1, y);
    			markBlockForRemove(x-2, y);
    			removeBloco = 1;
    		}
    		
    		// The egg itself is not marked for removal. It becomes type 13 with frame 1 and
    		// updateEvery 10 and plays the crack sound.
    		if (removeBloco == 1) {
    			pgrid[x + (y*MAX_LEVEL_X)].type = 13;
    			pgrid[x + (y*MAX_LEVEL_X)].frame = 1;
    			pgrid[x + (y*MAX_LEVEL_X)].updateEvery = 10;
    			if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_EGGCRACK], 1.0f, 1.0f, 0);
    		} 
    	}
    	
    	private void checkRow(int row, int current, ref BLOCK[] pgrid, int checkChameleons, int chameleonPresent, int autohelp)
    	{
    		int  match = 1;
    		int  j;
    		// A run can only start at column current and extend to the right. checkIfRemoveAny2
    		// calls this for every column, so a run of 4 is found at its first cell and again as a
    		// run of 3 from its second, and the marks simply overlap.
    		int  type = pgrid[row*MAX_LEVEL_X + current].type;
    		
    		// The checkChameleons argument is replaced by chameleonPresent, so only the latter
    		// decides whether type 8 acts as a wildcard.
    		checkChameleons = chameleonPresent;
    		
    		// A caged cell never starts a run. With autohelp 0, any adjacent keys open it.
    		if (pgrid[row*MAX_LEVEL_X + current].caged != 0) {
    			if (autohelp == 0) if (checkCageVsKey(current, row, ref pgrid) != 0) pgrid[row*MAX_LEVEL_X + current].caged = 0;
    		} else if (pgrid[row*MAX_LEVEL_X + current].type == BLOCK_DINO_STONE) {
    			// With autohelp 0, a dino stone next to an axe becomes type 9 and is flagged to
    			// fall.
    			if (autohelp == 0) if (checkDinoVsAxe(current, row, ref pgrid) != 0) {
    				changeBlockType(current, row, ref pgrid, 9);
    				makeBlockFall(current, row, ref pgrid);
    			}
    		} else {
    			if (pgrid[row*MAX_LEVEL_X + current].type == 32) return;
    			if (pgrid[row*MAX_LEVEL_X + current].type == 30) {
    				checkDynamiteVsSame(current, row, ref pgrid);
    			} else {
    				// With autohelp 0, an egg goes only through checkEggVsSame and starts no run.
    				// Otherwise it is scanned like any other type.
    				if (autohelp == 0) if (pgrid[row*MAX_LEVEL_X + current].type == 12) {
    					checkEggVsSame(current, row, ref pgrid);
    					return;
    				}
    				// The last column cannot start a horizontal run.
    				if (current >= currentWidth-1) return;
    				// A type 8 start takes the type of its right neighbour, so "8,3,3" counts as
    				// three of type 3. A dynamite, exploding-dynamite or smoke neighbour ends the
    				// check.
    				if (type == 8 && checkChameleons == 1) {
    					type = pgrid[row*MAX_LEVEL_X + current+1].type;
    					if (type == BLOCK_DYNAMITE || type == BLOCK_DYNAMITE_EXPLODING || type == BLOCK_EXPLOSION_SMOKE) return;
    				}
    				// A caged cell ends the run, and type 8 cells extend any run except a
    				// dynamite-type one. Example: row 2,2,8,2,5 scanned from column 0 gives match
    				// 4.
    				for(j=current+1;j<currentWidth;j++) if (pgrid[row*MAX_LEVEL_X + j].caged == 0) {
    					if (pgrid[row*MAX_LEVEL_X + j].type == type) match++; else {
    						if (pgrid[row*MAX_LEVEL_X + j].type == 8 && checkChameleons == 1) {
    							if (type == BLOCK_DYNAMITE || type == BLOCK_DYNAMITE_EXPLODING || type == BLOCK_EXPLOSION_SMOKE) break; else {
    								 match++;
    							}
    						} else {
    							break;
    						}
    					}
    				} else break;
    			
    				// Marks are only ever set to 1 here, never cleared, so the results of the row
    				// and column scans add up in blocksToRemove.
    				if (match >= 3) { /* horizontal */
    					for(j=0;j<match;j++) blocksToRemove[(row*MAX_LEVEL_X + current+j)]=1;
    				}
    			}
    			
    		}
    	}

    	private void checkCol(int col, int current, ref BLOCK[] pgrid, int checkChameleons, int chameleonPresent, int autohelp)
    	{
    		int  match = 1;
    		int  j;
    		int  type = pgrid[current*MAX_LEVEL_X + col].type;
    		
    		checkChameleons = chameleonPresent;
    		
    		// Unlike checkRow, the bottom row returns before the cage, dino and egg handling, so
    		// those cells there are only handled by checkRow.
    		if (current >= currentHeight-1) return;
    		if (pgrid[current*MAX_LEVEL_X + col].caged != 0) {
    			if (autohelp == 0) if (checkCageVsKey(col, current, ref pgrid) != 0) pgrid[current*MAX_LEVEL_X + col].caged = 0;
    		} else if (pgrid[current*MAX_LEVEL_X + col].type == BLOCK_DINO_STONE) {
    			if (autohelp == 0) if (checkDinoVsAxe(col, current, ref pgrid) != 0) {
    				changeBlockType(col, current, ref pgrid, 9);
    				makeBlockFall(col, current, ref pgrid);
    			}
    		} else {
    			if (pgrid[current*MAX_LEVEL_X + col].type == 32) return;
    			if (pgrid[current*MAX_LEVEL_X + col].type == 30) {
    				checkDynamiteVsSame(col, current, ref pgrid);
    			} else {
    				if (autohelp == 0) if (pgrid[current*MAX_LEVEL_X + col].type == 12) {
    					checkEggVsSame(col, current, ref pgrid);
    					return;
    				}
    				// A type 8 start takes the type of the cell below it, with the same
    				// dynamite-type exclusions as in checkRow.
    				if (type == 8 && checkChameleons == 1) {
    					type = pgrid[(current+1)*MAX_LEVEL_X + col].type;
    					if (type == BLOCK_DYNAMITE || type == BLOCK_DYNAMITE_EXPLODING || type == BLOCK_EXPLOSION_SMOKE) return;
    				}
    				for(j=current+1;j<currentHeight;j++) if (pgrid[j*MAX_LEVEL_X + col].caged == 0) {
    					if (pgrid[j*MAX_LEVEL_X + col].type == type) match++; else {
    						if (pgrid[j*MAX_LEVEL_X + col].type == 8 && checkChameleons == 1) {
    							if (type == BLOCK_DYNAMITE || type == BLOCK_DYNAMITE_EXPLODING || type == BLOCK_EXPLOSION_SMOKE) break; else {
    								match++;
    							}
    						} else {
    							break;
    						}
    					}
    				} else break;
    			
    				if (match >= 3) { /* vertical */
    					for(j=0;j<match;j++) blocksToRemove[((current+j)*MAX_LEVEL_X + col)]=1;
    				}
    			}
    			
    		}
    	}

    	private int countBlocksToRemove()
    	{
    		int  r,k;
    		int  out_=0;
    		
    		// Counts the marked cells inside the current currentWidth by currentHeight area.
    		for(r=0;r<currentHeight;r++) for(k=0;k<currentWidth;k++) {
    			if (blocksToRemove[(r*MAX_LEVEL_X) + k] == 1) out_++;
    		}
    		return out_;
    	}

    	private int countEmpty()
    	{
    		int  r,k;
    		int  out_=0;
    		
    		for(r=0;r<currentHeight;r++) for(k=0;k<currentWidth;k++) {
    			// Counts cells of type -1; checkIfRemoveAny2 looks for no matches while this is
    			// non-zero.
    			if (grid[(r*MAX_LEVEL_X) + k].type == -1) out_++;
    		}
    		return out_;
    	}

    	private int countCaged()
    	{
    		int  r,k;
    		int  out_=0;
    		
    		for(r=0;r<currentHeight;r++) for(k=0;k<currentWidth;k++) {
    			// Also counts caged slots in the falling buffer, so fillFallingBuffer's maxCages
    			// limit includes cages still waiting to drop.
    			if (grid[(r*MAX_LEVEL_X) + k].caged != 0) out_++;
    		}
    		for(r=0;r<currentWidth;r++) {
    			if (fallingBuffer[r].caged != 0) {
    				out_++;
    			}
    		}
    		return out_;
    	}

    	private int countExploding()
    	{
    		int  r,k;
    		int  out_=0;
    		
    		for(r=0;r<currentHeight;r++) for(k=0;k<currentWidth;k++) {
    			// Counts non-empty cells whose progress has not yet reached targetProgress,
    			// meaning they are still animating.
    			if (grid[(r*MAX_LEVEL_X) + k].type != -1) if (grid[(r*MAX_LEVEL_X) + k].targetProgress != grid[(r*MAX_LEVEL_X) + k].progress) out_++;
    		}
    		return out_;
    	}

    	private int calculateCentre(ref int x, ref int y)
    	{
    		int  r, k;
    		// left and top start at UNLOCKEDVAL and right and bottom at -1. If any of them keeps
    		// its start value, no cell was marked, 0 is returned and x, y are left unchanged.
    		int  left = UNLOCKEDVAL, right = -1, top = UNLOCKEDVAL, bottom = -1;
    		int  ex, ey, ew, eh;
    		
    		for(r=0;r<currentHeight;r++) for(k=0;k<currentWidth;k++) {
    			if (blocksToRemove[(r*MAX_LEVEL_X) + k] == 1) {
    				if (k < left) left = k;
    				if (k > right) right = k;
    				if (r < top) top = r;
    				if (r > bottom) bottom = r;
    			}
    		}
    		if (top == UNLOCKEDVAL || right == -1 || bottom == -1 || left == UNLOCKEDVAL) return 0;
    		
    		ex = gridCoords.ex - gridCoords.sx;
    		ey = gridCoords.ey - gridCoords.sy;
    		
    		// Cell size in pixels is the span of gridCoords divided by the cell count, using
    		// integer division.
    		ew = ex / currentWidth;
    		eh = ey / currentHeight;
    		
    		// Example: ew 90, left 1, right 3 gives x = sx+90+3*90/2 = sx+225, the middle of
    		// columns 1-3.
    		x = gridCoords.sx + left*ew + (right+1-left)*ew/2;
    		y = gridCoords.sy + top*eh + (bottom+1 - top)*eh/2;
    		
    		return 1;
    	}
    	
    	/**
    	 * Inserts block into scoreNotifications[] array
    	 * \param x x coordinate of the start of the line to be displayed
    	 * \param y y coordinate of the start of the line to be displayed
    	 * \param score Shown amount of points
    	 * \param coins Shown amount of money
    	 * \param combo Shown combo level
    	 */
    	private void insertScoreNotification(int x, int y, int score, int coins, int combo)
    	{
    		int  i;
    		int  id=-1;
    		
    		// There are five slots, and score -1 marks a free one. When all five are busy, the
    		// notification is dropped and its score is never added.
    		for(i=0;i<5;i++) if (scoreNotifications[i].score == -1) {
    			progressBarGlow = 1.0f;
    			scoreNotifications[i].score = score;
    			scoreNotifications[i].sx = (short)x;
    			scoreNotifications[i].sy = (short)y;
    			scoreNotifications[i].progress = 0;
    			scoreNotifications[i].combo = (short) combo;
    			scoreNotifications[i].coins = coins;
    			id = i;
    			break;
    		}
    	}
    	
    	/**
    	 * Draw Score notifications (that is amount of money or points flying from the place of block destruction
    	 * and updating the visible amount of points/money
    	 */
    	private void renderAndUpdateScoreNotifications()
    	{
            limeVECTOR4 col = new limeVECTOR4(0,0,0,0);
            int  i;
			int  px, py;
			float cx, cy, cb, rat, targetX, targetY, scale, frame;
			float prevScore;

			// While paused, notifications are neither drawn nor advanced, so no score is added.
			if (gamePaused != 0) return;
			
			for(i=0;i<5;i++) if (scoreNotifications[i].score != -1)
			{
				cx = 0.0f;
				cy = -80.0f;
				cb = (cx*cx + cy*cy)/(1225.0f);
				if (!(cb == 0)) rat = 1/cb; else rat = 1 /20.0f;
				
				// rat ends at 1/60 whatever cb was, so progress grows by 1/60 per frame divided by
				// limeFPSScaleFactor: about 60 frames when the factor is 1.
				rat = 1.0f/60.0f;
				
				// Determine the time we have left for the notification to fly
				frame = scoreNotifications[i].progress;

				// Make sure the notification is visible for at least 30 frames. The total time is 60.
				if(frame < 0.5f)
				{
					frame = 0.50f;
				}
				
				col.x = 1;
				col.y = 1;
				col.z = 1;
				// Alpha is sin(frame*pi). Because frame is held at 0.5 or more, the text starts
				// fully visible and fades to about 0 as progress reaches 1.
				col.w = (float) Math.Sin(frame * 3.1415);
				
				// The scale pulses from 1.0 up to 1.2 at progress 0.5 and back.
				scale = 1.0f + 0.2f * (float) Math.Sin(scoreNotifications[i].progress * 3.1415);
				
				// cx 0 and cy -80 move the text straight up by 80 pixels over its life.
				targetX = scoreNotifications[i].sx + scoreNotifications[i].progress * cx;
				targetY = scoreNotifications[i].sy + scoreNotifications[i].progress * cy;
				
				px = (int)(targetX);
				py = (int)(targetY);

				// The number drawn is coins; score is only added to currentScore when the flight
				// ends.
				str = scoreNotifications[i].coins.ToString();
				DrawFONTOutline(ref Font54, ref str, px, py, 1, scale, ref col );

				if (scoreNotifications[i].combo > 0)
				{
					// Combo 1 together with exactly 2000 coins shows "BONUS!". Otherwise combo n
					// shows "COMBO X" n+1, since explodeSameBlocks passes comboNum-1.
					if (scoreNotifications[i].combo == 1 && scoreNotifications[i].coins == 2000)
					{
						str = string.Empty + "BONUS!";
					}
					else
					{
						str = string.Empty + "COMBO X" + (scoreNotifications[i].combo +1);
					}
					DrawFONTOutline(ref Font54, ref str, px, py+50*scale, 1, scale, ref col );
				}

				scoreNotifications[i].progress += rat / limeFPSScaleFactor;

				// In free play during GAMESTATE_ENDSHUFFLE, passing the before and after scores to
				// shouldCompleteLevel can set gameWon.
				if (scoreNotifications[i].progress > 1.0f)
				{
					prevScore = currentScore;
					currentScore += scoreNotifications[i].score;
					scoreNotifications[i].score = -1;
					if ((gameMode == MODE_FREEPLAY) && (gameState == GAMESTATE_ENDSHUFFLE)) if (shouldCompleteLevel(prevScore, currentScore) != 0)
					{
						gameWon = 1;
					}
				}
			}
    	}

    	void checkIfRemoveAny2(ref BLOCK[] pgrid, int checkChameleons, int chameleonPresent, int autohelp)
    	{
    		int  i;
    		int  col, empt;

    		// The whole MAX_LEVEL_X*MAX_LEVEL_Y array is cleared, not only the current area, so no
    		// stale mark outlives a level size change.
    		for(i=0;i<MAX_LEVEL_X*MAX_LEVEL_Y;i++) blocksToRemove[i] = 0;
    		
    		// Pick-3 and minesweeper bonuses, and any empty cell, leave every mark cleared, so
    		// matches are only found on a full board.
    		if (isPick3Bonus() || isMinesweeperBonus()) 
    		{
    			return;
    		}
			if (countEmpty() != 0) return;
    		
    		// All rows are scanned first, then all columns, and both always pass 1,1 for the
    		// wildcard flags, so this method's own checkChameleons and chameleonPresent are not
    		// forwarded.
    		for(i=0;i<currentHeight;i++) {
    		   	empt = 0;
    			for(col=0;col<currentWidth;col++) {
    				checkRow(i, col, ref pgrid, 1, 1, autohelp);
    			}
    		}
    		for(i=0;i<currentWidth;i++) {
    		   	empt = 0;
    			for(col=0;col<currentHeight;col++) {
    				checkCol(i, col, ref pgrid, 1, 1, autohelp);
    			}
    		}
    	}

    	void checkIfRemoveAny(ref BLOCK[] pgrid, int checkChameleons, int chameleonPresent)
    	{
    		// autohelp 0 enables the cage, dino and egg effects; a non-zero value only marks runs,
    		// without those effects.
    		checkIfRemoveAny2(ref pgrid, checkChameleons, chameleonPresent, 0);
    	}

    	void initScoreNotifications()
    	{
    		int  i;
    		// Marks all five notification slots as free.
    		for(i=0;i<5;i++) {
    			scoreNotifications[i].score = -1;
    		}
    	}

    	void resetActiveItems()
    	{
    		int  i;
    		
    		// Clears all six active item values.
    		for (i=0;i<6;i++) activeItems[i] = 0;
    	}

    	void resetRechargingItems()
    	{
    		int  i;
    		
    		// Clears all six recharging item values.
    		for (i=0;i<6;i++) rechargingItems[i] = 0;
    	}

    	void initLevel()
    	{
    		initParticles();
    		flashScreen = flashScreenRed = 0;
    		dynamiteExploded = 0;
    		
    		// UFO levels restart their timer at 3600 with no UFO spawned and no aliens rescued.
    		if (isUFOLevel())
    		{
    			UFOTimer = 3600;
    			spawnUFO = 0;
    			aliensRescued = 0;
    		}
    		clearHoles();
    		explosionDelay = 0;
    		gameWon = 0;
    		initTreasures();
    		initScoreNotifications();
    		int  i;

    		// The falling buffer is cleared before initGrid, so no slot carries over from the
    		// previous level.
    		for (i=0;i<currentWidth;i++) fallingBuffer[i].clear();

    		initGrid();
    		initRowsAndCols();
    		initTime();
    		initAnimSlots();
    		resetRechargingItems();
    		resetActiveItems();
    		totalScore = 0;
    		currentScore = 0;
    		// Unlocked games start with 6 clears instead of 3.
    		availableClears = 3;
    		if (isGameUnlocked())
    		{
    			availableClears = 6;
    		}
    		totalBlocksCleared = 0;

    		initFallingObjects();
    		preinitFallingTreasuresCnt();
    		
    		currentPercentage = 0;

    		boxGenerated = 0;
    	}

    	void renderLocks(int posx, int difficulty)
 		{
    		int  i ;
    		
    		// Draws the 20 level icons at the x,y pairs in levelSelectionPositions, shifted 30
    		// pixels down and centred on a 64x64 sprite.
    		for(i=0;i<20;i++) {
    			int  x = levelSelectionPositions[i*2];
    			int  y = levelSelectionPositions[i*2+1];
    			
    			float  uvx = 0, uvy = 0, uvw = 0, uvh = 0;
    			
    			// Colors
           		limeVECTOR4 vec = new limeVECTOR4(1.0f,1.0f,1.0f,1.0f);    			
    			TEXTURE_HANDLE target = level_numbers[0];

    			// Icons 0-15 come from level_numbers[0] and icons 16-19 from level_numbers[1],
    			// using i%16 for the atlas cell.
    			if (i>15) target = level_numbers[1];
    			// The atlas is a 4x4 grid of 64 px cells in a 256 px texture: i=6 gives uvx
    			// (6%4)*64/256 = 0.5 and uvy (6/4)*64/256 = 0.25.
    			uvx = ((i%16) % 4) * 64 / 256.0f;//one image is 64 px wide, texture is 256
    			uvy = ((i%16) / 4) * 64 / 256.0f;
    			uvw = (64.0f/256.0f); uvh = uvw;

    			limeDrawSprite( ref target, posx + x - 32 , 30 + y - 32, 64, 64, uvx, uvy, uvw, uvh, ref fadeCol);
    			// A level with a non-zero stored score gets an overlay from level_numbers[1] with
    			// uv 0,1,1,1.
    			if (levelLocks[difficulty*20+i].score != 0) {
    				limeDrawSprite( ref level_numbers[1], posx + x - 32 , 30 + y - 32, 64, 64, 0, 1, 1, 1, ref fadeCol);
    			}
    			
    		}
    		// A locked world gets a 128x128 padlock centred on the screen, raised by 40 pixels.
    		if (isWorldUnlocked(difficulty) == 0) limeDrawSprite( ref padlockTexture, posx + ((int)limeScreenWidth - 128)/2 , 30 + ((int)limeScreenHeight-128)/2-40, 128, 128, 0.0f, 0.0f, 1.0f, 1.0f, ref fadeCol);

    	}
    
    }
}
