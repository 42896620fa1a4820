/*
 * Draws the animated menu backdrop (sky strips, drifting clouds, a rotating planet and animals
 * that rise, bob and sink), runs the mode-select screen each frame, and renders the hiscore, help
 * and submenu panels of Game. drawBackground picks a vertical offset for drawBackgroundAt, which
 * draws the layers and then passes each animal by ref to drawAnimals, so an animal's frame
 * counter, delay and progress only advance on frames where the backdrop is actually drawn.
 * Task_ModeSelect reads single-frame touches, records a nextState, starts a fade-out, and once the
 * fade has sat at zero for three frames switches CurrentTask according to gameState. The panels
 * talk to the rest of the game only through shared fields such as shopNextPage, targetFade,
 * gamePaused and mainMenuCurrentMenu. Per-frame speeds are divided by limeFPSScaleFactor so motion
 * per second stays the same at other frame rates.
 */
using System;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;

namespace Sample
{
	public partial class Game
	{
	
		/// <summary>
		/// Advances one animal's animation and slide, then draws it. animation counts from 0 past
		/// 256 in steps of 1/limeFPSScaleFactor, but only while delay is exactly 0. The frame index
		/// is animation/8, so one cycle spans frames 0 to 32. Past 256 the counter wraps to 0 and
		/// setAnimalDelay starts a pause. currentProgress moves toward targetProgress at
		/// debugValSpeed per scaled frame; on arrival it is clamped and a new delay is set.
		/// </summary>
		private void drawAnimals (ref ANIMAL animal)
		{
			float texCol;
			float texRow;
			int frameWidth;
			int frameHeight;
			
			// hide in game
			if (isInGame ())
				return;	
			
			float posx;
			float posy;
			float currentProgress;
			
			int currentAnimation;
			int nextAnimation;
			

			// This is sampled before the increment so that a crossing from frame 1 to frame 2 can
			// be detected below.
			currentAnimation = (int)((animal.animation) / 8.0f);
			
			if (animal.delay == 0.0f)
				animal.animation += 1.0f / limeFPSScaleFactor;
			if (animal.animation > 8 * 32) {
				animal.animation = 0.0f;
				setAnimalDelay (ref animal);
			}
			
			nextAnimation = (int)((animal.animation) / 8.0f);
			
			// The sound fires once per cycle, when the index first reaches frame 2, and only while
			// the animal is fully risen. Example: animation 15.9 (frame 1) plus 0.2 gives 16.1
			// (frame 2), which triggers the sound.
			if (currentAnimation == 1 && nextAnimation == 2) {
				// play sound on start animation
				
				if(animal.currentProgress == 1.0f)
				if (!settings.soundsDisabled) {
					switch (animal.type) {						
					case ANIMAL_CAT:
						limePlaySound(ref sfxs[SFX_CAT], 1.0f, 1.0f, 0);
						break;
					case ANIMAL_ELEPHANT:
						limePlaySound(ref sfxs[SFX_ELEPHANT], 1.0f, 1.0f, 0);
						break;
					case ANIMAL_FROG:
						limePlaySound(ref sfxs[SFX_CHICK], 1.0f, 1.0f, 0);
						break;
					case ANIMAL_KEEPER:
						limePlaySound(ref sfxs[SFX_ZOO], 1.0f, 1.0f, 0);
						break;
					case ANIMAL_MONKEY:
						limePlaySound(ref sfxs[SFX_ZEBRA], 1.0f, 1.0f, 0);
						break;
					}						
				}
	
			}			
			
			int j = 0;
			// Frames above 7 collapse to frame 0, so only the first 64 counts of each 256-count
			// cycle animate and the rest hold still. Example: animation 100 gives 12, which
			// becomes 0.
			currentAnimation = (int)(animal.animation / 8.0f);
			if (currentAnimation > 7) {
				currentAnimation = j;
						
			}
			currentProgress = animal.currentProgress;
			
			// Column and row in a 4x4 sheet. The division is integer before conversion, so frame 5
			// gives column 1 and row 1, which is UV (0.25, 0.25) for the frog.
			texCol = currentAnimation % (4);
			texRow = currentAnimation / 4;
			
			// Horizontal position eases from sx to ex through smoothstep and is shifted right by
			// 320.
			posx = 320 + lerp (animal.sx, animal.ex, smoothstep (currentProgress));

			// While rising, the first 90% of progress eases from sy to ey+debugValOffset. The
			// factor 1.111 stretches 0..0.9 to about 0..1. The last 10% is rescaled by 10 and
			// settles back onto ey, which gives an overshoot. Example: progress 0.95 gives
			// (0.05)*10 = 0.5, halfway back from the overshoot. Sinking or resting animals use a
			// plain ease between sy and ey.
			if (animal.targetProgress > animal.currentProgress) {
				if(animal.currentProgress < 0.9f)
				posy = lerp (animal.sy, animal.ey + debugValOffset, smoothstep (currentProgress*1.111f));				
				else
				{
				currentProgress = (currentProgress-0.9f)*10;					
				posy =  lerp (animal.ey + debugValOffset, animal.ey, smoothstep (currentProgress));				
				}				
			} else {
				posy = lerp (animal.sy, animal.ey, smoothstep (currentProgress));
			}	

			// This converts the centre to the top-left corner of a 256 frame. The later +65 and
			// -50 net +15, and locked games drop another 50 to match drawBackground's upward
			// shift. isZooSignTouched repeats this arithmetic, so both must change together.
			posx -= 128;
			posy -= 128;
			
			posy += 65;
			if(!isGameUnlocked())
			{
			posy -= 50;
			}
			posy -= 50;

			// 256 is the default frame size. The keeper and the monkey switch to 128 and add 64 to
			// x and y so they stay centred in the same 256 box.
			frameWidth = 256;
			frameHeight = 256;
			switch (animal.type) {						
				// The cat uses the right half of catTexture and the elephant the left half. The
				// cat also lays three 320-wide grass strips, 960 px in all, at posy+160, so the
				// grass rises and sinks with the cat.
				case ANIMAL_CAT:
					limeDrawSprite(ref catTexture, posx, posy, frameWidth, frameHeight, 0.5f, 0.0f, 0.5f, 1.0f, ref col);

					limeDrawSprite(ref grassTexture, 0, posy+160, 320, 128, 0.0f, 0.0f, 1.0f, 1.0f, ref col);
					limeDrawSprite(ref grassTexture, 320, posy+160, 320, 128, 0.0f, 0.0f, 1.0f, 1.0f, ref col);
					limeDrawSprite(ref grassTexture, 320+320, posy+160, 320, 128, 0.0f, 0.0f, 1.0f, 1.0f, ref col);
					break;
				case ANIMAL_ELEPHANT:
					limeDrawSprite(ref catTexture, posx, posy, frameWidth, frameHeight, 0.0f, 0.0f, 0.5f, 1.0f, ref col);
					break;
				case ANIMAL_FROG:
					limeDrawSprite(ref splashChickMonkeyTexture, posx, posy, frameWidth, frameHeight, texCol*1.0f/4, texRow*1.0f/4, 0.25f, 0.25f, ref col);
					break;
				case ANIMAL_KEEPER:
					posx += 64;
					posy += 64;					
					// The keeper and the monkey read an 8x8 grid, in rows 4 and 5 respectively,
					// with column frame/8. Example: frame 3 gives u = 0.375.
					texRow = 4.0f/8;
					texCol = currentAnimation/8.0f;

					frameWidth = 128;
					frameHeight = 128;
					limeDrawSprite(ref splashChickMonkeyTexture, posx, posy, frameWidth, frameHeight, texCol, texRow, 0.125f, 0.125f, ref col);
					break;
				case ANIMAL_MONKEY:
					posx += 64;
					posy += 64;					
					texRow = 4.0f/8+1.0f/8;
					texCol = currentAnimation/8.0f;

					frameWidth = 128;
					frameHeight = 128;
					limeDrawSprite(ref splashChickMonkeyTexture, posx, posy, frameWidth, frameHeight, texCol, texRow, 0.125f, 0.125f, ref col);
					break;
				case ANIMAL_SIGN:
					limeDrawSprite(ref splashBackgroundTexture, posx, posy, frameWidth, frameHeight, 0.25f, 0.0f, 0.5f, 0.5f, ref col);
					break;
				case ANIMAL_POLE:
					// The pole is drawn at three quarters size, 192x192.
					limeDrawSprite(ref splashBackgroundTexture, posx, posy, frameWidth*3.0f/4, frameHeight*3.0f/4, 0.25f, 0.5f, 0.375f, 0.375f, ref col);
					break;

			}			
			
			// The delay only counts down while the animal is at rest. It is clamped to exactly 0
			// because the animation step above tests delay == 0.0f.
			if (animal.currentProgress == animal.targetProgress) {
				if (animal.delay > 0.0f) {
					// count down
				animal.delay -= 1.0f / limeFPSScaleFactor;
					if(animal.delay <= 0.0f)
					{
						animal.delay = 0.0f;
					}
				}
			}
			// Overshooting steps are clamped to targetProgress so that the equality test above
			// holds on the next frame. Each clamp also restarts the delay through setAnimalDelay.
			if (animal.currentProgress> animal.targetProgress) {
				// move down				
				
				animal.currentProgress -= debugValSpeed /limeFPSScaleFactor ;
					
				if(animal.currentProgress < animal.targetProgress)
				{
					animal.currentProgress = animal.targetProgress;
					setAnimalDelay(ref animal);
				}
			}
			
			if (animal.currentProgress< animal.targetProgress) {
				// move up							
				animal.currentProgress += debugValSpeed /limeFPSScaleFactor ;
				if(animal.currentProgress >= animal.targetProgress)
				{
					animal.currentProgress = animal.targetProgress;
					setAnimalDelay(ref animal);
				}
			}						
		}
			
		
		/// <summary>
		/// Draws the full backdrop with its top-left corner at (x, y) using premultiplied alpha,
		/// then restores basic blending. Nothing is drawn when col is fully transparent, when level
		/// select has finished fading in, or in game while not paused. Because the cloud, planet
		/// and animal updates live here too, every early return also freezes their motion for that
		/// frame.
		/// </summary>
		private void drawBackgroundAt(int x, int y)
		{
            int i;
			
			limeEnableAlphaBlending_PreMultiply();
			
			// drawbackground
			if(col.w == 0.0f)
				return;
						
			// dont draw background during fade pass
			if(gameState == GAMESTATE_LEVELSELECT && currentFade == targetFade && targetFade == 1.0f)
				return;
			
			// in game, draw background only while paused
			if(isInGame() && gamePaused == 0)
				return;
			
			
			// Three 320-wide strips sample the same texture region and together cover 960 px.
			limeDrawSprite(ref splashBackgroundTexture, x, y, 320, 544, 0, 0,  0.125f, 0.9375f, ref col);     
			limeDrawSprite(ref splashBackgroundTexture, x+320, y, 320, 544, 0, 0,  0.125f, 0.9375f, ref col);     
			limeDrawSprite(ref splashBackgroundTexture, x+320+320, y, 320, 544, 0, 0,  0.125f, 0.9375f, ref col);     
			
			// draw clouds
			for (i = 0; i < 5; i++) {
				float cloudTexCoordY = 0;
			
				int type = clouds[i].type;
				switch (type) {
				case CLOUD_TYPE1:
					
					cloudTexCoordY = 0;
					limeDrawSprite (ref splashCloudsTexture, clouds[i].x, clouds[i].cy, 250, 128, 0.0f, (cloudTexCoordY), 1250.0f * 2.0f / 2560.0f, 1280.0f * 1.0f / 2560.0f, ref col);
					break;
				case CLOUD_TYPE2:
					cloudTexCoordY = 0.5f;
					limeDrawSprite (ref splashCloudsTexture, clouds[i].x, clouds[i].cy, 128, 128, 0.0f, cloudTexCoordY, 0.5f, 0.5f, ref col);
					break;
				}
										
				
				// A cloud moves right by speed per scaled frame. Once it passes the screen width
				// it respawns just off the left edge, at its own width, with a new height of y
				// plus a random offset below yrandomness.
				clouds[i].x += clouds[i].speed / limeFPSScaleFactor;
				if (clouds[i].x > limeScreenWidth) {
					//reldistribute
					clouds[i].cy = clouds[i].y + random.Next () % clouds[i].yrandomness;
					
					switch (type) {
					case CLOUD_TYPE1:
						clouds[i].x = -256;
						break;
					case CLOUD_TYPE2:
						clouds[i].x = -128; 
						break;
					}
					
				}
			}

			// draw rotated planet
			limeDrawRotSpriteLists(ref splashPlanetTexture, limeScreenWidth/2 + debugValx, limeScreenHeight+50+ debugValy-50, 1024, 1024, 0, 0, 1 , 1, rot, ref col); 
				
			// The rotation accumulates each frame and is reduced by about 2π once it reaches that
			// value, which keeps rot in roughly [0, 2π).
			rot += 1.0f * debugValRot / limeFPSScaleFactor;
			if (rot >= 3.1415f * 2.0f)
				rot -= 3.1415f * 2.0f;

			// draw animals
			drawAnimals (ref keeper);
			drawAnimals (ref toTheZooSign);
			drawAnimals (ref frog);
			drawAnimals (ref monkey);
			drawAnimals (ref chick);
			drawAnimals (ref cat);
			drawAnimals (ref elephant);
			limeEnableAlphaBlending_Basic();

		}

		/// <summary>
		/// Locked games shift the whole scene up 50 px; drawAnimals applies the same 50 itself, so
		/// the animals stay aligned.
		/// </summary>
		private void drawBackground()
		{
			if(isGameUnlocked())
			{
				drawBackgroundAt(0, 0);
			}
			else
				// shift a bit upwards
				drawBackgroundAt(0, -50);
		}

		
		/// <summary>
		/// Marks the first NUMLEVELS-1 puzzle entries unlocked, but only entry 0 of the animahjong
		/// locks. Task_LoadGeneralData calls this after loadExtras and before loadData and
		/// loadSettings.
		/// </summary>
		private void resetLevelLocks()
		{
			int i;
			for(i=0; i<NUMLEVELS-1; i++)
			{
				levelLocks[i].unlocked = 1;
				
				if (i == 0)
					animahjong_levelLocks[i].unlocked = 1;
			}
		}

		/// <summary>
		/// One-shot setup that runs the init steps in order, loads stored data and settings, builds
		/// level 0, then hands control to the splash task with SPLASHDELAY and sets the state to
		/// GAMESTATE_INITSHUFFLE. Sounds are loaded last.
		/// </summary>
		private void Task_LoadGeneralData ()
		{
			gameWon = 0;
			
			initAnimahjong();
			
			initFlyingCurrency();
			
			initSnowflakes();
			
			resetExtras ();
			
			resetExtras ();
			
			loadExtras ();
			
			resetLevelLocks();

			loadData ();
				
			loadSettings ();

			currentLevel = 0;

			initLevel ();

			CurrentTask = TASK_SPLASH;

			delay = SPLASHDELAY;
			
			switchGameState(GAMESTATE_INITSHUFFLE);
			
			loadSounds();
		}

		private void drawFakeAdvert()
		{
		}

		//level are 1-based preconverted
		private void drawTreasureHuntHiscoreEntries(float cx, float cy, int level)
		{
			// Lists NUMLEVELS-1 scores in two columns of ten, at x 60 and 370 relative to cx-320,
			// with 26 px rows. The entry index is (level-1)*(NUMLEVELS-1)+i. For example, if
			// NUMLEVELS-1 were 20, level 2 with i=3 reads entry 23 and is labelled LEVEL 24. A
			// score of 0 shows "--" and is left out of the total.
			int i;
			int total;
			total = 0;
			
			for(i=0; i<NUMLEVELS-1; i++)
			{

				int c = 60;
				if(i >= 10)
					c = 370;
				
				string se;
				se = "LEVEL " + ((level-1)*(NUMLEVELS-1)+i+1);
				DrawFONTOutline(ref Font26, ref se, c + cx-320, 10+cy + (i%10)*26, 0, 1, ref fadeCol);
				if(levelLocks[(level-1)*(NUMLEVELS-1)+i].score == 0)
				{
					se = "--";
				}
				else
				{
					total+= levelLocks[(level-1)*(NUMLEVELS-1)+i].score;
					se = levelLocks[(level-1)*(NUMLEVELS-1)+i].score + "";
				}
				DrawFONTOutline(ref Font26, ref se, c + cx-320+170, 10+cy + (i%10)*26, 1, 1, ref fadeCol);
				
			}
			
			string s;
			s = "TOTAL: "+total;
			DrawFONTOutline(ref Font26, ref s, cx, cy+286, 1, 1, ref fadeCol);
		}
		
		
		
		private void drawAnimahjongHiscoreEntries(float cx, float cy, int level)
		{
			int i;
			int total;
			total = 0;
			
			// This covers one entry fewer than the puzzle table but keeps the same stride per
			// level. The test reduces to "locked or score 0", and either case shows "--" without
			// adding to the total.
			for(i=0; i<NUMLEVELS-1-1; i++)
			{

				int c = 60;
				if(i >= 10)
					c = 370;
				
				string se;
				se = "LEVEL " + ((level-1)*(NUMLEVELS-1)+i+1);
				DrawFONTOutline(ref Font26, ref se, c + cx-320, 10+cy + (i%10)*26, 0, 1, ref fadeCol);
				if(animahjong_levelLocks[(level-1)*(NUMLEVELS-1)+i].unlocked == 0
					|| (animahjong_levelLocks[(level-1)*(NUMLEVELS-1)+i].unlocked != 0
					&& animahjong_levelLocks[(level-1)*(NUMLEVELS-1)+i].score == 0))
				{
					se = "--";
				}
				else
				{
					total+= animahjong_levelLocks[(level-1)*(NUMLEVELS-1)+i].score;
					se = animahjong_levelLocks[(level-1)*(NUMLEVELS-1)+i].score + "";
				}
				DrawFONTOutline(ref Font26, ref se, c + cx-320+170, 10+cy + (i%10)*26, 1, 1, ref fadeCol);
				
			}
			
			string s;
			s = "TOTAL: "+total;
			DrawFONTOutline(ref Font26, ref s, cx, cy+286, 1, 1, ref fadeCol);
		}		

		
		/// <summary>
		/// A single small button at the panel's bottom edge closes the panel, clears the next page
		/// and fades back to main menu level 0.
		/// </summary>
		private void renderMonkeyFound(int cx, int cy, int w, int h, int currentHiscores, ref limeVECTOR4 tCol, int page)
		{
			limeEnableAlphaBlending_Basic();
			
			if(drawSmallButton(4, cx, cy+ (h)/2, 0, 0))
			{
				if (!settings.soundsDisabled)
					limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);

				hideShop ();
				shopNextPage = PAGE_NONE;
				
				targetFade = 0;
				mainMenuCurrentMenu = 0;
			}
		}
		
		/// <summary>
		/// currentHiscores picks the content. 0 shows the single treasure-hunt best score, 1 to 3
		/// show puzzle tables for worlds 1 to 3, and 4 shows the animahjong table.
		/// </summary>
		private void renderHiscores(float cx, float cy, int w, int h, int currentHiscores, ref limeVECTOR4 tCol, int page)
		{
			limeEnableAlphaBlending_Basic();
			
			string s;
			if(currentHiscores == 0)
			{
				s = "TREASURE HUNT";
				DrawFONTOutline(ref Font26, ref s, cx, cy-(h/2)+5, 1, 1, ref fadeCol);
				s = "HISCORE";
				DrawFONTOutline(ref Font26, ref s, cx, 220-28, 1, 1, ref fadeCol);
				if(freemodeHiscore > 0)
				{
					s  = freemodeHiscore + "";
				}
				else
				{
					s = "--";
				}
				DrawFONTOutline(ref Font16, ref s, cx, 214, 1, 1, ref fadeCol);
				
			}
			else if(currentHiscores == 1)
			{
				s = "PUZZLE QUEST";
				DrawFONTOutline(ref Font26, ref s, cx, cy-(h/2)+5, 1, 1, ref fadeCol);
				s = "BIRDIES BACKYARD";
				DrawFONTOutline(ref Font26, ref s, cx, cy-(h/2)+5+26, 1, 1, ref fadeCol);
				
				drawTreasureHuntHiscoreEntries(cx, cy-(h/2)+5+52, 1);
			}
			else if(currentHiscores == 2)
			{
				s = "PUZZLE QUEST";
				DrawFONTOutline(ref Font26, ref s, cx, cy-(h/2)+5, 1, 1, ref fadeCol);
				s = "PANDA SANDS";
				DrawFONTOutline(ref Font26, ref s, cx, cy-(h/2)+5+26, 1, 1, ref fadeCol);
				drawTreasureHuntHiscoreEntries(cx, cy-(h/2)+5+52, 2);
			}
			else if(currentHiscores == 3)
			{
				s = "PUZZLE QUEST";
				DrawFONTOutline(ref Font26, ref s, cx, cy-(h/2)+5, 1, 1, ref fadeCol);
				s = "RATTY ROCK";
				DrawFONTOutline(ref Font26, ref s, cx, cy-(h/2)+5+26, 1, 1, ref fadeCol);
				drawTreasureHuntHiscoreEntries(cx, cy-(h/2)+5+52, 3);
			}
			else if(currentHiscores == 4)
			{
				s = "ANIMAHJONG";
				DrawFONTOutline(ref Font26, ref s, cx, cy-(h/2)+5, 1, 1, ref fadeCol);
				drawAnimahjongHiscoreEntries(cx, cy-(h/2)+5+52, 1);
			}


							
			// The button image follows currentHiscores, but the next page follows page. Pressing
			// walks PAGE_HISCORES1 to PAGE_HISCORES5, and the last page fades out to main menu
			// level 0.
			int buttonImage = 0;
			
			s = "NEXT";
			buttonImage = BT_AGAIN;
			if(currentHiscores == 4)
			{
				s = "BACK";
				buttonImage = BT_EXIT;
			}
			if(drawBigButton(buttonImage, cx, cy+ (h)/2, 0, 0))
			{
				if (!settings.soundsDisabled)
					limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);

				hideShop ();
				switch (page) {
				case PAGE_HISCORES1:
					shopNextPage = PAGE_HISCORES2;
					break;
				case PAGE_HISCORES2:
					shopNextPage = PAGE_HISCORES3;
					break;
				case PAGE_HISCORES3:
					shopNextPage = PAGE_HISCORES4;
					break;
				case PAGE_HISCORES4:
					shopNextPage = PAGE_HISCORES5;
					break;
				case PAGE_HISCORES5:
					shopNextPage = PAGE_NONE;
					
					targetFade = 0;
					mainMenuCurrentMenu = 0;
					break;
				default:
					shopNextPage = PAGE_NONE;
					break;
				}
			}
		}
		
		private void renderModeHelp(int sx, int sy, ref char[] texts)
		{
			tcol.z =tcol.y = tcol.x = 1;
			
			tcol.w = currentFade;
		}
		
		/// <summary>
		/// Runs once per frame while mode select is current. The run fields are reset every frame
		/// and then restored from lastWorld/lastStage when lastWorld is not -1, so they are held
		/// fixed while this screen is open.
		/// </summary>
		private void Task_ModeSelect()
		{
			int nextState = 0;
			
			tcol.z =tcol.y = tcol.x = 1;
			
			tcol.w = currentFade;

			limeEnableAlphaBlending_Basic();





			totalScore = 0;

			currentWorld = 0;
			currentStage = 0;
			lastTarget = 0;
			treasuresState = 0;
			treasuresDelay = 0;
			mainMenuCurrentMenu = 0 ;
			mainMenuNextMenu = 0;
			mainMenuCurrentProgress = 0.0f;
			mainMenuTargetProgress = 0.0f;

			if(lastWorld != -1)
			{
				currentWorld = lastWorld;
				currentStage = lastStage;
				totalScore = savegame.totalScore;
			}
			

			drawBackground();

			// Three character tiles sit at the screen centre and at ±300 px, all on the same row.
			limeDrawSprite(ref splashChickMonkeyTexture, limeScreenWidth/2-128, MODESELECT_CENTERY-MODESELECT_DISTBETWEEN-128, 256, 256, 0.25f, 0.75f, 0.25f, 0.25f, ref tcol); 			
			limeDrawSprite(ref splashChickMonkeyTexture, limeScreenWidth/2-128-300, MODESELECT_CENTERY-MODESELECT_DISTBETWEEN-128, 256, 256, 0.0f, 0.75f, 0.25f, 0.25f, ref tcol); 			
			limeDrawSprite(ref splashChickMonkeyTexture, limeScreenWidth/2-128+300, MODESELECT_CENTERY-MODESELECT_DISTBETWEEN-128, 256, 256, 0.5f, 0.75f, 0.25f, 0.25f, ref tcol); 			
			
			drawBigButtonWithColor(1, limeScreenWidth/2-300, MODESELECT_CENTERY-MODESELECT_DISTBETWEEN, 0, ref tcol, 0);

			if(shopDraw == 0)
			{
				int doAction;
				
				doAction = ACTION_NONE;
				if(drawQuitToMainMenuButton(ref fadeCol))
				{
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);

				doAction = ACTION_QUITPRESSED;
				}
		
				switch(doAction)
			   {
				case ACTION_QUITPRESSED:
					targetFade = 0;
					switchGameState(GAMESTATE_MAINMENU);
				
					break;
				}
			}



			// The middle and right tiles get a lock sprite instead of a button while their mode is
			// still locked.
			if(!isAnimahjongUnlocked())
			{
				limeDrawSprite(ref scaledTexture, limeScreenWidth/2-64, MODESELECT_CENTERY-MODESELECT_DISTBETWEEN-64, 128, 128, 0.5f, 0.49739584f, 0.125f, 1.0f/6.0f, ref tcol);
			}
			else
				drawBigButtonWithColor(1, limeScreenWidth/2, MODESELECT_CENTERY-MODESELECT_DISTBETWEEN, 0, ref tcol, 0);
				
			
			if(!isPuzzleModeUnlocked())
			{
				limeDrawSprite(ref scaledTexture, limeScreenWidth/2-64 + 300, MODESELECT_CENTERY-MODESELECT_DISTBETWEEN-64, 128, 128, 0.5f, 0.49739584f, 0.125f, 1.0f/6.0f, ref tcol);
			}
			else
				drawBigButtonWithColor(1, limeScreenWidth/2 + 300, MODESELECT_CENTERY-MODESELECT_DISTBETWEEN, 0, ref tcol, 0);	


			// Each tile test fires only on the first frame of a touch, when the previous frame had
			// no touch (-1), inside a 128x128 box around the tile. It is also ignored while a shop
			// page is shown.
			if(shopDraw == 0)
			if(limeLastTouchScreenX[0] == -1 && limeTouchScreenX[0] > limeScreenWidth/2-300-64 && limeTouchScreenX[0] < limeScreenWidth/2-300+64 &&
			   limeTouchScreenY[0] > MODESELECT_CENTERY-MODESELECT_DISTBETWEEN-64 
						&& limeTouchScreenY[0] < MODESELECT_CENTERY-MODESELECT_DISTBETWEEN+64)			
			{
					int type;
					type = 0;
						
			
					initFallingObjects();
			
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);

                    // From the last world onward nothing starts, because type becomes nonzero and
                    // nextState stays 0. With no lives left, the no-lives page opens and the game
                    // pauses instead.
                    if (currentWorld >= (NUMWORLDS - 1))
                    {
                        type = NEXTGAME_COMING_SOON;
                    }

                    if (type == 0)
                    {
                        if (lives <= 0)
                        {
                            shopThisPage = PAGE_SHOP_NO_LIVES;
                            shopNextPage = PAGE_SHOP_NO_LIVES;
                            resetTouch();
                            showShop(0);
                            gamePaused = 1;
                            drawAMLockedDelay = -1;
                        }
                        else
                        {
                            nextState = TASK_GOTOLEVELSELECT;
                        }
						
                    }
                    // currentStage is zeroed here, so the TASK_GOTOLEVELSELECT case below always
                    // takes the map branch.
                    currentStage = 0;

            }

			if(shopDraw == 0)
			if(limeLastTouchScreenX[0] == -1 && limeTouchScreenX[0] > limeScreenWidth/2-64+300 && limeTouchScreenX[0] < limeScreenWidth/2+64+300 &&
			   limeTouchScreenY[0] > MODESELECT_CENTERY-MODESELECT_DISTBETWEEN-64 
						&& limeTouchScreenY[0] < MODESELECT_CENTERY-MODESELECT_DISTBETWEEN+64)			
			{
				if (!settings.soundsDisabled)
					limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
				initFallingObjects();
				
				if(!isPuzzleModeUnlocked())
				{
					shopThisPage = PAGE_PMLOCKED;
					shopNextPage = PAGE_PMLOCKED;
					resetTouch();
					showShop(0);
					gamePaused = 1;
					drawAMLockedDelay = -1;
				}
				else
				{
					nextState = TASK_GOTOPUZZLESELECT;
				}
			}

			
			// The middle tile's vertical box is measured from limeScreenHeight/2 rather than
			// MODESELECT_CENTERY.
			if(shopDraw == 0)
			if(limeLastTouchScreenX[0] == -1 && limeTouchScreenX[0] > limeScreenWidth/2-64 && limeTouchScreenX[0] < limeScreenWidth/2+64 &&
			   limeTouchScreenY[0] > limeScreenHeight/2-MODESELECT_DISTBETWEEN-64 
						&& limeTouchScreenY[0] < limeScreenHeight/2-MODESELECT_DISTBETWEEN+64)			
			{
				if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
				initFallingObjects();
				if(!isAnimahjongUnlocked())
				{
					shopThisPage = PAGE_AMLOCKED;
					shopNextPage = PAGE_AMLOCKED;
					showShop(0);
					gamePaused = 1;
					drawAMLockedDelay = -1;
				}
				else
				{
					nextState = TASK_GOTOANIMAHJONGSELECT;
				}
			}
			
			// the "to the zoo" sign, once it stands (drawAnimals draws it 256x256 at 320+ex-128, ey-128+15): a touch
			// on its middle opens the Zoo
			if(shopDraw == 0 && nextState == 0 && targetFade == 1.0f)
			if(toTheZooSign.currentProgress == 1.0f && toTheZooSign.targetProgress == 1.0f)
			if(limeLastTouchScreenX[0] == -1 && isZooSignTouched())
			{
				// The tap fires only once the sign is fully up, no other choice was made this
				// frame, and the screen is faded in.
				if (!settings.soundsDisabled)
					limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
				hideAnimals();
				switchGameState(GAMESTATE_ZOO);
				targetFade = 0;
				resetTouch();
			}

			// Each branch only picks the target state, starts the fade-out and hides the animals.
			// The task switch itself waits for the fade to reach 0 below.
			switch(nextState)
			{
				case TASK_GOTOPUZZLESELECT:
					animahjong_initFallingObjects();
				
					gameMode = MODE_NORMAL;
					switchGameState(GAMESTATE_LEVELSELECT);
					targetFade = 0;
					hideAnimals();
					break;

				case TASK_GOTOLEVELSELECT:
				animahjong_initFallingObjects();
				if(currentStage == 0)
				{
					switchGameState(GAMESTATE_SHOWMAP);

				}
				else
				{
					switchGameState(GAMESTATE_LEVELSELECT);
				}
				targetFade = 0;
				hideAnimals();
				
				
				break;

				case TASK_GOTOANIMAHJONGSELECT:
				animahjong_initFallingObjects();
				switchGameState(GAMESTATE_ANIMAHJONGLEVELSELECT);
				targetFade = 0;
				hideAnimals();
				animahjong_initLevel(animahjong_currentLevel);
				break;
			}
			
		
			// Once the fade has reached 0 and stays there, a frame counter runs. On the third such
			// frame it resets and dispatches on gameState; for example, if the fade lands on frame
			// N, the dispatch happens on frame N+2.
			if(currentFade == 0)
			{
				if(currentFade == targetFade)
				{			
					
					modeselectCnt++;
					if(modeselectCnt == 3)
					{
						modeselectCnt = 0;
						
						if(gameState == GAMESTATE_MAINMENU)
						{
							 CurrentTask = TASK_MAINMENU;
							 targetFade = 1.0f;
							
							reminderCnt = (reminderCnt+1)%4;
						}
						
						if(gameState == GAMESTATE_HISCORES)
						{
							CurrentTask = TASK_HISCORES;
							targetFade = 1.0f;
							showPage(PAGE_HISCORES1);
						}

						if(gameState == GAMESTATE_HELP)
						{
							CurrentTask = TASK_HELP;
							targetFade = 1.0f;
							showPage(PAGE_HELP1);
						}

						if(gameState == GAMESTATE_TREASURES)
						{
							CurrentTask = TASK_TREASURES;
							targetFade = 1.0f;
						}

						if(gameState == GAMESTATE_ZOO)
						{
							CurrentTask = TASK_ZOO;
							targetFade = 1.0f;
							doubleTapProtection = true;
						}

						if(gameState == GAMESTATE_LEVELSELECT)
						{
							nextDifficulty = DIFFICULTY_EASY;
							currentDifficulty = DIFFICULTY_EASY;
							currentFade = 0;
							targetFade = 1.0f;
							CurrentTask = TASK_MAIN;
							
							if(!dontShowPQInfo)
							{
								showShop(0);
								shopThisPage = PAGE_INITIAL_INFO_PQ;
								shopNextPage = PAGE_NONE;
								dontShowPQInfo = true;
							}

							// preload images for puzzle level select
							
							preloadPuzzleLevelSelectAssets();
						}
						
						// Rewriting gameState to GAMESTATE_ANIMAHJONG_LEVEL_SELECT keeps this
						// block from matching again on later frames. The info page is shown only
						// on the first entry.
						if(gameState == GAMESTATE_ANIMAHJONGLEVELSELECT)
						{
							 CurrentTask = TASK_MAIN;
							 currentFade = 0;
							 targetFade = 1.0f;
							 gameMode = MODE_ANIMAHJONG;
							 gameState = GAMESTATE_ANIMAHJONG_LEVEL_SELECT;
							 
							if(!dontShowAMInfo)
							{
								showShop(0);
								shopThisPage = PAGE_INITIAL_INFO_AM;
								shopNextPage = PAGE_NONE;
								dontShowAMInfo = true;
							}
							
							resetTouch();
						}
						
						
						// This is the treasure-hunt path, taken from the map state or a level
						// select that is not in MODE_NORMAL. The puzzle path sets MODE_NORMAL
						// first, so it skips this block.
						if((gameState == GAMESTATE_LEVELSELECT && gameMode != MODE_NORMAL) || gameState == GAMESTATE_SHOWMAP)
						{
							int hintIndex;
							currentLevel = FREEPLAY_LEVEL;
							gameMode = MODE_FREEPLAY;
							initLevel ();
							targetFade = 1;
							currentFade = 0;
							CurrentTask = TASK_MAIN;
							
							if(gameState == GAMESTATE_LEVELSELECT)
							{
								// A level hint is shown once and recorded in
								// savegame.hintsDisplayed. Index 0 means there is nothing to show.
								hintIndex = isNewLevelDescription(1);
								if(hintIndex != 0 && savegame.hintsDisplayed[hintIndex] == 0)
								{
									savegame.hintsDisplayed[hintIndex] = 1;
									showPage(PAGE_LEVELDESCR);
								}
							}
							// preload images

							
							if(freeplayBackground == -1)
								freeplayBackground = 0;
							else
								freeplayBackground = (freeplayBackground+1)%NUM_FREEPLAY_BACKGROUND;
							
							preloadAssets(1);

							System.Console.WriteLine("--- 0=0");
							
						}
						
					}
				}
				
			}

			// These three info buttons have touch boxes 50 px wide, from the button x-25 to x+25,
			// and spanning y 129 to 179.
			drawMedButton(BT_OPTIONS, 570, 154, 0, 0);
			drawMedButton(BT_OPTIONS, 270, 154, 0, 0);
			
			drawMedButton(BT_OPTIONS, 870, 154, 0, 0);

			if(shopDraw == 0)
			if(limeLastTouchScreenX[0] == -1)
			{
				if(limeTouchScreenX[0] > 570-25 && limeTouchScreenX[0] < 620-25 && limeTouchScreenY[0] > 129 && limeTouchScreenY[0] < 179)
				{
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
					
					showShop(0);
					shopThisPage = PAGE_HELPMAHJONG;
					shopNextPage = PAGE_NONE;
				}
				
				
				if(limeTouchScreenX[0] > 270-25 && limeTouchScreenX[0] < 320-25 && limeTouchScreenY[0] > 129 && limeTouchScreenY[0] < 179)
				{
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
					
					showShop(0);
					shopThisPage = 3;
					shopNextPage = PAGE_NONE;
				}
				
				if(limeTouchScreenX[0] > 870-25 && limeTouchScreenX[0] < 920-25 && limeTouchScreenY[0] > 129 && limeTouchScreenY[0] < 179)
				{
					if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
					
					showShop(0);
					shopThisPage = PAGE_MAINMENU_LEFT;
					shopNextPage = PAGE_NONE;
				}
				
			}
			
			updateProgress (ref currentCurrency, ref targetCurrency, 1.0f);
		}
		
		// the middle half of the sign's frame, as drawAnimals places it when it stands
		private bool isZooSignTouched()
		{
			// The same placement arithmetic as drawAnimals, with the hit box covering the middle
			// 128 px horizontally. Example: ex=200, ey=300, unlocked gives x=392 and y=187, so a
			// hit needs x in (456,584) and y in (187,443).
			float x = 320 + toTheZooSign.ex - 128;
			float y = toTheZooSign.ey - 128 + 65 - 50;
			if(!isGameUnlocked())
				y -= 50;
			return limeTouchScreenX[0] > x + 64 && limeTouchScreenX[0] < x + 192 &&
				limeTouchScreenY[0] > y && limeTouchScreenY[0] < y + 256;
		}

		private void renderText(ref string[] txt, float posx, float posy, ref limeVECTOR4 c)
		{
			int i;
			i = 0;
			while(txt[i] != null)
			{
				DrawFONTOutline(ref Font26, ref txt[i], posx, posy + i * 25, 1, 1, ref c);
				
				i++;
			}
			
		}
		
		/// <summary>
		/// Alpha follows currentFade unless the panel opened while the game was paused, in which
		/// case it is fully opaque.
		/// </summary>
		private void renderHelp(float cx, float cy, float w, float h, int page, ref limeVECTOR4 c, int currentShopPage)
		{
			int buttonImage = BT_EXIT;
			
			int showBack = 0;
			
			tc.z =tc.y = tc.x = 1;
			tc.w = currentFade;

			if(shopWhilePaused != 0)
			{
				tc.x = tc.y = tc.z = tc.w = 1;
			}
			
			buttonImage = BT_AGAIN;
			string s;
			if(page == 0)
			{
				s = "PUZZLE QUEST";
				DrawFONTOutline(ref Font26, ref s, cx, cy-(h/2)+5, 1, 1, ref tc);
				renderText(ref helpTextPuzzleMode, cx, cy-(h/2) + 32, ref tc);
				
			}
			
			if(page == 1)
			{
				s = "TREASURE HUNT";
				DrawFONTOutline(ref Font26, ref s, cx, cy-(h/2)+5, 1, 1, ref tc);
				renderText(ref helpTextFreestyleMode, cx, cy-(h/2) + 32, ref tc);
			}
			

			if(page == 2)
			{
				s = "ANIMAHJONG";
				DrawFONTOutline(ref Font26, ref s, cx, cy-(h/2)+5, 1, 1, ref tc);
				renderText(ref helpTextAnimahjongMode, cx, cy-(h/2) + 32, ref tc);
			}
			
			
			
			
			if(page == 3)
			{
				s = "CREDITS";
				DrawFONTOutline(ref Font26, ref s, cx, cy-(h/2)+5, 1, 1, ref tc);
				buttonImage = BT_EXIT;
				renderText(ref helpCredits, cx, cy-(h/2) + 32, ref tc);
			}
			
			// When shown while paused, the button becomes BACK and any help page closes with a
			// fade-out. Otherwise PAGE_HELP1 to PAGE_HELP4 chain forward, and the last one closes
			// and unpauses.
			s = "NEXT";
			if(shopWhilePaused != 0)
			{
				buttonImage = BT_EXIT;
				s = "BACK";
				showBack = 1;
			}

			thisCol.x = thisCol.y = thisCol.z = thisCol.w = 1;
			if(drawBigButton(buttonImage, (int)cx, (int)(cy+(h)/2+30), showBack, 0))
			{
				
				if (!settings.soundsDisabled)
					limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
				
				hideShop();
				
			
				switch (currentShopPage) {
				case PAGE_HELP1:
					shopNextPage = PAGE_HELP2;
					if(shopWhilePaused != 0)
					{
						shopNextPage = PAGE_NONE;
						targetFade = 0;
					}
					break;
				case PAGE_HELP2:
					shopNextPage = PAGE_HELP3;
					if(shopWhilePaused != 0)
					{
						shopNextPage = PAGE_NONE;
						targetFade = 0;
					}
					break;
				case PAGE_HELP3:
					shopNextPage = PAGE_HELP4;
					if(shopWhilePaused != 0)
					{
						shopNextPage = PAGE_NONE;
						targetFade = 0;
					}
					break;
				case PAGE_HELP4:
					shopNextPage = PAGE_NONE;
					mainMenuCurrentMenu = 0;
					targetFade = 0;
					gamePaused = 0;
					break;
				default:
					shopNextPage = PAGE_NONE;
					break;
				}
			}		
		}
		
		/// <summary>
		/// A 2x2 grid of options with columns starting at cx-w/2 and cx, and rows 100 and 200 below
		/// the top. Each hit box is w/2 wide and 60 tall, centred on its row.
		/// </summary>
		private void renderSubmenu(float cx, float cy, float w, float h, int page, ref limeVECTOR4 c, int currentSubmenu)
		{
			int buttonImage = BT_EXIT;
			int showBack = 0;
			
			tc.z =tc.y = tc.x = 1;
			tc.w = currentFade;

			if(shopWhilePaused != 0)
			{
				tc.x = tc.y = tc.z = tc.w = 1;
			}
			
			buttonImage = BT_EXIT;
			string s;
			
			s = "NEXT";
			if(shopWhilePaused != 0)
			{
				buttonImage = BT_EXIT;
				s = "BACK";
				showBack = 1;
			}
				
			drawMedButtonWithColor(BT_FACEBOOK, cx-w/2+80, cy - h/2 + 30+100f, showBack, ref tc, 1);
			s = "FACEBOOK";
			DrawFONTOutline(ref Font26, ref s, cx-w/2+110, cy- h/2+15+100f, 0, 1, ref tc);
			// The first option only opens an external web page; the panel stays open.
			if(isBoxClicked(cx-w/2, cy - h/2 + 30+100f-30, w/2, 60))
			{
				if (!settings.soundsDisabled)
					limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
				limeOpenURL("http://www.facebook.com/SysaVio");
			}

			drawMedButtonWithColor(BT_TREASURE, cx-w/2+80, cy - h/2 + 30+200, showBack, ref tc, 1);
			s = "TREASURE";
			DrawFONTOutline(ref Font26, ref s, cx-w/2+110, cy- h/2+15+200, 0, 1, ref tc);
			// The treasure, hiscore and help options each switch state, fade out, close the panel
			// and unpause. Treasures also pre-counts the falling treasures.
			if(isBoxClicked(cx-w/2, cy - h/2 + 30+200-30, w/2, 60))
			{
				if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
				switchGameState (GAMESTATE_TREASURES);
				targetFade = 0;
				hideAnimals ();
				preinitFallingTreasuresCnt ();
				shopNextPage = 0;
				hideShop();
				gamePaused = 0;
			}
			
			drawMedButtonWithColor(BT_HISCORES, cx+50, cy - h/2 + 30+100f, showBack, ref tc, 1);
			s = "HIGH SCORES";
			DrawFONTOutline(ref Font26, ref s, cx+80, cy- h/2+15+100f, 0, 1, ref tc);
			if(isBoxClicked(cx, cy - h/2 + 30+100f-30, w/2, 60))
			{
				if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
				switchGameState (GAMESTATE_HISCORES);
				targetFade = 0;
				hideAnimals ();
				shopNextPage = 0;
				hideShop();
				gamePaused = 0;
			}
			
			drawMedButtonWithColor(BT_HELP, cx+50, cy - h/2 + 30+200, showBack, ref tc, 1);
			s = "HELP";
			DrawFONTOutline(ref Font26, ref s, cx+80, cy- h/2+15+200, 0, 1, ref tc);
			if(isBoxClicked(cx, cy - h/2 + 30+200-30, w/2, 60))
			{
				if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
				switchGameState (GAMESTATE_HELP);
				targetFade = 0;
				shopNextPage = 0;
				hideShop();
				gamePaused = 0;
				resetTouch();
			}
			

			
			
			// The close button at the panel's bottom-right corner returns to main menu level 0 and
			// steps reminderCnt through 0 to 3, as entering the main menu does.
			if(drawBigButton(buttonImage, cx + w/2, (cy + h/2), showBack, 0))
			{
				
				if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);

				hideShop();

				currentSubmenu = 1;
				shopNextPage = 0;
				
				gamePaused = 0;
				mainMenuCurrentMenu = 0;
				reminderCnt = (reminderCnt+1)%4;
			}
			
		}
	}
}
