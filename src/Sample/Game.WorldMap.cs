/*
 * Draws and drives two repeating screens of the game: the end-of-level score popup (presentScore)
 * and the freeplay world map (showMapFreeplay). Each call advances shared counters such as delay,
 * fade targets, animal progress and arrow and cloud offsets, so both methods expect to be called
 * again and again. presentScore waits for the player to confirm, saves the score on one countdown
 * tick, then picks the next game state when the countdown ends. showMapFreeplay draws the map, its
 * animals (drawMapAnimal) and a lock or bouncing arrow per world, and turns taps into shop pages
 * or a world choice (goToWorld). When the fade-out finishes, it switches state according to
 * mapNextState; getMapData walks a per-world node path that goToWorld positions.
 */
using System;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

namespace Sample
{
	public partial class Game
    {
   		/// <summary>
   		/// Shows the level-complete popup, then runs a countdown in delay that saves the result and
   		/// hands control to the level select, the next level or the main menu.
   		/// </summary>
   		private void presentScore()
		{
			// Any pending currentScore replaces totalScore outright and is then zeroed, so the
			// steps below see currentScore as zero or negative.
			if(currentScore>0)
			{
				totalScore = currentScore;
				currentScore = 0;
			}
		
			int q;
    		
			string text;
			
			if(!pqLevelOutcomeConfirmed)
			{
				// Reset on every call while the popup is unconfirmed, so the countdown further
				// down can only run out after the player presses the button.
				delay = 40;
				
				limeDrawSprite(ref popupTexture, limeScreenWidth/2-435,43,870,424,0.0f,0.0f,1,1,ref fadeCol);
				
				str = "WELL DONE!";
				DrawFONTOutline(ref Font54,ref str,limeScreenWidth/2,88,1.0f, 1, ref fadeCol);
				
				// Confirming starts a fade-out by setting targetFade to 0 and stops the popup from
				// being drawn on later calls.
				if(drawBigButton(1,limeScreenWidth/2,445,0,0))
				{
					if(!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1.0f,1.0f,0);
					pqLevelOutcomeConfirmed = true;
					targetFade = 0;
				
	                if(!settings.musicDisabled) limePlayTune("Puzzle_Zoo_4a.mp3",100,1);
				}
				
				// The score line is only drawn in gameMode 0; other modes still show the title and
				// button.
				text = "SCORE: "+totalScore;
				if(gameMode==0)
				{
					DrawFONTOutline(ref Font54,ref text,limeScreenWidth/2,168,1.0f, 1, ref fadeCol);
				}
				
				
				if(currentScore<=0)
				{
					int newLevelsOpened = 0;
					
					// Levels are grouped 20 per world: 0-19 checks world 0, 20-39 world 1, 40-59
					// world 2, and level 60 or higher checks nothing.
					if(currentLevel<20) newLevelsOpened |= isWorldCompleted(0);
					else if(currentLevel<40)  newLevelsOpened |= isWorldCompleted(1);
					else if(currentLevel<60)  newLevelsOpened |= isWorldCompleted(2);
					if( newLevelsOpened!=0)
					{
						
                        if(gameMode==0)
                        {
							// When all three worlds report completion the message is ALL LEVELS
							// UNLOCKED; otherwise it names the next difficulty, e.g.
							// currentDifficulty 0 reads difficultyNames2[1].
							if(isWorldCompleted(0) != 0 && isWorldCompleted(1) != 0 && isWorldCompleted(2) != 0)
							{
									text = "ALL LEVELS";
									DrawFONTOutline(ref Font54,ref text,limeScreenWidth/2,246,1.0f, 1, ref fadeCol);
									text = "UNLOCKED!";
									DrawFONTOutline(ref Font54,ref text,limeScreenWidth/2,296,1.0f, 1, ref fadeCol);
							}
							else
							{
									text = difficultyNames2[currentDifficulty+1]+" DIFFICULTY";
									DrawFONTOutline(ref Font54,ref text,limeScreenWidth/2,246,1.0f, 1, ref fadeCol);
									text = "UNLOCKED!";
									DrawFONTOutline(ref Font54,ref text,limeScreenWidth/2,296,1.0f, 1, ref fadeCol);
							}
						}
					}
				}
			}
			
			int rt = rawTicks%4;

			// delay only counts down after confirmation and is tested here before the decrement
			// below, so this block runs on exactly one call per countdown (40 down to 9).
			if(delay == 9)
			{
				//Save high score and stuff
                if(gameMode==0)
                {
	                // The stored best score and its time are replaced only by a strictly higher
	                // score, but saveData still runs in gameMode 0 either way.
	                if(totalScore>levelLocks[currentLevel].score) 
	                {
	                	levelLocks[currentLevel].score = totalScore;
	                	levelLocks[currentLevel].time = (int)currentTime;
	                	
	                	q = countUnlockedLevels();
	                }
	                
	                saveData();
                }
			}
			
			bool drawScore = false;
			if(currentScore>100)
			{
				totalScore+=100;
				currentScore-=100;
			}
			else if(currentScore>10)
			{
				totalScore+=10;
				currentScore-=10;
			}
			else if(currentScore>0)
			{
				totalScore+=1;
				currentScore-=1;
			}	
			else if(currentScore==0)
			{
				// Once delay reaches 0 it stays there, so the state-change code below runs on the
				// call where it hits 0 and on any later call.
				if(delay>0)
				{
					delay--;
					if(delay ==0)
					{
						if(gameMode==0)
                        {
						}
						else 
						{
							nextAction = 0;
						}
					}
				}				
				
				
				if(delay==0)
				{
				
                    if(gameMode==0)
                    {   
                     	// On the last level currentLevel is not advanced, so control falls through
                     	// to the grid slide-in for the same level.
                     	if(currentLevel<(MAXLEVELS-1))
                     	{
                     		int wtu = 0;
                     		currentLevel ++; 
                     		
                     		switch(currentLevel)
                     		{
	                     		// Stepping onto level 20, 40, 60 or 80 means the previous world
	                     		// has just ended.
	                     		case 20:case 40:case 60:case 80:
	                     			// Finds the first level of the world just left, e.g.
	                     			// currentLevel 40 gives (39/20)*20 = 20.
	                     			wtu = (currentLevel-1) / 20;
	                     			wtu*=20;
	                     			
	                     			if(areAllLevelsDone(wtu) != 0)
	                     			{
	                     				int i;
	                     				// If that world is fully done, the 20 levels of the next
	                     				// world, starting at the new currentLevel, are unlocked.
	                     				for(i=0;i<20;i++) levelLocks[i+currentLevel].unlocked = 1;
	                     			}
	                     			// currentLevel is stepped back so the level select still
	                     			// points at the level just played.
	                     			currentLevel--;
	                     			switchGameState(GAMESTATE_LEVELSELECT);
	                     			CurrentTask = TASK_MAIN;
	                     			reminderCnt = (reminderCnt+1)%4;
	                     		
	                     			targetFade = 1;
	                 			preloadAssets(0);
	                 			return;
	                     	}
	                    	// A next level that already has a score was played before, so the
	                    	// player goes back to the level select instead of straight into it.
	                    	if(levelLocks[currentLevel].score != 0)
	                    	{
								currentLevel--;
								switchGameState(GAMESTATE_LEVELSELECT);
								CurrentTask = TASK_MAIN;
								
								reminderCnt = (reminderCnt+1)%4;
								
								targetFade = 1;
	                 			preloadAssets(0);
	                 			return;
	                    	}
                     	}
                   
						// Otherwise the newly advanced level starts with the grid slide-in.
						switchGameState(GAMESTATE_GRIDS_SLIDEIN);
							targetFade = 1;		

                    }
                    else
                    {
						drawTreasures(th_x,th_y,th_s);
							
                        // In other modes nextAction picks the exit; 9 waits until the fade is
                        // fully down (both currentFade and targetFade are 0) before going to the
                        // main menu.
                        switch(nextAction)
                        {
							case 18:
							nextAction = 0;
							switchGameState(GAMESTATE_GRIDS_SLIDEIN);		
							targetFade = 1;
							
				            if(!settings.musicDisabled) limePlayTune("Puzzle_Zoo_4a.mp3",100,1);
							break;
						case 9:
							if(currentFade == 0 && targetFade == 0)
							{
								nextAction = 0;
								switchGameState(GAMESTATE_MAINMENU);		
								CurrentTask = TASK_MAINMENU;
								targetFade = 1;
								preloadAssets(0);
								if(!settings.musicDisabled) limePlayTune("Puzzle_Zoo_4a.mp3",100,1);
							}
							break;
						}
					}
				}
            
			}
		}
		
		
		/// <summary>
		/// Draws one map animal walking along its path, picking its atlas cell by animal id; ids
		/// without a case return without drawing.
		/// </summary>
		void drawMapAnimal(int animalToDraw)
		{
			MAP_ANIMAL ma;
			float au, bu, cu, du, ba, bd;
			float digit = 0, digit2 = 0;
			
			// au and bu are the atlas origin and cu and du the cell size in texture units; ba and
			// bd are the drawn width and height in pixels.
			switch(animalToDraw)
			{
				case 1:
				ma = ma_rhino;
				au = 4/8.0f; 					bu = 6/8.0f; 
				cu = 1/8.0f; 					du = 1/4.0f;
				ba = 64; bd = 128;
				break;
				
				case 2:
				ma = ma_seal;
				au = 5/8.0f; 			bu = 6/8.0f; 
				cu = 1/8.0f; 			du = 1/4.0f;
				ba = 64; bd = 128;
				break;
				
				case 3:
				ma = ma_hippo;				
				au = 6/8.0f; 			bu = 6/8.0f; 
				cu = 1/8.0f; 			du = 1/4.0f;
				ba = 64; bd = 128;
				break;
				
				case 4:
				ma = ma_bear;
				au = 4/8.0f; 			bu = 6/8.0f; 
				cu = 0.0625f;			du = 1/12.0f;
				ba = bd = 64;
				break;
				
				case 0:
				ma = ma_cow;
				au = 6/8.0f; 			bu = 4/8.0f; 
				cu = 1/8.0f; 			du = 1/6.0f;
				ba = bd = 128;
				break;
				
				case 8:
				ma = ma_penguin1;
				au = 6/8.0f; 			bu = 4/12.0f; 
				cu = 1/16.0f;			du = 0.08203125f;
				ba = bd = 64; bd = 63;
				break;
				
				case 9:
				ma = ma_penguin2;
				au = 6/8.0f; 			bu = 4/12.0f; 
				cu = 1/16.0f;			du = 0.08203125f;
				ba = bd = 64; bd = 63;
				break;
				
				case 10:
				ma = ma_penguin3;
				au = 6/8.0f; 			bu = 4/12.0f; 
				cu = 1/16.0f;			du = 0.08203125f;
				ba = bd = 64; bd = 63;
				break;
				
				case 11:
				ma = ma_monkey;
				au = 4/8.0f; 			bu = 8/12.0f; 
				cu = 1/16.0f;			du = 1/12.0f;
				ba = bd = 64;
				break;
				
				
				case 5:
				ma = ma_meerkat1;
				au = 6/8.0f; 			bu = 2/12.0f; 
				cu = 1/16.0f;			du = 0.08203125f;
				ba = bd = 64; bd = 63;
				break;
				
				case 6:
				ma = ma_meerkat2;
				au = 6/8.0f; 			bu = 2/12.0f; 
				cu = 1/16.0f;			du = 0.08203125f;
				ba = bd = 64; bd = 63;
				break;
				
				case 7:
				ma = ma_meerkat3;
				au = 6/8.0f; 			bu = 2/12.0f; 
				cu = 1/16.0f;			du = 0.08203125f;
				ba = bd = 64; bd = 63;
				break;
				
				case 12:
				ma = ma_alien;
				au = 3/8.0f; 			bu = 8/12.0f; 
				cu = 1/8.0f; 			du = 1/6.0f;
				ba = bd = 128;
				// The alien circles with radius 6 around its path point, one turn per pass of
				// progress.
				digit = (6 * (float)System.Math.Sin(ma.progress*2*PI));
				digit2 = (6 * (float)System.Math.Cos(ma.progress*2*PI));
				break;
				
				default:
				return;
			}
			
			// While ma.delay is positive the animal is frozen; delay drops 0.1 per call without
			// FPS scaling, so a delay of 20 lasts 200 calls.
			int k = 1;
			if(ma.delay>0)
			{
				ma.delay-= 0.1f;
				if(ma.delay<0) ma.delay =0;
				k = 0;
			}
			
			// The position uses progress before this call's advance, clamped to 1, and is linearly
			// interpolated from (sx, sy) to (ex, ey).
			float at = ma.progress;
			if(at>1) at = 1;
			float ar = ma.speed;
			
			float es = ma.sx + (ma.ex-ma.sx)*at;
			float et = ma.sy + (ma.ey-ma.sy)*at;
			
			if(k!=0)
			{
				// After passing 1, progress restarts at 0 with a pause of 20, except for the alien
				// (id 12), which loops with no pause.
				ma.progress+= ar/limeFPSScaleFactor;
				if(ma.progress>1)
				{
					ma.progress = 0;
					ma.delay = 20;
					if(animalToDraw==12) ma.delay = 0;
				}
			}
			
	
			// Meerkats and penguins use 8 frames laid out as 4 columns by 2 rows, e.g. progress
			// 0.7 gives frame 5, so column 1 and row 1.
			switch(animalToDraw)
			{
			case 5:
			case 6:
			case 7:
				au+=cu*(((int)(ma.progress*8))%4);
				bu+=1/12.0f*(int)((ma.progress*8)/4);
				break;
			case 8:
			case 9:
			case 10:
				au+=cu*(((int)(ma.progress*8))%4);
				bu+=1/12.0f*(int)((ma.progress*8)/4);
				break;
			default:
				// Other animals step one cell to the right per eighth of progress, e.g. the bear
				// at progress 0.5 moves au from 0.5 to 0.75; the cow and the alien keep a single
				// frame.
				if(animalToDraw!=12 && animalToDraw!=0) au+=cu*(int)(ma.progress*8);
				break;
			}
			
			if(animalToDraw==0)
			{
			limeDrawRotSprite(ref scaledTexture,es+digit,et+digit2,ba,bd,au,bu,cu,du,0,ref fadeColRGB);
			}
			else if(animalToDraw==12) limeDrawRotSprite(ref scaledTexture,es+digit,et+digit2,ba,bd,au,bu,cu,du,0,ref fadeColRGB);
			else limeDrawRotSprite(ref scaledTexture,es+digit,et+digit2,ba,bd,au,bu,cu,du,0,ref fadeColRGB);
		}
	
		/// <summary>
		/// Counts 9-float node records up to the first record whose first value is -1; the array
		/// must contain that terminator, e.g. two nodes then -1 at index 18 gives 2.
		/// </summary>
		int getNumberOfNodes(ref float[] nodes)
		{
			int wq = 0;
			while(nodes[wq*9]!=-1)
			{
				wq++;
			}
			
			return wq;
		}
		
		/// <summary>
		/// Reads node showMapNode of the current world's path and returns its interpolated
		/// position, half its interpolated size and a walking wobble; only the caller whose z
		/// matches the node's layer value advances the path.
		/// </summary>
		void getMapData(out float x,out float y,out float size,out float r, int z,out int draw, out int inverted)
		{	
			int wq = 0;
			float speed = 1;
			float b1,c1,d1,e1;
			float ch;
			float[] nodes;

			float walk = 0;
			
			nodes = Game.nodes[currentWorld];
		
			wq = getNumberOfNodes(ref nodes);
			
	
			// Record layout: start x, start y, end x, end y, start size, end size, a rate
			// multiplier for updateProgress, a layer id compared with z, and an inverted flag.
			b1 = nodes[showMapNode*9];
			c1 = nodes[showMapNode*9+1];
			d1 = nodes[showMapNode*9+2];
			e1 = nodes[showMapNode*9+3];
			
			float u1 = nodes[showMapNode*9+4];
			float v1 = nodes[showMapNode*9+5];
			float p1 = nodes[showMapNode*9+6];
			ch = nodes[showMapNode*9+7];
			inverted = (int)nodes[showMapNode*9+8];
			

			// The outputs use progress from before this call's update, so they trail the advance
			// by one call.
			x = lerp(b1,d1,showMapProgress);
			y = lerp(c1,e1,showMapProgress);
			size = lerp(u1,v1,showMapProgress)*0.5f;
			
			// The wobble has amplitude 0.01 and 20 cycles per showMapWalkProgress loop, and is
			// forced to 0 when the node is exactly at its start or end.
			walk = 0.01f*(float)System.Math.Sin(20 * showMapWalkProgress * 2 * PI);
			if(showMapProgress ==1 || showMapProgress==0) walk = 0;
			r = walk;
			
			float progress= 0;
			if(z == ch)
			{
				progress = updateProgress(ref showMapProgress,ref speed, 1.5f*p1);
				draw = 1;
			}
			else draw = 0;
			
			// When updateProgress reports 1 the walk moves to the next node at progress 0; on the
			// final node progress is left as is, so the path stops there.
			if(progress == 1)
			{
				if(showMapNode + 1 < wq)
				{
					showMapNode++;
					showMapProgress = 0;
				}
			}
		}
		
		/// <summary>
		/// Places the path marker just short of the end of the world's last node and makes that
		/// world current; a world with no nodes leaves showMapNode at -1.
		/// </summary>
		void goToWorld(int w)
		{
			int i;
			float[] nodes = Game.nodes[w];
			i = getNumberOfNodes(ref nodes);
			
			showMapNode = i-1;
			showMapProgress = 0.9998f;
			currentWorld = w;
		}
		
		
		
		void updateArrows()
		{
			// Loops arrowProgress over [0, 1), taking 100 calls per cycle at a scale factor of 1.
			arrowProgress+=0.01f/limeFPSScaleFactor;
			
			if(arrowProgress>1)
			{
				arrowProgress-=1;
			}
		}
		
		void drawArrow(int x,int y,int column)
		{
			// The absolute sine bounces the arrow up to 20 pixels, twice per arrowProgress cycle.
			float yOfs = 20*(float)Math.Abs(System.Math.Sin(arrowProgress*2*PI));
			

			int spriteSize = 128;
			// column picks a 128-pixel cell across a 1024-pixel-wide atlas, e.g. column 2 gives u
			// = 0.25, in the row starting at v = 0.5.
			limeDrawSprite(ref scaledTexture,x-spriteSize/2,y-spriteSize/2 - yOfs,spriteSize,spriteSize,128*column/1024f,0.5f,0.125f,1/6.0f,ref fadeColRGB);
		}
		
		/// <summary>
		/// Draws the freeplay world map, handles taps on it, and performs the pending state change
		/// once the fade-out completes.
		/// </summary>
		void showMapFreeplay()
		{
			string textz;
			
			int draw;
			
			bool purchased = false;
			
			int ax = limeScreenWidth/2 - 160;
				
			if(limeIsPlaying(ref sfxs[SFX_COINS])) limeStopSound(ref sfxs[SFX_COINS]);
			
			// Clouds drift slowly and wrap from 320 back to -128.
			mapCloudsProgress+=0.05f/limeFPSScaleFactor;
			mapCloudsProgress2+=0.05f/limeFPSScaleFactor;
			mapCloudsProgress3+=0.05f/limeFPSScaleFactor;
			if(mapCloudsProgress>=320) mapCloudsProgress = -128;
			if(mapCloudsProgress2>=320) mapCloudsProgress2 = -128;
			if(mapCloudsProgress3>=320) mapCloudsProgress3 = -128;
			
			// Advances by 0.004 per call without FPS scaling, so a walk cycle takes 250 calls.
			showMapWalkProgress+=4/1000.0f;
			if(showMapWalkProgress>1) showMapWalkProgress-=1;
			
			
			
			doCheck(1111);
			
			limeVECTOR4 col = fadeColRGB;
			limeVECTOR4 col2 = fadeColRGB; 
			col.x = col2.y = fadeColRGB.z = currentFade;
			fadeColRGB.w = 1;
			limeDrawSprite(ref freeplayMapTexture,0,0,960,544,0,0,1,1,ref fadeColRGB);

			drawMapAnimal(12);
			drawMapAnimal(6);
			drawMapAnimal(7);
			drawMapAnimal(5);
			drawMapAnimal(8);
			drawMapAnimal(9);
			drawMapAnimal(10);
			drawMapAnimal(11);
			drawMapAnimal(4);
			drawMapAnimal(0);
			
			// The sand overlays are drawn after the animals so they cover them.
			limeDrawSprite(ref sandOverlayTexture,832,350,128,64,0.0f,0.0f,1.0f,0.4f,ref fadeColRGB);
			limeDrawSprite(ref sandOverlayTexture,768,128,96,96,0.0f,0.4f,0.75f,0.6f,ref fadeColRGB);
			
	
			
			// Worlds 1 to 5 each show a padlock while locked in savegame.unlockedWorlds, or a
			// bouncing arrow once unlocked; world 0 always gets an arrow.
			if(savegame.unlockedWorlds[2]==0)
			{
				limeDrawSprite(ref scaledTexture,723 + padox,343 + padoy,128,128,0.625f,0.5f,0.125f,1/6.0f,ref fadeColRGB);	
			}
			else
			{
				drawArrow(755,355,0);
			}
			
			if(savegame.unlockedWorlds[1]==0)
			{
				limeDrawSprite(ref scaledTexture,133 + padox,153 + padoy,128,128,0.625f,0.5f,0.125f,1/6.0f,ref fadeColRGB);
			}
			else
			{
				drawArrow(165,185,1);
			}
			
			if(savegame.unlockedWorlds[5]==0)
			{
				limeDrawSprite(ref scaledTexture,548 + padox,63 + padoy,128,128,0.875f,0.5f,0.125f,1/6.0f,ref fadeColRGB);
			}
			else
			{
				drawArrow(580,85,3);
			}
			
			if(savegame.unlockedWorlds[3]==0)
			{
				limeDrawSprite(ref scaledTexture,793 + padox,183 + padoy,128,128,0.625f,0.5f,0.125f,1/6.0f,ref fadeColRGB);			
			}
			else
			{
				drawArrow(825,215,2);
			}
			
			if(savegame.unlockedWorlds[4]==0)
			{
				limeDrawSprite(ref scaledTexture,313 + padox,88 + padoy,128,128,0.875f,0.5f,0.125f,1/6.0f,ref fadeColRGB);
			}
			else
			{
				drawArrow(395,70,2);
			}
			
			drawArrow(300,450,0);
			
			limeDrawSprite(ref scaledTexture,8,6,100,100,0.6386719f,0.18489583f,0.09765625f,0.13020833f,ref fadeColRGB);
			
			
			draw = 1;
			// draw is set to 1 just above, so only currentWorld decides which world marker is
			// drawn.
			if(currentWorld == 0 && draw != 0)
			{
				limeDrawSprite(ref scaledTexture,118,385,148,127,0.30273438f,0.8333333f,0.14453125f,0.16536458f,ref fadeColRGB);
			}
			if(currentWorld == 1 && draw != 0)
			{
				limeDrawSprite(ref scaledTexture,176,149,128,127,0.5f,0.8333333f,0.125f,0.16536458f,ref fadeColRGB);
			}
			if(currentWorld == 2 && draw != 0)
			{
				limeDrawSprite(ref scaledTexture,609,298,128,127,0.625f,0.8333333f,0.125f,0.16536458f,ref fadeColRGB);
			}
			if(currentWorld == 3 && draw != 0)
			{
				limeDrawSprite(ref scaledTexture,676,158,128,127,0.625f,0.8333333f,0.125f,0.16536458f,ref fadeColRGB);
			}
			if(currentWorld == 4 && draw != 0)
			{
				limeDrawSprite(ref scaledTexture,347,93,128,127,0.75f,0.8333333f,0.125f,0.16536458f,ref fadeColRGB);
			}
			if(currentWorld == 5 && draw != 0)
			{
				limeDrawSprite(ref scaledTexture,566,71,128,127,0.875f,0.8333333f,0.125f,0.16536458f,ref fadeColRGB);
			}
			
			
			// Locked worlds show their unlock price; unlocked ones show progress out of 6 (out of
			// 5 for world 5), forced to the maximum once the world is flagged finished.
			int mr;
			if(savegame.unlockedWorlds[2]==0)
			{
				textz = worldsToUnlockPrices[2].ToString();
				DrawFONTOutline(ref Font26,ref textz,755,375,1.0f,1,ref fadeColRGB);
			}
			else
			{
				mr = extras.worldsFinished[2]!=0 ? 6 : extras.worldsProgress[2];
				
				textz = (mr)+"/6";
				DrawFONTOutline(ref Font26,ref textz,755,375,1.0f,1,ref fadeColRGB);
			}
			
			if(savegame.unlockedWorlds[1]==0)
			{
				textz = worldsToUnlockPrices[1].ToString();
				DrawFONTOutline(ref Font26,ref textz,165,185,1.0f,1,ref fadeColRGB);
			}
			else
			{
				mr = extras.worldsFinished[1]!=0 ? 6 : extras.worldsProgress[1];
				textz = (mr)+"/6";
				DrawFONTOutline(ref Font26,ref textz,165,205,1.0f,1,ref fadeColRGB);
			}
			
			if(savegame.unlockedWorlds[5]==0)
			{
				textz = worldsToUnlockPrices[5].ToString();
				DrawFONTOutline(ref Font26,ref textz,580,95,1.0f,1,ref fadeColRGB);
			}
			else
			{
				mr = extras.worldsFinished[5]!=0 ? 5 : extras.worldsProgress[5];
				textz = (mr)+"/5";
				DrawFONTOutline(ref Font26,ref textz,580,95,1.0f,1,ref fadeColRGB);
			}
			
			if(savegame.unlockedWorlds[3]==0)
			{
				textz = worldsToUnlockPrices[3].ToString();
				DrawFONTOutline(ref Font26,ref textz,825,215,1.0f,1,ref fadeColRGB);
			}
			else
			{
				mr = extras.worldsFinished[3]!=0 ? 6 : extras.worldsProgress[3];
				textz = (mr)+"/6";
				DrawFONTOutline(ref Font26,ref textz,825,225,1.0f,1,ref fadeColRGB);
			}
			
			if(savegame.unlockedWorlds[4]==0)
			{
				textz = worldsToUnlockPrices[4].ToString();
				DrawFONTOutline(ref Font26,ref textz,345,120,1.0f,1,ref fadeColRGB);
			}
			else
			{
				mr = extras.worldsFinished[4]!=0 ? 6 : extras.worldsProgress[4];
				textz = (mr)+"/6";
				DrawFONTOutline(ref Font26,ref textz,395,80,1.0f,1,ref fadeColRGB);
			}
			
			drawBigButtonWithColor(4,limeScreenWidth-45,limeScreenHeight-45,0,ref fadeColRGB,1);
			
			doCheck(1115);
			
			// Taps are handled only while no shop is shown or animating.
			if(shopDraw==0 && shopCurrentProgress ==0)
			{
				doCheck(995);
				// Only a new touch counts (no touch on the previous frame) in the 64-pixel
				// bottom-right corner; it fades out toward the mode select.
				if(limeLastTouchScreenX[0]==-1 && limeTouchScreenX[0]>limeScreenWidth-64 && 
						limeTouchScreenY[0]>limeScreenHeight-64)
				{
					if(!settings.soundsDisabled) limePlaySound(ref 	sfxs[SFX_MENU_CONFIRM],1.0f,1,0);
					targetFade = 0;
					mapNextState = GAMESTATE_MODESELECT;
				}
				else if(isBoxClicked(35,395,470,150))
				{
					// World 0 needs no unlock, so tapping it selects it and arms runLevel at once.
					if(!settings.soundsDisabled) limePlaySound(ref 	sfxs[SFX_PADLOCK1],1.0f,1,0);
					purchased = true;
					
					if(!settings.soundsDisabled) limePlaySound(ref 	sfxs[SFX_MENU_CONFIRM],1.0f,1.0f,0);
					
					
					
					goToWorld(0);
					runLevel = 1;
				}
				else if(isBoxClicked(580,325,300,200))
				{
					// For a locked world the shop opens on the unlock page for that world, and the
					// marker still moves there with goToWorld.
					if(savegame.unlockedWorlds[2]==0 && !purchased)
					{
					if(!settings.soundsDisabled) limePlaySound(ref 	sfxs[37],1.0f,1,0);
						runLevel = 0;
						showShop(0);
						shopThisPage = PAGE_UNLOCK_WORLD;
						shopNextPage = 0;
						worldToUnlock = 2;
						// Clearing the touch keeps the same tap from acting again on the next
						// frame.
						limeTouchScreenX[0] = limeTouchScreenY[0] = -1;
						goToWorld(2);
					}
					else
					{
						if(!settings.soundsDisabled) limePlaySound(ref 	sfxs[31],1.0f,1,0);
						goToWorld(2);
						runLevel = 1;
					}
				}
				else if(isBoxClicked(0,170,310,190))
				{
					if(savegame.unlockedWorlds[1]==0 && !purchased)
					{
					if(!settings.soundsDisabled) limePlaySound(ref 	sfxs[37],1.0f,1,0);
						runLevel = 0;
						showShop(0);
						shopThisPage = PAGE_UNLOCK_WORLD;
						shopNextPage = 0;
						worldToUnlock = 1;
						limeTouchScreenX[0] = limeTouchScreenY[0] = -1;
						goToWorld(1);
					}
					else
					{
						if(!settings.soundsDisabled) limePlaySound(ref 	sfxs[31],1.0f,1,0);
						goToWorld(1);
						runLevel = 1;
					}
					
				}
				else if(isBoxClicked(690,135,270,190))
				{
					if(savegame.unlockedWorlds[3]==0 && !purchased)
					{
						if(!settings.soundsDisabled) limePlaySound(ref 	sfxs[37],1.0f,1,0);
						runLevel = 0;
						showShop(0);
						shopThisPage = PAGE_UNLOCK_WORLD;
						shopNextPage = 0;
						worldToUnlock = 3;
						limeTouchScreenX[0] = limeTouchScreenY[0] = -1;
						goToWorld(3);
					}
					else
					{
						if(!settings.soundsDisabled) limePlaySound(ref 	sfxs[31],1.0f,1,0);
						goToWorld(3);
						runLevel = 1;
					}
				}
				else if(isBoxClicked(250,45,210,160))
				{
					if(savegame.unlockedWorlds[4]==0 && !purchased)
					{
					if(!settings.soundsDisabled) limePlaySound(ref 	sfxs[37],1.0f,1.0f,0);
						showShop(0);
						shopThisPage = PAGE_UNLOCK_WORLD;
						shopNextPage = 0;
						worldToUnlock = 4;
						limeTouchScreenX[0] = limeTouchScreenY[0] = -1;
						goToWorld(4);
					}
					else
					{
						if(!settings.soundsDisabled) limePlaySound(ref 	sfxs[31],1.0f,1,0);
						goToWorld(4);
						runLevel = 1;
					}
					
				}
				else if(isBoxClicked(500,0,180,200))
				{
					if(savegame.unlockedWorlds[5]==0 && !purchased)
					{
					if(!settings.soundsDisabled) limePlaySound(ref 	sfxs[37],1.0f,1,0);
					runLevel = 0;
						showShop(0);
						shopThisPage = PAGE_UNLOCK_WORLD;
						shopNextPage = 0;
						worldToUnlock = 5;
						limeTouchScreenX[0] = limeTouchScreenY[0] = -1;
						goToWorld(5);
					}
					else
					{
						if(!settings.soundsDisabled) limePlaySound(ref 	sfxs[31],1.0f,1,0);
						goToWorld(5);
						runLevel = 1;
					}
				}
				else if(runLevel != 0)
				{
					// Reached only on a call where none of the boxes above matched, so a world
					// chosen on one tap starts on a later call; purchased is a local reset each
					// call and is false here.
					doCheck(77);
					runLevel = 0;
					if(savegame.unlockedWorlds[currentWorld]!=0 || currentWorld == 0 || purchased)
					{
						currentStage = extras.worldsProgress[currentWorld];
						
						// With no lives left, the shop opens on page 46 and the game pauses
						// instead of starting the level.
						if(!(lives>0))
						{
							shopThisPage = 46;
							shopNextPage = 46;
							resetTouch();
							showShop(0);
							gamePaused = 1;
				
				 drawAMLockedDelay = -1;		
						}
						else
						{	
							// Starting a level only sets up the fade-out; the switch happens below
							// once the fade is down.
							targetFade = 0;
							mapNextState = 7;
						}
					}
					
				}
			}
			
			
			int rt = extras.worldsFinished[0]!=0 ? 6 : extras.worldsProgress[0];
			textz = (rt)+"/6";
			DrawFONTOutline(ref Font26,ref textz,300,465,1.0f,1,ref fadeColRGB);
			
			
			doCheck(599);
			// After the fade-out is reported, the switch waits until the third such call, then
			// resets cntfix.
			if(isFadedDownLeaving())
			{
				doCheck(500);
				
				cntfix++;
				if(cntfix==3)
				{
					cntfix = 0;
					if(mapNextState == GAMESTATE_GRIDS_SLIDEIN)
					{
						preloadLevelAssets();
						switchGameState(GAMESTATE_GRIDS_SLIDEIN);		
						targetFade = 1;	
						currentFade = 0;
						CurrentTask = TASK_MAIN;
								int i;
							// Each level hint is shown once: its flag in savegame.hintsDisplayed
							// is set before the page opens.
							i = isNewLevelDescription(1);		if(i!=0 && savegame.hintsDisplayed[i]==0) 
							{
								savegame.hintsDisplayed[i] = 1; 
    							showPage(6);
							}
						// The freeplay background starts at 0 and then cycles 0, 1, 2 with each
						// level started from the map.
						if(freeplayBackground==-1)
						{
							freeplayBackground = 0;
						}
						else
						{
							freeplayBackground = (freeplayBackground+1)%3;
						}
						
								
					}
					else
					{
						// Any other mapNextState leads back to the mode select.
						switchGameState(GAMESTATE_MODESELECT);		
						CurrentTask = TASK_MAINMENU;
						targetFade = 1;	
						currentFade = 0;
						preloadAssets(0);
						reminderCnt = (reminderCnt+1)%4;
						showAnimals();
					}
				}
			}
			
			// The currency is shown with its fractional part truncated.
			int integerPart = (int)currentCurrency;
			textz = integerPart+"";
			DrawFONTOutline(ref Font54,ref textz,111,14,0.0f,1,ref fadeColRGB);
			
			// Advancing the arrows after drawing means the next call's arrows use the new phase.
			updateArrows();

		}
	}
}
