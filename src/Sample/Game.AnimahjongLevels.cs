#define GW
#define SPANISH
#define CHECK_COLLISION
#define DEMO
#define ENGLISH
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Audio;

namespace Sample
{
	public partial class Game
	{
		void animahjong_updateFallingObjects()
		{
			
			if(gamePaused!=0) return;
			
			for(int i=0;i < 512;i++)
			{
				if(animahjong_FallingObjects[i].active!=0)
				{
					animahjong_FallingObjects[i].cx += animahjong_FallingObjects[i].vx/limeFPSScaleFactor;
					animahjong_FallingObjects[i].cy += animahjong_FallingObjects[i].vy/limeFPSScaleFactor;
					animahjong_FallingObjects[i].vy += animahjong_FallingObjects[i].g/limeFPSScaleFactor;

					if(animahjong_FallingObjects[i].type==2)
						animahjong_FallingObjects[i].progress -= 0.02f/limeFPSScaleFactor;
					else
					if(animahjong_FallingObjects[i].type==3)
						animahjong_FallingObjects[i].progress -= 0.02f/limeFPSScaleFactor;
					else
					animahjong_FallingObjects[i].progress -= 0.015f/limeFPSScaleFactor;

					if(animahjong_FallingObjects[i].progress < 0f || animahjong_FallingObjects[i].cy > 600f)
					{
						animahjong_FallingObjects[i].active = 0;
					}
					
					if(animahjong_FallingObjects[i].dir > 0f) animahjong_FallingObjects[i].aprogress += 0.01f*Math.Abs(animahjong_FallingObjects[i].dir);
					else animahjong_FallingObjects[i].aprogress -= 0.01f*Math.Abs(animahjong_FallingObjects[i].dir);
				}
			}
		}

		void animahjong_drawFallingObjects(int type)
		{
			int ind;
			float cx,cy,r,theta,ang,f,f1,f2,f3,f4;
			limeVECTOR4 c = new limeVECTOR4(1f,1f,1f,1f);
			
			if(gamePaused!=0) return;

			for(int i=0;i < 512;i++)
			{
				c.x = c.y = c.z = c.w = 1f;
				
				if(animahjong_FallingObjects[i].active!=0)
				{
					TEXTURE_HANDLE th;
					r = animahjong_FallingObjects[i].progress;

					theta = animahjong_FallingObjects[i].aprogress;
					cx = animahjong_FallingObjects[i].cx;
					cy = animahjong_FallingObjects[i].cy;
					ang = r*2*PI;
					f = 8f + 16f*(float)Math.Sin((1f-r)*PI);

					switch(animahjong_FallingObjects[i].type)
					{
					case 1:
						if(type!=1 && type!=3) break;
						animahjong_drawParticle(animahjongTilesTexture,cx,cy,f,f,
						                        10*PIXELW,10*PIXELW,(512f/64f)*PIXELW,(512f/64f)*PIXELW,theta,ref c);
						break;
					case 3:
						if(type!=3) break;
						f1 = 5f/8f;
						f2 = 6f/TILESPERBLOCKS2 + 0.5f*PIXELW;
						f3 = 1f/8f;
						f4 = 1f/TILESPERBLOCKS2;
						f = 30f + 48f*(float)Math.Sin((1f-r)*PI/2f);
						th = blocks2Texture;
						limeDrawRotSprite(ref th,cx+5f,cy-4f,f,f,
										  f1,f2,f3,f4,theta,ref c);
						break;
					case 4:
						if(type!=3) break;
						animahjong_drawParticle(treasureChestBlackedOutTexture,cx,cy,f,f,
						                        495.5f*PIXELW,230f*PIXELW,(512f/64f)*PIXELW,(512f/32f)*PIXELW,theta,ref c);
						break;
					case 2:
						if(type!=2) break;
						ind = mapAnimahjongTilesToTreasureHuntNew[animahjong_FallingObjects[i].data];
						f1 = 0f*PIXELW;
						f2 = (ind%8)*1f/8f;
						f3 = 1f/8f;
						f4 = 1f/8f;
						f = 30f + 48f*(float)Math.Sin((1f-r)*PI/2f);
						getTextureCoordsAM(ind,out f1, out f2,out f3, out f4,out th,0);
						limeDrawRotSprite(ref th,cx+5f,cy-4f,f,f,
						                  f1,f2+PIXELW,f3,f4-2f*PIXELW,0,ref c);
						break;
					}
				}
			}
		}

		int animahjong_getRandomTile()
		{
			int r,ntries=0;
			
			while(ntries==0)
			{
				r = random.Next() % 32;

				if(animahjong_thisLevelAnimalCount[r]!=0)
				{
					animahjong_thisLevelAnimalCount[r]--;
					return r;
				}
			}
			
			return 0;
		}

		bool animahjong_isLevelValid(int level)
		{
			int sum=0;

			for(int j=0;j < 32;j++)
			{
				sum += animahjong_levels[level].animalCount[j];
			}
			
			if(sum==0 || sum < 0 || sum > ANIMAHJONG_GRIDW*ANIMAHJONG_GRIDH*ANIMAHJONG_MAXDEPTH) return false;
			
			return true;
		}

		void animahjong_initLevel(int level)
		{
			int j;
			
			soundsInd = 0;
			
			goldenElephantFound = 0;
			
			currentTime = 1200;
			
			markedTile = -1;
			
			animahjong_initFallingObjects();

			initFlyingCurrency();
			
			for(j=0;j < 32;j++)
			{
				animahjong_thisLevelAnimalCount[j] = animahjong_levels[level].animalCount[j];
			}
			
			for(j=0;j < ANIMAHJONG_GRIDW*ANIMAHJONG_GRIDH*ANIMAHJONG_MAXDEPTH;j++)
			{
				int r1 = animahjong_grids[j+level*ANIMAHJONG_GRIDW*ANIMAHJONG_GRIDH*ANIMAHJONG_MAXDEPTH];
				
				if(r1==ANIMAHJONG_ERASER) animahjong_currentGrid[j] = (short)r1;
				else
				{
					animahjong_currentGrid[j] = (short)animahjong_getRandomTile();
				}
			}

			preinitFallingTreasuresCnt();
			
			currentHelpers[0] = 1;
			currentHelpers[1] = 2;
			currentHelpers[2] = 0;
			currentHelpers[3] = 3;
			currentMaxHelpers = 4;
			
#if DEMO
			currentScore = 10000;
#else
			currentScore = 0;
#endif
			
			ignoreNoMoreMovesInfo = false;
		}

		void animahjong_renderLocks(int posx,int difficulty,ref limeVECTOR4 c,bool justNumbers)
		{
			for(int i=0;i < 19;i++)
			{
				int cx = levelSelectionPositionsAM[i*2+0];
				int cy = levelSelectionPositionsAM[i*2+1];
				float uv_x = 0,uv_y = 0,uv_w = 0,uv_h = 0;
				const int step = 64;
				
				limeVECTOR4 c1 = new limeVECTOR4(1f,1f,1f,1f);
				TEXTURE_HANDLE th = level_numbers[0];
				int num;

				if(i > 15) th = level_numbers[1];
				num = i % 16;
				uv_x = (num % 4)*64f/256;
				uv_y = (num / 4)*64f/256;
				uv_w = uv_h = 0.25f;

				if(justNumbers)
				limeDrawSprite(ref th,posx + cx - step/2,cy - step/2,step,step,
				               uv_x,uv_y,
				               uv_w,uv_h,
				               ref c);
				
				if(animahjong_levelLocks[i].unlocked==0)
					if(!justNumbers)
					limeDrawSprite(ref scaledTexture,posx + cx - step/2,cy - step/2,step,step,
					               1f/2f,1f/2f,
					               1f/8f,1f/6f,
					               ref c);
			}
		}

		int animahjong_processLevelSelectKeys(int posx,int difficulty)
		{
			if(difficulty < 0 || difficulty >= 3) return -1;

			for(int i=0;i < 19;i++)
			{
				if(animahjong_levelLocks[i].unlocked==0) continue;
				int diffx = limeTouchScreenX[0] - (posx + levelSelectionPositionsAM[i*2+0]);
				int diffy = limeTouchScreenY[0] - levelSelectionPositionsAM[i*2+1];
				float dist = (float)Math.Sqrt(diffx*diffx + diffy*diffy);
				if(limeTouchScreenX[0]==-1) dist = 130;
				
				if(dist < 30f)
				{
					return i;
				}
			}
			
			return -1;
		}

		void animahjong_levelSelect()
		{
			int touchedLevel=-1;
			int DIFF = 134;
			limeVECTOR4 c = new limeVECTOR4(1f,1f,1f,1f);
			
			c.x = fadeCol.x;
			c.y = fadeCol.y;
			c.z = fadeCol.z;
			c.w = fadeCol.w;
			
			if(animahjong_levelselectTimeout>0f)
			{
				float f1 = animahjong_levelselectTimeout/60f;
				c.x = c.y = c.z = c.w = f1*fadeCol.w;
			}
			
			{
				const float posx=0;
				const float posy=0;
				limeDrawSprite(ref trainTexture,posx,posy,
				               320f,limeScreenHeight,
				               0f,0f,
				               1f,1f,
				               ref c);
				limeDrawSprite(ref trainTexture,320 + posx,posy,
				               320f,limeScreenHeight,
				               0f,0f,
				               1f,1f,
				               ref c);
				limeDrawSprite(ref trainTexture,2*320 + posx,posy,
				               320f,limeScreenHeight,
				               0f,0f,
				               1f,1f,
				               ref c);

			}
			
			limeDrawSprite(ref carriageTexture,400,-40,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400-DIFF,-40,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400-DIFF*2,-40,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400+DIFF,-40,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400+DIFF*2,-40,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400,100,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400-DIFF,100,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400-DIFF*2,100,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400+DIFF,100,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400+DIFF*2,100,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400,240,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400-DIFF,240,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400-DIFF*2,240,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400+DIFF,240,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400+DIFF*2,240,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400,380,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400-DIFF,380,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400-DIFF*2,380,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref carriageTexture,400+DIFF,380,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);
			limeDrawSprite(ref locoTexture,400+DIFF*2-3,378,160,160,
			               0f,0f,
			               1f,1f,
			               ref c);

			{
				animahjong_renderLocks(0,0,ref c,true);
				animahjong_renderLocks(0,0,ref c,false);
			}
			// grass overlay (3 tiles)
			limeDrawSprite(ref bushOverlayTexture,0,64*8,320,32,
			               0,0,
			               512f/512f,64f/64f,
			               ref c);
			limeDrawSprite(ref bushOverlayTexture,320,64*8,320,32,
			               0,0,
			               512f/512f,64f/64f,
			               ref c);
			limeDrawSprite(ref bushOverlayTexture,320+320,64*8,320,32,
			               0,0,
			               512f/512f,64f/64f,
			               ref c);

			touchedLevel = animahjong_processLevelSelectKeys(0,0);
			
			if(limeLastTouchScreenX[0]==-1 && limeTouchScreenX[0]!=-1)
			if(touchedLevel != -1)
			if(isShopShowing()==false)
			if(animahjong_levelselectTimeout==0f)
			if(currentFade==targetFade && currentFade>0f)
			{
				if(!settings.soundsDisabled)
					limePlaySound(ref sfxs[SFX_TRAINHOOT],1f,1f,0);

				animahjong_currentLevel = touchedLevel;
				animahjong_clearGrid();
				animahjong_initLevel(animahjong_currentLevel);
				animahjong_levelselectTimeout=60f;
			}
			
			if(animahjong_levelselectTimeout>0f)
			{
				animahjong_levelselectTimeout -= 1f/limeFPSScaleFactor;
				if(animahjong_levelselectTimeout<=0f)
				{
					preloadAssets(1);
					animahjong_levelselectTimeout=0;
					switchGameState(GAMESTATE_ANIMAHJONG_INTRODUCE);
					animahjong_viewIntroduction=1;
				}
			}
		}

		void drawBackgroundAM()
		{
			switch(1)
			{
			case 1:
			limeDrawSprite(ref amBackLeftTexture,0-32-16-32,animahjong_backgroundProgress-256,160,256,
			               368.0f/528f,0,160.0f/528f,256.0f/544f,
			                   ref fadeCol);
			
			limeDrawSprite(ref amBackLeftTexture,0-32-16-32,animahjong_backgroundProgress+0,160,256,
			               368.0f/528f,0,160.0f/528f,256.0f/544f,
			               ref fadeCol);
				
			limeDrawSprite(ref amBackLeftTexture,0-32-16-32,animahjong_backgroundProgress+256,160,256,
			               368.0f/528f,0,160.0f/528f,256.0f/544f,
			               ref fadeCol);
				
			limeDrawSprite(ref amBackLeftTexture,0-32-16-32,animahjong_backgroundProgress+512,160,256,
			               368.0f/528f,0,160.0f/528f,256.0f/544f,
			                   ref fadeCol);
				
			limeDrawSprite(ref amBackLeftTexture,0+0,0,96,544,
			               0.0f/528f,0,96.0f/528f,544/544f,
			               ref fadeCol);
			limeDrawSprite(ref amBackLeftTexture,0+96,0,128,544,
			               96.0f/528f,0,128.0f/528f,544/544f,
			               ref fadeCol);
			limeDrawSprite(ref amBackLeftTexture,0+224,0,128,544,
			               96.0f/528f,0,128.0f/528f,544/544f,
			               ref fadeCol);
			limeDrawSprite(ref amBackLeftTexture,0+352,0,128,544,
			               96.0f/528f,0,128.0f/528f,544/544f,
			               ref fadeCol);
			limeDrawSprite(ref amBackLeftTexture,0+480,0,128,544,
			               96.0f/528f,0,128.0f/528f,544/544f,
			               ref fadeCol);
			limeDrawSprite(ref amBackLeftTexture,0+608,0,128,544,
			               96.0f/528f,0,128.0f/528f,544/544f,
			               ref fadeCol);
			limeDrawSprite(ref amBackLeftTexture,0+672,0,160,544,
			               224.0f/528f,0,160.0f/528f,544/544f,
			               ref fadeCol);
				
			limeDrawSprite(ref amBackLeftTexture,0+812,animahjong_backgroundProgress-256,160,256,
			               368.0f/528f,0,160.0f/528f,256.0f/544f,
			                   ref fadeCol);
				
			limeDrawSprite(ref amBackLeftTexture,0+812,animahjong_backgroundProgress+0,160,256,
			               368.0f/528f,0,160.0f/528f,256.0f/544f,
			                   ref fadeCol);
				
			limeDrawSprite(ref amBackLeftTexture,0+812,animahjong_backgroundProgress+256,160,256,
			               368.0f/528f,0,160.0f/528f,256.0f/544f,
			                   ref fadeCol);
				
			limeDrawSprite(ref amBackLeftTexture,0+812,animahjong_backgroundProgress+512,160,256,
			               368.0f/528f,0,160.0f/528f,256.0f/544f,
			                   ref fadeCol);
				break;
			}
		}
	}
}
