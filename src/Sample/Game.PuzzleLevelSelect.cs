/*
 * Draws and runs the level select screen: three pages of twenty level tiles placed side by side,
 * each 960 pixels wide, scrolled horizontally by currentDiffPos. selectLevel runs once per frame
 * and calls drawWorldSelection for each page. That method calls drawFlowerAt, drawPyramidAt or
 * drawIglooAt for every tile in three passes. Pass 1 of those methods writes the clicked tile into
 * the shared fields levToRun and worldToRun, which selectLevel reads as soon as that page call
 * returns and before the next page call clears them. Picking a level or quitting starts a
 * fade-out, and once the fade has finished the game state switches. Level progress is read from
 * levelLocks, with twenty slots per world.
 */
using System;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;

namespace Sample
{
	public partial class Game
	{
		/// <summary>
		/// Returns the index, 0 to 19, of the first position in array order whose centre lies
		/// within LEVELSELECTION_RADIUS of the current touch, or -1 if none does.
		/// levelSelectionPositions holds x,y pairs, so entry b is at [b*2] and [b*2+1]; the x is
		/// shifted by posx and the y by 30. Example: posx 960 and the pair (100, 50) put the centre
		/// at (1060, 80).
		/// </summary>
		private int processLevelSelectKeys(int posx, int difficulty) 
		{		

			// Only difficulties 0, 1 and 2 have a page, so any other value can never hit.
			if (difficulty < 0 || difficulty >= 3) return -1;
			
			int b, dx, dy;
            float dist;
            
			for(b=0;b < 20; b++)
			{
				
				// While the world for this difficulty is locked no position can hit; the check
				// gives the same answer for every b.
				if (isWorldUnlocked(difficulty) != 0 ) 
					{

				     
				     // Distances use integer deltas and a float square root, so no overflow occurs
				     // for screen-sized coordinates.
				     dx = limeTouchScreenX[0] - (posx + levelSelectionPositions[b * 2]);
					 dy = limeTouchScreenY[0] - (levelSelectionPositions[(b * 2) + 1] + 30);
							
						//Calc the distance
						dist = (float)(Math.Sqrt(dx * dx + dy * dy));
						
						//Only react to a touch that was not there last frame
						if (limeLastTouchScreenX[0] == -1) {
							 // The comparison is strict, so a touch exactly on the radius does not
							 // count.
							 if (dist < LEVELSELECTION_RADIUS) 
							 {
                                return b;
                             }	
                       }						
				    } 
				
			}
			return -1;
		}		
		
		/// <summary>
		/// Handles one first-world tile for one drawing pass and returns 1 only in pass 1 when the
		/// tile's 96x96 box is clicked. n is the level number as shown, 1 to 20, and type picks one
		/// of four background cells. Pass 0 draws the background, pass 1 the number and the hit
		/// test, pass 2 the completion mark; any other pass draws nothing and returns 0.
		/// </summary>
		private int drawFlowerAt(int n, int type, int x, int y, int pass)
		{
			// From here n is zero-based; it indexes levelLocks and becomes levToRun.
			n--;
			// a and b are texture offsets into a 4x4 grid of number cells, a the column and b the
			// row. Example: level 6 gives n 5, a = 1/4 = 0.25, b = (5/4)/4 = 0.25. Level 17 gives
			// n 16, which wraps through % 16 to cell (0,0).
			float a = (n % 4  * 1.0f) / 4;
		    float b = (n % 16 / 4  * 1.0f) / 4;
		    
		    // The background texture is split into six columns of width 1/6. Type 2 uses the
		    // first, type 1 the second, type 0 the third and type 3 the fourth; any other type
		    // draws no background.
		    if (pass == 0) {
				//Draw background
				if (type == 0) limeDrawSprite(ref puzzleLevelSelect1Texture, x, y, 96, 96, 0.33333334F, 0, 0.16666667F, 1.0f, ref fadeCol);
				if (type == 1) limeDrawSprite(ref puzzleLevelSelect1Texture, x, y, 96, 96, 0.16666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
				if (type == 2) limeDrawSprite(ref puzzleLevelSelect1Texture, x, y, 96, 96, 0, 0, 0.16666667F, 1.0f, ref fadeCol);
				if (type == 3) limeDrawSprite(ref puzzleLevelSelect1Texture, x, y, 96, 96, 0.5F, 0, 0.16666667F, 1.0f, ref fadeCol);
	        }

			// The 64x64 number is inset 16 pixels on each side so it sits centred in the 96x96
			// tile.
			if (pass == 1) {
				
				//Draw the numbers
				if (n > 15)  limeDrawSprite(ref level_numbers[1], x + 16, y + 16, 64, 64,  a, b, 0.25f, 0.25f, ref fadeCol);
				// Levels 1 to 16 (n 0 to 15) use level_numbers[0]; levels 17 to 20 use
				// level_numbers[1] from its first row.
				if (n <= 15) limeDrawSprite(ref level_numbers[0], x + 16, y + 16, 64, 64,  a, b, 0.25f, 0.25f, ref fadeCol);
	            
	            //Return 1 if we hit
				if (isBoxClicked(x,y, 96, 96) == true) {
          			// levToRun stays zero-based; selectLevel adds 20 per world to form
          			// currentLevel. The returned 1 is ORed into colHit by drawWorldSelection.
          			levToRun = n;
					worldToRun = 0;
          			return 1;
       			}
       					
		     }
		     
		    // A nonzero score in levelLocks counts as complete; the mark is the cell at column 0,
		    // row 1 of level_numbers[1], drawn over the number.
		    if (pass == 2) {		
			//Check for completeness
	            if (levelLocks[n].score != 0) limeDrawSprite(ref level_numbers[1], x + 16, y + 16, 64, 64,  0, 0.25f, 0.25f, 0.25f, ref fadeCol);
	        }    
		    return 0;
		}
		
		/// <summary>
		/// Same pass logic and cell mapping as drawFlowerAt, but for the second world: backgrounds
		/// come from puzzleLevelSelect2Texture, a hit sets worldToRun to 1 and completion is read
		/// from levelLocks[20+n].
		/// </summary>
		private int drawPyramidAt(int n, int type, int x, int y, int pass)
		{
			n--;
			float a = (n % 4  * 1.0f) / 4;
		    float b = (n % 16 / 4  * 1.0f) / 4;
		    if (pass == 0) {
				//Draw background
				if (type == 0) limeDrawSprite(ref puzzleLevelSelect2Texture, x, y, 96, 96, 0.33333334F, 0, 0.16666667F, 1.0f, ref fadeCol);
				if (type == 1) limeDrawSprite(ref puzzleLevelSelect2Texture, x, y, 96, 96, 0.16666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
				if (type == 2) limeDrawSprite(ref puzzleLevelSelect2Texture, x, y, 96, 96, 0, 0, 0.16666667F, 1.0f, ref fadeCol);
				if (type == 3) limeDrawSprite(ref puzzleLevelSelect2Texture, x, y, 96, 96, 0.5F, 0, 0.16666667F, 1.0f, ref fadeCol);
	        }
			if (pass == 1) {
				//Draw the numbers
				if (n > 15)  limeDrawSprite(ref level_numbers[1], x + 16, y + 16, 64, 64,  a, b, 0.25f, 0.25f, ref fadeCol);
				if (n <= 15) limeDrawSprite(ref level_numbers[0], x + 16, y + 16, 64, 64,  a, b, 0.25f, 0.25f, ref fadeCol);
	            
	            //Return 1 if we hit
				if (isBoxClicked(x,y, 96, 96) == true) {
          			levToRun = n;
					worldToRun = 1;
          			return 1;
       			}
       		}
       			
       		// The second world's levels occupy levelLocks slots 20 to 39.
       		if (pass == 2) {		
			//Check for completeness
	            if (levelLocks[20+n].score != 0) limeDrawSprite(ref level_numbers[1], x + 16, y + 16, 64, 64,  0, 0.25f, 0.25f, 0.25f, ref fadeCol);	
            }	
		    return 0;
		}
		
		/// <summary>
		/// Same pass logic and cell mapping as drawFlowerAt, but for the third world: backgrounds
		/// come from puzzleLevelSelect3Texture, a hit sets worldToRun to 2 and completion is read
		/// from levelLocks[40+n].
		/// </summary>
		private int drawIglooAt(int n, int type, int x, int y, int pass)
		{
			n--;
			float a = (n % 4  * 1.0f) / 4;
		    float b = (n % 16 / 4  * 1.0f) / 4;

		    if (pass == 0) {
				//Draw background
				if (type == 0) limeDrawSprite(ref puzzleLevelSelect3Texture, x, y, 96, 96, 0.33333334F, 0, 0.16666667F, 1.0f, ref fadeCol);
				if (type == 1) limeDrawSprite(ref puzzleLevelSelect3Texture, x, y, 96, 96, 0.16666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
				if (type == 2) limeDrawSprite(ref puzzleLevelSelect3Texture, x, y, 96, 96, 0, 0, 0.16666667F, 1.0f, ref fadeCol);
				if (type == 3) limeDrawSprite(ref puzzleLevelSelect3Texture, x, y, 96, 96, 0.5F, 0, 0.16666667F, 1.0f, ref fadeCol);
	        }
			
			if (pass == 1) {
				//Draw the numbers
				if (n > 15)  limeDrawSprite(ref level_numbers[1], x + 16, y + 16, 64, 64,  a, b, 0.25f, 0.25f, ref fadeCol);
				if (n <= 15) limeDrawSprite(ref level_numbers[0], x + 16, y + 16, 64, 64,  a, b, 0.25f, 0.25f, ref fadeCol);
            
	            //Return 1 if we hit
				if (isBoxClicked(x,y, 96, 96) == true) {
          			levToRun = n;
					worldToRun = 2;
          			return 1;
       			}
       		}
       		   
       		// The third world's levels occupy levelLocks slots 40 to 59.
       		if (pass == 2) {
			//Check for completeness
	            if (levelLocks[40+n].score != 0) limeDrawSprite(ref level_numbers[1], x + 16, y + 16, 64, 64,  0, 0.25f, 0.25f, 0.25f, ref fadeCol);
	        }
	        		     			     
		    return 0;
		}

		/// <summary>
		/// Draws page id (0, 1 or 2) with its left edge at x, and returns 1 if one of its tiles was
		/// clicked this frame and the click may count, else 0. levToRun and worldToRun are cleared
		/// on every call, even for pages that are skipped, so the caller must read them right after
		/// the call that returned 1. Any other id draws nothing and returns 0.
		/// </summary>
		private int drawWorldSelection(int id, int x)
		{
			
			int b;
			int colHit = 0;
			levToRun = -1;
			worldToRun = -1;
			
			//Make sure we can see it
			if (x <= -960) return 0;
			// A page is 960 wide, so it is skipped with no drawing and no hit tests once its left
			// edge is a full page width or more from 0.
			if (x >= 960) return 0;

			// Page 0, the first world.
			if (id == 0) {
				
					//Background
				limeDrawSprite(ref background1Texture, x, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				// Three 320-wide strips of the same background cover the 960-wide page.
				limeDrawSprite(ref background1Texture, x + 320, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background1Texture, x + 640, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);

				//Draw Backing Graphics
				limeDrawSprite(ref puzzleLevelSelect1Texture, 673 + x, 118, 96, 96, 0.8333333F, 0, 0.16666667F, 1.0f, ref fadeCol);
				// The three cells at u 5/6 sit between rows at the ends where the numbering turns:
				// right between rows one and two, left between rows two and three, right between
				// rows three and four.
				limeDrawSprite(ref puzzleLevelSelect1Texture, 193 + x, 238, 96, 96, 0.8333333F, 0, 0.16666667F, 1.0f, ref fadeCol);
				limeDrawSprite(ref puzzleLevelSelect1Texture, 673 + x, 358, 96, 96, 0.8333333F, 0, 0.16666667F, 1.0f, ref fadeCol);
		                                   
		       // The cells at u 4/6 are placed between neighbouring tile positions in each of the
		       // four rows, four per row, 120 pixels apart.
		       limeDrawSprite(ref puzzleLevelSelect1Texture, 373 + x, 56, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		       limeDrawSprite(ref puzzleLevelSelect1Texture, 253 + x, 56, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		       limeDrawSprite(ref puzzleLevelSelect1Texture, 493 + x, 56, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		       limeDrawSprite(ref puzzleLevelSelect1Texture, 613 + x, 56, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		
		      limeDrawSprite(ref puzzleLevelSelect1Texture, 373 + x, 176, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		       limeDrawSprite(ref puzzleLevelSelect1Texture, 253 + x, 176, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		       limeDrawSprite(ref puzzleLevelSelect1Texture, 493 + x, 176, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		       limeDrawSprite(ref puzzleLevelSelect1Texture, 613 + x, 176, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		       
		       limeDrawSprite(ref puzzleLevelSelect1Texture, 373 + x, 296, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		       limeDrawSprite(ref puzzleLevelSelect1Texture, 253 + x, 296, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		       limeDrawSprite(ref puzzleLevelSelect1Texture, 493 + x, 296, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		       limeDrawSprite(ref puzzleLevelSelect1Texture, 613 + x, 296, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		
		       limeDrawSprite(ref puzzleLevelSelect1Texture, 373 + x, 416, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		       limeDrawSprite(ref puzzleLevelSelect1Texture, 253 + x, 416, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		       limeDrawSprite(ref puzzleLevelSelect1Texture, 493 + x, 416, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		       limeDrawSprite(ref puzzleLevelSelect1Texture, 613 + x, 416, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);

				//Draw numbers and check for clicks
				for(b = 0; b < 3; b++) {
					
					// Each pass covers all 20 tiles before the next pass starts, so every
					// background lies under every number and the completion marks lie on top.
					// Columns are 120 pixels apart around x + 434, giving left edges at x + 194,
					// 314, 434, 554 and 674. Row one runs 1 to 5 from left to right.
					colHit |= drawFlowerAt(1, 0, x + (434 - 240), 57, b);
					colHit |= drawFlowerAt(2, 1, x + (434 - 120), 57, b);
					colHit |= drawFlowerAt(3, 2, x + 434, 57, b);
					colHit |= drawFlowerAt(4, 3, x + (434 + 120), 57, b);
					colHit |= drawFlowerAt(5, 1, x + (434 + 240), 57, b);
					
					// Row two runs backwards, so level 6 sits under level 5 at the right and the
					// numbering snakes down the page; row four does the same with 16 to 20.
					colHit |= drawFlowerAt(10, 1, x + (434 - 240), 177, b);
					colHit |= drawFlowerAt(9, 0, x + (434 - 120), 177, b);
					colHit |= drawFlowerAt(8, 3, x + 434, 177, b);
					colHit |= drawFlowerAt(7, 0, x + (434 + 120), 177, b);
					colHit |= drawFlowerAt(6, 2, x + (434 + 240), 177, b);
					
					colHit |= drawFlowerAt(11, 2, x + (434 - 240), 297, b);
					colHit |= drawFlowerAt(12, 3, x + (434 - 120), 297, b);
					colHit |= drawFlowerAt(13, 1, x + 434, 297, b);
					colHit |= drawFlowerAt(14, 2, x + (434 + 120), 297, b);
					colHit |= drawFlowerAt(15, 0, x + (434 + 240), 297, b);
					
					colHit |= drawFlowerAt(20, 0, x + (434 - 240), 417, b);
					colHit |= drawFlowerAt(19, 1, x + (434 - 120), 417, b);
					colHit |= drawFlowerAt(18, 2, x + 434, 417, b);
					colHit |= drawFlowerAt(17, 3, x + (434 + 120), 417, b);
					colHit |= drawFlowerAt(16, 1, x + (434 + 240), 417, b);
	
			    }
								
				//Check for additional worlds unlocked
            	if (isWorldUnlocked(id) == 0) limeDrawSprite(ref scaledTexture, x + (limeScreenWidth-128) / 2, ((limeScreenHeight-128) / 2) - 40, 128, 128,  0.5F, 0.49739584F, 0.125F, 0.16666667F, ref fadeCol);
	        
			} else if (id == 1) {
				
						//Background
				limeDrawSprite(ref background2Texture, x, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				// Page 1 repeats the layout of page 0 with the second world's textures and
				// drawPyramidAt.
				limeDrawSprite(ref background2Texture, x + 320, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background2Texture, x + 640, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);

				//Draw Backing Graphics
				limeDrawSprite(ref puzzleLevelSelect2Texture, 673 + x, 118, 96, 96, 0.8333333F, 0, 0.16666667F, 1.0f, ref fadeCol);
				limeDrawSprite(ref puzzleLevelSelect2Texture, 193 + x, 238, 96, 96, 0.8333333F, 0, 0.16666667F, 1.0f, ref fadeCol);
				limeDrawSprite(ref puzzleLevelSelect2Texture, 673 + x, 358, 96, 96, 0.8333333F, 0, 0.16666667F, 1.0f, ref fadeCol);
		      
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 373 + x, 56, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 253 + x, 56, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 493 + x, 56, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 613 + x, 56, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
			
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 373 + x, 176, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 253 + x, 176, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 493 + x, 176, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 613 + x, 176, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
			    
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 373 + x, 296, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 253 + x, 296, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 493 + x, 296, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 613 + x, 296, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
			
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 373 + x, 416, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 253 + x, 416, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 493 + x, 416, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
			    limeDrawSprite(ref puzzleLevelSelect2Texture, 613 + x, 416, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
				
				//Draw numbers and check for clicks
				for(b = 0; b < 3; b++) {
					
					colHit |= drawPyramidAt(1, 0, x + (434 - 240), 57, b);
					colHit |= drawPyramidAt(2, 1, x + (434 - 120), 57, b);
					colHit |= drawPyramidAt(3, 2, x + 434, 57, b);
					colHit |= drawPyramidAt(4, 3, x + (434 + 120), 57, b);
					colHit |= drawPyramidAt(5, 1, x + (434 + 240), 57, b);
					
					colHit |= drawPyramidAt(10, 1, x + (434 - 240), 177, b);
					colHit |= drawPyramidAt(9, 0, x + (434 - 120), 177, b);
					colHit |= drawPyramidAt(8, 3, x + 434, 177, b);
					colHit |= drawPyramidAt(7, 0, x + (434 + 120), 177, b);
					colHit |= drawPyramidAt(6, 2, x + (434 + 240), 177, b);
					
					colHit |= drawPyramidAt(11, 2, x + (434 - 240), 297, b);
				    colHit |= drawPyramidAt(12, 3, x + (434 - 120), 297, b);
				    colHit |= drawPyramidAt(13, 1, x + 434, 297, b);
					colHit |= drawPyramidAt(14, 2, x + (434 + 120), 297, b);
					colHit |= drawPyramidAt(15, 0, x + (434 + 240), 297, b);	
					
					colHit |= drawPyramidAt(20, 0, x + (434 - 240), 417, b);
					colHit |= drawPyramidAt(19, 1, x + (434 - 120), 417, b);
					colHit |= drawPyramidAt(18, 2, x + 434, 417, b);
					colHit |= drawPyramidAt(17, 3, x + (434 + 120), 417, b);
					colHit |= drawPyramidAt(16, 1, x + (434 + 240), 417, b);
				}
				
				//Check for additional worlds unlocked
	            if (isWorldUnlocked(id) == 0) limeDrawSprite(ref scaledTexture, x + (limeScreenWidth-128) / 2, ((limeScreenHeight-128) / 2) - 40, 128, 128,  0.5F, 0.49739584F, 0.125F, 0.16666667F, ref fadeCol);
		        
			} else if (id == 2) {

						//Background
				limeDrawSprite(ref background3Texture, x, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				// Page 2 repeats the layout with the third world's textures and drawIglooAt.
				limeDrawSprite(ref background3Texture, x + 320, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);
				limeDrawSprite(ref background3Texture, x + 640, 0, 320, 544, 0, 0, 1, 1, ref fadeCol);

				//Draw Backing Graphics
				limeDrawSprite(ref puzzleLevelSelect3Texture, 673 + x, 118, 96, 96, 0.8333333F, 0, 0.16666667F, 1.0f, ref fadeCol);
				limeDrawSprite(ref puzzleLevelSelect3Texture, 193 + x, 238, 96, 96, 0.8333333F, 0, 0.16666667F, 1.0f, ref fadeCol);
				limeDrawSprite(ref puzzleLevelSelect3Texture, 673 + x, 358, 96, 96, 0.8333333F, 0, 0.16666667F, 1.0f, ref fadeCol);
		                                    
		      limeDrawSprite(ref puzzleLevelSelect3Texture, 373 + x, 56, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		         limeDrawSprite(ref puzzleLevelSelect3Texture, 253 + x, 56, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		    limeDrawSprite(ref puzzleLevelSelect3Texture, 493 + x, 56, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		     limeDrawSprite(ref puzzleLevelSelect3Texture, 613 + x, 56, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		
		     limeDrawSprite(ref puzzleLevelSelect3Texture, 373 + x, 176, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		        limeDrawSprite(ref puzzleLevelSelect3Texture, 253 + x, 176, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		    limeDrawSprite(ref puzzleLevelSelect3Texture, 493 + x, 176, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		        limeDrawSprite(ref puzzleLevelSelect3Texture, 613 + x, 176, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		
		         limeDrawSprite(ref puzzleLevelSelect3Texture, 373 + x, 296, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		     limeDrawSprite(ref puzzleLevelSelect3Texture, 253 + x, 296, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		       limeDrawSprite(ref puzzleLevelSelect3Texture, 493 + x, 296, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		     limeDrawSprite(ref puzzleLevelSelect3Texture, 613 + x, 296, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		
		     limeDrawSprite(ref puzzleLevelSelect3Texture, 373 + x, 416, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		        limeDrawSprite(ref puzzleLevelSelect3Texture, 253 + x, 416, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		    limeDrawSprite(ref puzzleLevelSelect3Texture, 493 + x, 416, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);
		        limeDrawSprite(ref puzzleLevelSelect3Texture, 613 + x, 416, 96, 96, 0.6666667F, 0, 0.16666667F, 1.0f, ref fadeCol);

				//Draw numbers and check for clicks
				for(b = 0; b < 3; b++) {
					
					colHit |= drawIglooAt(1, 0, x + (434 - 240), 57, b);
					colHit |= drawIglooAt(2, 1, x + (434 - 120), 57, b);
					colHit |= drawIglooAt(3, 2, x + 434, 57, b);
					colHit |= drawIglooAt(4, 3, x + (434 + 120), 57, b);
					colHit |= drawIglooAt(5, 1, x + (434 + 240), 57, b);
										
					colHit |= drawIglooAt(10, 1, x + (434 - 240), 177, b);
					colHit |= drawIglooAt(9, 0, x + (434 - 120), 177, b);
					colHit |= drawIglooAt(8, 3, x + 434, 177, b);
					colHit |= drawIglooAt(7, 0, x + (434 + 120), 177, b);
					colHit |= drawIglooAt(6, 2, x + (434 + 240), 177, b);
					
					colHit |= drawIglooAt(11, 2, x + (434 - 240), 297, b);
					colHit |= drawIglooAt(12, 3, x + (434 - 120), 297, b);
					colHit |= drawIglooAt(13, 1, x + 434, 297, b);
					colHit |= drawIglooAt(14, 2, x + (434 + 120), 297, b);
					colHit |= drawIglooAt(15, 0, x + (434 + 240), 297, b);
					
					colHit |= drawIglooAt(20, 0, x + (434 - 240), 417, b);
					colHit |= drawIglooAt(19, 1, x + (434 - 120), 417, b);
					colHit |= drawIglooAt(18, 2, x + 434, 417, b);
					colHit |= drawIglooAt(17, 3, x + (434 + 120), 417, b);
					colHit |= drawIglooAt(16, 1, x + (434 + 240), 417, b);				
				}
				
				//Check for additional worlds unlocked
	            if (isWorldUnlocked(id) == 0) limeDrawSprite(ref scaledTexture, x + (limeScreenWidth-128) / 2, ((limeScreenHeight-128) / 2) - 40, 128, 128,  0.5F, 0.49739584F, 0.125F, 0.16666667F, ref fadeCol);
				
			}
			
			// Tiles of a locked page are still drawn and hit-tested, with a 128x128 overlay from
			// scaledTexture centred on the page and raised 40 pixels. A hit is only passed on when
			// the world is unlocked, the shop is not showing and the game is not paused.
			if (isWorldUnlocked(id) != 0) if (isShopShowing() == false && gamePaused == 0) return colHit;
			return 0;
		}
		
		/// <summary>
		/// Runs one frame of the level select screen: draws the pages, handles tile picks, eases
		/// the horizontal scroll, handles the page arrows and the quit button, and switches state
		/// once a fade-out has finished. At rest currentDiffPos is 0, -960 or -1920, and page b is
		/// in view when it equals -960*b.
		/// </summary>
		private void selectLevel () {
			
			int b;
			int colHit;
			float distfunc;

			// fCol is white with its alpha following currentFade; it is passed to the quit button.
			fCol.x = fCol.y = fCol.z = 1.0f;
			fCol.w = currentFade;
			
			drawBackground();
			
			//Reset the double tap protection if we have no touch data in control
			if (limeTouchScreenX[0] == -1 && limeTouchScreenY[0] == -1) doubleTapProtection = false;
			
			// Page b is drawn at currentDiffPos + b*960. Example: at -960, page 0 sits at -960 and
			// page 2 at 960, so both are skipped and only page 1 at 0 is drawn. During a scroll
			// two pages are drawn, and both can report a hit.
			for(b=0;b<3;b++) {
				
				//Draw the selection area
				colHit = drawWorldSelection(b, (int)currentDiffPos + (b * 960));
				
				//Has something been clicked? Only select if on this page
				if (colHit != 0) {
					// Hits are ignored while doubleTapProtection is set; it clears in a frame with
					// no touch.
					if (doubleTapProtection == false) {
					 					
						if (settings.soundsDisabled == false) limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1.0f, 1.0f, 0);
						// levToRun is still valid here because drawWorldSelection clears it only
						// at the start of its next call. Example: tile 3 on page 1 gives levToRun
						// 2 and currentLevel 22, the same slot drawPyramidAt reads as
						// levelLocks[20+n].
						currentLevel = (short)(levToRun + 20*b);
						initGrid();
						initRowsAndCols();
						initTime();
						currentScore		= 0;
						// targetFade 0 starts the fade-out; the level starts only when the fade
						// finishes, at the end of this method.
						targetFade 			= 0;
						nextAction 			= 7;
						currentDifficulty 	= (short)b;
					}
				}
			}

			//Draw the shifting buttons
		  	if (currentDiffPos < targetDiffPos) {
                // The scroll eases in: each step covers a tenth of the remaining distance, at
                // least 1, divided by limeFPSScaleFactor. It snaps to the target instead of
                // overshooting.
                distfunc = (targetDiffPos - currentDiffPos) / 10f;
                if (distfunc < 1.0f) distfunc = 1.0f;
                currentDiffPos = currentDiffPos + distfunc / limeFPSScaleFactor;
                if (currentDiffPos >= (targetDiffPos)) currentDiffPos = targetDiffPos;
            }
            
            if (currentDiffPos > targetDiffPos) {
                // Moving left works the same way with negative steps. Example at scale 1 from 0
                // toward -960: steps of -96, then -86.4, and so on, until the last stretch moves
                // by -1 per frame and snaps onto -960.
                distfunc = (targetDiffPos - currentDiffPos) / 10f;
                if (distfunc > -1.0f) distfunc = -1.0f;
                currentDiffPos = currentDiffPos + distfunc / limeFPSScaleFactor;
                if (currentDiffPos <= (targetDiffPos)) currentDiffPos = targetDiffPos;
            }
            
            // Arrow clicks count only when no shop or pause is up and the scroll has settled, so
            // each click moves exactly one page. The 128x128 click boxes are larger than the 90x90
            // arrows drawn below.
            if (isShopShowing() == false && gamePaused == 0) {
	            
	            if ( isBoxClicked(0, 240, 128, 128) == true ) {
					if (currentDiffPos == targetDiffPos) { 
						// The left arrow moves toward page 0; targetDiffPos never rises above 0.
						if (targetDiffPos < 0) {
							targetDiffPos += 960;
						}
					}
				}
	         
				if ( isBoxClicked(832, 240, 128, 128) == true ) {
					if (currentDiffPos == targetDiffPos) { 
						// The right arrow moves toward page 2; targetDiffPos never drops below
						// -1920.
						if (targetDiffPos > -960 * 2) {
							targetDiffPos -= 960;
						}
					}
				}
			}
			
			// Arrow targets follow the current position, not the target. The left arrow hides only
			// when resting at 0 and the right one only at -1920, so both fade in while scrolling.
			if (currentDiffPos == 0) {
				leftArrowTarget = 0;
			} else {
				leftArrowTarget = 1;
			}
			
			if (currentDiffPos == -960*2) {
				rightArrowTarget = 0;
			} else {
				rightArrowTarget = 1;
			}
			
			// Arrow alphas move by 0.2 per frame divided by limeFPSScaleFactor and clamp at their
			// target, so a full fade takes five frames at scale 1.
			if (rightArrowCurrent < rightArrowTarget) {
               rightArrowCurrent += 0.2f / limeFPSScaleFactor;
               if (rightArrowCurrent >= (rightArrowTarget)) rightArrowCurrent = rightArrowTarget;
            }
            if (rightArrowCurrent > rightArrowTarget) {
               rightArrowCurrent -= 0.2f / limeFPSScaleFactor;
               if (rightArrowCurrent <= (rightArrowTarget)) rightArrowCurrent = rightArrowTarget;
            }
			
			if (leftArrowCurrent < leftArrowTarget) {
               leftArrowCurrent += 0.2f / limeFPSScaleFactor;
               if (leftArrowCurrent >= (leftArrowTarget)) leftArrowCurrent = leftArrowTarget;
            }
            if (leftArrowCurrent > leftArrowTarget) {
               leftArrowCurrent -= 0.2f / limeFPSScaleFactor;
               if (leftArrowCurrent <= (leftArrowTarget)) leftArrowCurrent = leftArrowTarget;
            }
			
			//Draw the shifting arrows
			arrowCol.x = arrowCol.y = arrowCol.z = 1.0f; arrowCol.w = leftArrowCurrent;
			// Both arrows come from blocks2Texture row 4 of TILESPERBLOCKS2 rows, the left one at
			// u 0.5 and the right one at u 0.25, each drawn with its own alpha.
			limeDrawSprite(ref blocks2Texture, 0, 240, 90, 90, 0.5F, 4.0f/TILESPERBLOCKS2, 0.125F, 1.0f/TILESPERBLOCKS2, ref arrowCol);

			arrowCol.x = arrowCol.y = arrowCol.z = 1.0f; arrowCol.w = rightArrowCurrent;
			limeDrawSprite(ref blocks2Texture, 870, 240, 90, 90,  0.25F, 4.0f/TILESPERBLOCKS2, 0.125F, 1.0f/TILESPERBLOCKS2, ref arrowCol);

            
			//Quit back to main
            if ( drawQuitToMainMenuButton(ref fCol) == true ) {
				
				if (settings.soundsDisabled == false) limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1.0f, 1.0f, 0);
				// This uses the same fade-out path as picking a level, but nextAction 1 leads to
				// the main menu below.
				targetFade = 0;
				nextAction = 1;
			}
			
			// The switch waits until the fade is fully out and settled. selectLevelCounter counts
			// calls in that state and fires on the third, then resets to 0.
			if (currentFade == 0) {
				if (currentFade == targetFade) {
					selectLevelCounter++;
					if (selectLevelCounter == 3) {
						selectLevelCounter = 0;
						if (nextAction == 7) {
							// targetFade 1 fades the new state back in, and preloadAssets(1) is
							// called before gameMode is set to 0.
							switchGameState(GAMESTATE_GRIDS_SLIDEIN);
							targetFade 			= 1;
		 						
		 					 //preload the next assets
				       		preloadAssets (1);
				        
         					 gameMode = 0;
            			} else {
							// Any nextAction other than 7 returns to the main menu and fades it
							// in.
							switchGameState(GAMESTATE_MAINMENU);
							CurrentTask = TASK_MAINMENU;
							targetFade = 1;
							showAnimals();						
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Returns 1 if all twenty levelLocks slots from startLevel to startLevel+19 have a nonzero
		/// score, and returns 0 at the first zero found. Example: startLevel 20 checks the second
		/// world's slots 20 to 39.
		/// </summary>
		private int areAllLevelsDone( int startLevel ) { 
			for(int b = 0; b < 20; b++) {
				if (levelLocks[b + startLevel].score == 0) return 0;
			}
			return 1;
		}
	}
}
