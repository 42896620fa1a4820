/*
 * Turns a tile type and an animation frame into a texture and a UV rectangle, and draws a fence
 * border around the board. getTextureCoords returns u and v for the top-left corner and uv and uh
 * for the width and height. Mode 0 hands the request to getTextureCoordsPuzzle; other modes use
 * the type table here, where most animated strips lay out eight frames per row. The fence methods
 * all place their sprites from the origin that getAnimalsAreDimensions derives, in 90-pixel cells.
 * They share meterColor, which only drawTopFence sets to white with alpha currentFade, so the side
 * and bottom pieces draw with whatever it last held.
 */
namespace Sample
{
public partial class Game
{

/***********************************************************
*	Method    : getTextureCoords()
*	Parameters: type, out u, out v, out uv, out uh, out currTexture, frame
*	Description: This give u, v, uv, uh of textures given type 
***********************************************************/
private void getTextureCoords(int type, out float u, out float v, out float uv, out float uh, out TEXTURE_HANDLE currTexture, int frame)
{
  // When gameMode is 0, none of the table below runs.
  if(gameMode == 0)
  {
    getTextureCoordsPuzzle(type, out u, out v, out uv, out uh, out currTexture, frame);
  }
  else
  {
  // Out parameters must be set on every path, so a type that matches no branch returns an all-zero
  // rectangle and a null texture.
  u = 0; v = 0; uh = 0; uv = 0; // assign
  currTexture = null;
  // The branches are separate ifs, but the type values differ, so at most one matches. frame%8
  // picks one of eight columns 1/8 wide and frame/8 picks the row. With frame 10, u = PIXELW+0.25
  // and v = 0.7519531+0.125. u starts PIXELW inside its cell and uv is 0.125-PIXELW, so the region
  // ends on the cell's right edge.
  if(type == 0) // jungle straight -
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.7519531f+(frame/8)*(1f/8f);
      uv = 0.125f-PIXELW;
      uh = uv;
      currTexture = jungleTexture;

  }
  if(type == 1) // jungle straight |
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.12695312f+(frame/8)*(1f/8f);
      uv = 0.125f-PIXELW;
      uh = uv;
      currTexture = jungleTexture;

  }

  // Cave, desert and ice sheets step rows by 1/6. Their uh of 0.164713541 is a little less than
  // that step.
  if(type == 2) // cave straight |
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.33528647f+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = caveTexture;

  }
  if(type == 3) // farm background
  {
	// An eight-tile blocks layout uses seven rows of 1/7 with fixed offsets. Any other value steps
	// rows by 1/TILESPERBLOCKS2 and starts this background at row 8. With TILESPERBLOCKS2 = 16 and
	// frame 9, v = 0.5+PIXELW+1/16.
	if(TILESPERBLOCKS2 == 8)
	{
	      u = PIXELW+(frame%8)*(1f/8f);
		v = PIXELW+(frame/8)*(1f/7f);
	      uv = 0.125f-PIXELW;
	      uh = 0.140904018f;
      	currTexture = farmTexture;
	}
	else
	{
      u = PIXELW+(frame%8)*(1f/8f);
      v = 8.0f/TILESPERBLOCKS2+PIXELW+(frame/8)*(1f/(TILESPERBLOCKS2));
      uv = 0.125f-PIXELW;
      uh = (1.0f/TILESPERBLOCKS2)-PIXELW;
      currTexture = farmTexture;
	}

      // During either bonus, this replaces the farm rectangle computed above with a quarter-wide,
      // full-height region of bonusTexture. Types 17 and 19 do the same at u 0 and 0.25, so the
      // three use adjacent quarters.
      if(isPick3Bonus() || isMinesweeperBonus())
      {
          u = 0.5f;  v = 0f;  uv = 0.25f;		//floater
          uh = 1f; 
          currTexture = bonusTexture;
      }
  }

  if(type == 4) // jungle straight =
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.6269531f+(frame/8)*(1f/8f);
      uv = 0.125f-PIXELW;
      uh = uv;
      currTexture = jungleTexture;
  }
  if(type == 5) // cave straight =
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.1686198f+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = caveTexture;

  }
  if(type == 6) // desert straight -
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = PIXELW+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = desertTexture;
  }
  if(type == 7) // straight jungle +
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = PIXELW+(frame/8)*(1f/8f);
      uv = 0.125f-PIXELW;
      uh = uv;
      currTexture = jungleTexture;
  }
  // The 0.0f/TILESPERBLOCKS2 term is zero, so the bomb frames start at row 0 of blocks2Texture.
  if(type == 8) // bomb
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.0f/TILESPERBLOCKS2+PIXELW+(frame/8)*(1f/(TILESPERBLOCKS2));
      uv = 0.125f-PIXELW;
      uh = (1.0f/TILESPERBLOCKS2)-PIXELW;
      currTexture = blocks2Texture;
  }
 

  // The clock ignores frame and is always the first cell of row 6. Unlike the other cells, it has
  // no PIXELW inset on the left or in width.
  if(type == 10) // clock
  {
      u = 0.0f;
      v = 6.0f/TILESPERBLOCKS2+PIXELW;
      uv = 0.125f;
      uh = 1.0f/TILESPERBLOCKS2-PIXELW;
	currTexture = blocks2Texture;
  }
  // The bronze lock also ignores frame. It sits in the same row as the clock, about two columns to
  // the right.
  if(type == 11) // bronze lock
  {
      u = 0.25195312f;
      v = 6.0f/TILESPERBLOCKS2+PIXELW;
      uv = 0.125f-PIXELW;
      uh = 1.0f/TILESPERBLOCKS2-PIXELW;
	currTexture = blocks2Texture;
  }
  // Fireworks count columns from u 0.6269531 rather than from PIXELW, and their rows start at row
  // 2.
  if(type == 13) // fireworks
  {
      u = 0.6269531f+(frame%8)*(1f/8f);
      v = 2.0f/TILESPERBLOCKS2+PIXELW+(frame/8)*(1f/TILESPERBLOCKS2);
      uv = 0.125f-PIXELW;
      uh = 1.0f/TILESPERBLOCKS2-PIXELW;
	currTexture = blocks2Texture;
  }
  if(type == 12) // star
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 1.0f/TILESPERBLOCKS2+PIXELW+(frame/8)*(1f/TILESPERBLOCKS2);
      uv = 0.125f-PIXELW;
      uh = 1.0f/TILESPERBLOCKS2-PIXELW;
	currTexture = blocks2Texture;
  }
  if(type == 14) // ice straight
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = PIXELW+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = iceTexture;
  }
  // Wood uses the same farm sheet as type 3. It is one 1/7 row lower in the eight-tile layout and
  // at row 9 otherwise.
  if(type == 15) // wood background
  {
	if(TILESPERBLOCKS2 == 8)
	{
	      u = PIXELW+(frame%8)*(1f/8f);
		v = 0.144810272f+(frame/8)*(1f/7f);
	      uv = 0.125f-PIXELW;
	      uh = 0.140904018f;
        	currTexture = farmTexture;
	}
	else
	{
      u = PIXELW+(frame%8)*(1f/8f);
      v = 9.0f/TILESPERBLOCKS2+PIXELW+(frame/8)*(1f/(TILESPERBLOCKS2));
      uv = 0.125f-PIXELW;
      uh = (1.0f/TILESPERBLOCKS2)-PIXELW;
      currTexture = farmTexture;
	}
  }
  if(type == 16) // jungle wall
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.37695312f+(frame/8)*(1f/8f);
      uv = 0.125f-PIXELW;
      uh = uv;
      currTexture = jungleTexture;
  }
  // During either bonus, this branch swaps in the leftmost quarter of bonusTexture, as the farm
  // branch does.
  if(type == 17) // desert bottom flame /A
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.6686198f+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = desertTexture;

      if(isPick3Bonus() || isMinesweeperBonus())
      {
          u = 0.0f;  v = 0f;  uv = 0.25f;		//floater
          uh = 1f; 
          currTexture = bonusTexture;
      }
  }
  if(type == 18) // jungle |^
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.5019531f+(frame/8)*(1f/8f);
      uv = 0.125f-PIXELW;
      uh = uv;
      currTexture = jungleTexture;
  }
  if(type == 19) // jungle -<
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.25195312f+(frame/8)*(1f/8f);
      uv = 0.125f-PIXELW;
      uh = uv;
      currTexture = jungleTexture;

      if(isPick3Bonus() || isMinesweeperBonus())
      {
          u = 0.25f;  v = 0f;  uv = 0.25f;		//floater
          uh = 1f; 
          currTexture = bonusTexture;
      }
  }

  if(type == 20) // desert |^
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.5019531f+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = desertTexture;
  }
  if(type == 21) // ice ^
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.1686198f+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = iceTexture;
  }
  if(type == 22) // desert -<
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.83528644f+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = desertTexture;
  }
  if(type == 24) // cave -^
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = PIXELW+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = caveTexture;
  }
  if(type == 25) // desert ^
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.1686198f+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = desertTexture;
  }
  // This branch, like type 37, uses its own fixed inset and size in place of PIXELW and
  // 0.125-PIXELW.
  if(type == 26) // ice <-
  {
      u = 0.0009765625f+(frame%8)*(1f/8f);
      v = 0.3343099f+(frame/8)*(1f/6f);
      uv = 0.12402344f;
      uh = 0.16569011f;
      currTexture = iceTexture;
  }
  // Forest follows the wood pattern one row further down: offset 0.28766742 or row 10.
  if(type == 27) // forest background
  {
	if(TILESPERBLOCKS2 == 8)
	{
		u = PIXELW+(frame%8)*(1f/8f);
		v = 0.28766742f+(frame/8)*(1f/7f);
		uv = 0.125f-PIXELW;
		uh = 0.140904018f;
      	currTexture = farmTexture;
	}
	else
	{
      u = PIXELW+(frame%8)*(1f/8f);
      v = 10.0f/TILESPERBLOCKS2+PIXELW+(frame/8)*(1f/(TILESPERBLOCKS2));
      uv = 0.125f-PIXELW;
      uh = (1.0f/TILESPERBLOCKS2)-PIXELW;
      currTexture = farmTexture;
	}
  }
  // This farm background is the next row on, at row 11 in the general layout.
  if(type == 28) // farm background
  {
	if(TILESPERBLOCKS2 == 8)
	{
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.4305245614f+(frame/8)*(1f/7f);
      uv = 0.125f-PIXELW;
      uh = 0.140904018f;
      currTexture = farmTexture;
	}
	else
	{
      u = PIXELW+(frame%8)*(1f/8f);
      v = 11.0f/TILESPERBLOCKS2+PIXELW+(frame/8)*(1f/(TILESPERBLOCKS2));
      uv = 0.125f-PIXELW;
      uh = (1.0f/TILESPERBLOCKS2)-PIXELW;
      currTexture = farmTexture;
	}
  }
  if(type == 29) // desert _|
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.33528647f+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = desertTexture;
  }
  if(type == 33) // ice _|
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.5019531f+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = iceTexture;
  }
  if(type == 34) // ice |^
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.6686198f+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = iceTexture;
  }
  if(type == 35) // ice +
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.83528644f+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = iceTexture;
  }
  if(type == 36) // cave _|
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.5019531f+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = caveTexture;
  }
  if(type == 37) // cave |^
  {
      u = 0.0009765625f+(frame%8)*(1f/8f);
      v = 0.66764325f+(frame/8)*(1f/6f);
      uv = 0.12402344f;
      uh = 0.16569011f;
      currTexture = caveTexture;
  }
  if(type == 38) // cave +
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.83528644f+(frame/8)*(1f/6f);
      uv = 0.125f-PIXELW;
      uh = 0.164713541f;
      currTexture = caveTexture;
  }
  // Farm dead has only the seven-row offset, whatever TILESPERBLOCKS2 is.
  if(type == 42) // farm dead
  {
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.716238856f+(frame/8)*(1f/7f);
      uv = 0.125f-PIXELW;
      uh = 0.140904018f;
      currTexture = farmTexture;
  }
  // This is the last of the farm-sheet backgrounds, at row 12 in the general layout.
  if(type == 45) // farm background
  {
	if(TILESPERBLOCKS2 == 8)
	{
      u = PIXELW+(frame%8)*(1f/8f);
      v = 0.5733817052f+(frame/8)*(1f/7f);
      uv = 0.125f-PIXELW;
      uh = 0.140904018f;
      currTexture = farmTexture;
	}
	else
	{
      u = PIXELW+(frame%8)*(1f/8f);
      v = 12.0f/TILESPERBLOCKS2+PIXELW+(frame/8)*(1f/(TILESPERBLOCKS2));
      uv = 0.125f-PIXELW;
      uh = (1.0f/TILESPERBLOCKS2)-PIXELW;
      currTexture = farmTexture;
	}
  }
  // Goal frames start one column in, at u 0.12695312.
  if(type == 44) // goal
  {
      u = 0.12695312f+(frame%8)*(1f/8f);
      v = 0.8769531f+(frame/8)*(1f/8f);
      uv = 0.125f-PIXELW;
      uh = 0.125f-PIXELW;
      currTexture = blocks2Texture;
  }
  // Chest types 39 to 41 ignore frame and each return a fixed region of
  // treasureChestBlackedOutTexture.
  if(type == 39) // chest2 boosters
  {
      u = 0.9375f;  v = 0.375f;  uv = 0.0615234375f;		//floater
      uh = 0.123046875f;
    currTexture = treasureChestBlackedOutTexture;
  }
  if(type == 40) // chest3 wild gems
  {
      u = 0.875f;  v = 0.5f;  uv = 0.0625f;		//floater
      uh = 0.125f;
    currTexture = treasureChestBlackedOutTexture;
  }
  if(type == 41) // chest4 skull
  {
      u = 0.75f;  v = 0.625f;  uv = 0.0625f;		//floater
      uh = 0.125f;
    currTexture = treasureChestBlackedOutTexture;
  }
  // Leaf and leaf cutter return exactly the same region of scaledTexture.
  if(type == 30) // leaf
  {
      u = 0.375f;  v = 0.333333343f;  uv = 0.125f;		//floater
      uh = 0.166666666f;
    currTexture = scaledTexture;

  }
  if(type == 31) // leaf cutter
  {
      u = 0.375f;  v = 0.333333343f;  uv = 0.125f;		//floater
      uh = 0.166666666f;
    currTexture = scaledTexture;
  }
  // The plane is taken from the first entry of level_images and ignores frame.
  if(type == 32) // plane
  {
      u = 0.625f;  v = 0.125f;  uv = 0.125f;		//floater
      uh = 0.125f;
    currTexture = level_images[0];
  }

}
}

int howManyHolesToLeft(int row, int x, int num)
{
    int val = 0;
    return val;
}
int howManyHolesToRight(int row, int x, int num)
{
    int val = 0;
    return val;
}

private void checkAgainstHoles(int x, int y, float scale, int cx, int cy)
{
}

/// <summary>
/// The origin is getStartX(1)+22-45 and getStartY(1)-7-45, which is half a 90-pixel cell up-left of
/// column and row 1. With a 6 by 5 board, w = 540 and h = 5*90+8 = 458.
/// </summary>
private void getAnimalsAreDimensions(out int x, out int y, out int w, out int h)
{
		x = (int)getStartX(1)+22 - (90/2);
		y = (int)getStartY(1)+-7- (90/2);
      w = currentWidth*90;
      h = (currentHeight)*90+8;
}
private void drawTopFence()
{
  // No top fence is drawn while the score is being presented.
  if(gameState == GAMESTATE_PRESENTSCORE) return;
   // draw horozontal
    // fence.png
  meterColor.w = currentFade;
  // meterColor is a shared field, so this white tint with fade alpha also applies to the later
  // fence calls.
  meterColor.x = meterColor.y = meterColor.z = 1;

  int x, y, w, h;
  getAnimalsAreDimensions(out x, out y, out w, out h);

      // The top-left corner is a 180 by 180 sprite from the left half and top third of
      // fenceTexture. It is placed one cell left of and above the origin.
      limeDrawSprite(ref fenceTexture, (int)x-90, (int)y-90,(int)180, (int)180, 
        0, 0, 
        0.5f,
        (1f/3f), 
        ref meterColor);

      // The top-right corner uses the right half of the sheet and starts at the last column,
      // x+(currentWidth-1)*90-90+90.
      limeDrawSprite(ref fenceTexture, (int)x+currentWidth*90 - (90), (int)y-90,(int)180, (int)180, 
        0.5f, 0, 
        0.5f,
        (1f/3f), 
        ref meterColor);

   // This draws one 90 by 45 rail per inner column, 1 through currentWidth-2. A board fewer than
   // three wide gets only the corners.
   for(int i=0; i<currentWidth-2; i++)
   {
      limeDrawSprite(ref fenceTexture, (int)x+ (i+1)*90, (int)y-90+64,(int)90, (int)45, 
  	0, 2.5f*(1f/6f), 
  	(0.5f/2.0f),
  	(1f/(4f*3.0f)), 
  	ref meterColor);
   }
}
private void drawBottomFence()
{
  // The bottom fence is likewise skipped while the score is presented, and so are the sides it
  // draws.
  if(gameState == GAMESTATE_PRESENTSCORE) return;
   // draw horozontal
    // fence.png

  int x, y, w, h;
  getAnimalsAreDimensions(out x, out y, out w, out h);
  
  // The sides are drawn first and only from here, using meterColor as it was last set.
  drawLeftFence();
  drawRightFence();



  // This small 45 by 45 filler sits half a cell above the bottom-left corner piece; the next call
  // places its right-hand twin.
  limeDrawSprite(ref fenceTexture, (int)x-90+45, (int)y+((currentHeight-1)*90) - (90/2),(int)45, (int)45, 
  	0.5f/4.0f, (3f*(1f/6f))+0.5f*(1f/6f), 
  	0.5f/4.0f,
  	(1f/(2f*6.0f)), 
  	ref meterColor);

  limeDrawSprite(ref fenceTexture, (int)x+ (int)(currentWidth-1)*90+(180/2), (int)y+((currentHeight-1)*90) - (90/2),(int)45, (int)45, 
  	3f*0.5f/2.0f, 3f*(1f/6f)+0.5f*(1f/6f), 
  	0.5f/4.0f,
  	(1f/(2f*6.0f)), 
  	ref meterColor);

  // The bottom corners are 180 by 135 sprites taken from the sheet's lower quarter, starting at v
  // 4/6. They are aligned to the last row, y+(currentHeight-1)*90.
  limeDrawSprite(ref fenceTexture, (int)x-90, (int)y+((currentHeight-1)*90),(int)180, (int)135, 
  	0, (4f/6f), 
  	0.5f,
  	0.25f, 
  	ref meterColor);

  limeDrawSprite(ref fenceTexture, (int)x+ (int)(currentWidth-1)*90, (int)y+((currentHeight-1)*90),(int)180, (int)135, 
  	0.5f, (4f/6f), 
  	0.5f,
  	0.25f, 
  	ref meterColor);

   // The bottom rails repeat the top rail sprite for inner columns only. They sit 52 pixels below
   // the last row's top.
   for(int i=0; i<currentWidth-2; i++)
   {
      limeDrawSprite(ref fenceTexture, (int)x+ (i+1)*90, (int)y+((currentHeight-1)*90)+64-12,(int)90, (int)45, 
  	0, 2.5f*(1f/6f), 
  	(0.5f/2f),
  	(1f/(4f*3f)), 
  	ref meterColor);
   }
}
private void drawRightFence()
{
  int x, y, w, h;
  getAnimalsAreDimensions(out x, out y, out w, out h);
   // This draws one 90 by 135 post for each inner row, 1 through currentHeight-2. Each is centred
   // half a cell up and placed just past the last column, with source u 0.5 and width 0.25.
   for(int i=0; i<currentHeight-2; i++)
   {
      limeDrawSprite(ref fenceTexture, (int)x+ (currentWidth)*90, (int)y+ (i+1)*90-(90/2),(int)90, (int)180-45, 
  	4f*0.5f/4.0f, 2.5f*(1f/6f), 
  	2f*0.5f/4.0f,
  	0.25f, 
  	ref meterColor);
   }
}
private void drawLeftFence()
{
  int x, y, w, h;
  getAnimalsAreDimensions(out x, out y, out w, out h);
   // This mirrors drawRightFence one cell left of the origin, using source u 0.25.
   for(int i=0; i<currentHeight-2; i++)
   {
      limeDrawSprite(ref fenceTexture, (int)x-90, (int)y+ (i+1)*90-(90/2),(int)90, (int)180-45, 
  	2f*0.5f/4.0f, 2.5f*(1f/6f), 
  	2f*0.5f/4.0f,
  	0.25f, 
  	ref meterColor);
   }
}

}
}
