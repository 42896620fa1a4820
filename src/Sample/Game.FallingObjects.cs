/*
 * Draws the objects that fly along eased paths across the screen and provides the helpers around
 * that drawing, all as part of the shared Game class. Each active slot in fallingObjects moves
 * from (sx,sy) to (ex,ey) using lerp of smoothstep(progress). Its type field picks the texture,
 * the sub-rectangle and the size or rotation animation. The file also queues explosion holes,
 * loads sounds, advances the splash loader, and launches flying currency between grid cells and
 * the money counter. It also starts or stops the animal show animations and reports which game
 * states count as in-game.
 */
using System;

namespace Sample
{
	
	public partial class Game
	{
		/// <summary>
		/// Called once per frame and draws only; it never advances progress or clears active, so
		/// another part of Game must update these slots. Every branch reads progress as 0 at the
		/// start point and 1 at the end, and most also use it to drive size, rotation or frame.
		/// </summary>
		private void renderFallingObjects()
		{
			int i = 0, j;
			TEXTURE_HANDLE tex;
			float x, y, width, height;
			int texX = 0;
			// While the game is paused nothing is drawn at all, not even static objects.
			if (gamePaused != 0)
				return ;
			for (i = 0; i < MAX_FALLINGOBJECTS; i++)
			{
				if (fallingObjects[i].active != 0)
				{
					// Types 7 to 14 share a fade-out. Once progress passes TRAILDIV3, alpha is (1
					// - progress) / TRAILDIV1, which reaches 0 at progress 1. Before that they use
					// the global fade alpha. c is a shared field, so other types see whatever
					// colour it was last set to.
					if (fallingObjects[i].type >= 7 && fallingObjects[i].type <= 14)
					{
						if (fallingObjects[i].progress > TRAILDIV3)
						{
							c.x = c.y = c.z = 1f;
							c.w = (1f - fallingObjects[i].progress) / TRAILDIV1;
						}
						else
						{
							c.x = c.y = c.z = 1f;
							c.w = fadeCol.w;
						}
					}
					if (fallingObjects[i].type == 1)
					{
						float _x;
						float _y;
						float wdata;
						// Position follows the eased path. At progress 0.5, smoothstep gives 0.5,
						// so the sprite sits midway between start and end.
						_x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress));
						_y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						// Size grows with a quarter sine, from 90 at progress 0 to about 122 at
						// progress 1. The sprite is drawn centred by subtracting half the size
						// from the top-left corner.
						wdata = 90f + 32f * (float)System.Math.Sin(fallingObjects[i].progress * 3.1415f / 2f);
						limeDrawSprite(ref blocks2Texture, _x - wdata / 2f, _y - wdata / 2f, wdata, wdata, 7f / 56f, 6f / TILESPERBLOCKS2, 1f / 8f, 1f / TILESPERBLOCKS2, ref c);
					}
					else
					if (fallingObjects[i].type == 6)
					{
						float _x;
						float _y;
						float wdata;
						_x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress));
						_y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						// This type uses a half sine instead, so the size rises from 90 to about
						// 122 at progress 0.5 and falls back to about 90 at progress 1.
						wdata = 90f + 32f * (float)System.Math.Sin(fallingObjects[i].progress * 3.1415);
						limeDrawSprite(ref scaledTexture, _x - wdata / 2f, _y - wdata / 2f, wdata, wdata, 0.625f, 0.33333334f, 1f / 8f, 1f / 6f, ref fadeCol);
					}
					else
					if (fallingObjects[i].type == 9)
					{
						// A 20-entry frame table indexed by progress. It holds frame 0 for the
						// first 30% of the flight, then steps through frames 1 to 8, then holds
						// frame 9. For example, progress 0.4 gives index 8 and frame 2.
						int[] arr = new int[]{0,0,0,0,0,0,1,2,3,4,5,6,7,8,9,9,9,9,9,9};
						texX = arr[(int)(20f * fallingObjects[i].progress)];
						if (texX > 9)
							texX = 9;
						// Frames are laid out 8 per row in 1/16 by 1/8 cells, starting at v =
						// 0.75. Frame 2 maps to (0.125, 0.75) and frame 9 to (0.0625, 0.875).
						x = 0f + 1f / 16f * (texX % 8);
						y = 0.75f + 1f / 8f * (texX / 8);
						width = 1f / 16f;
						height = 1f / 8f;
						float _x;
						float _y;
						float _width;
						float _rot;
						_x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress));
						_y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						// data1 scales the base size and data scales the spin, so the rotation
						// grows linearly with progress up to data at the end. The rotated draw is
						// passed the path point itself, without the half-size offset used with
						// limeDrawSprite.
						_width = 48f * fallingObjects[i].data1;
						_rot = fallingObjects[i].data * fallingObjects[i].progress;
						limeDrawRotSprite(ref treasureChestBlackedOutTexture, _x, _y, _width, _width, x, y, width, height, _rot, ref c);
					}
					else
					if (fallingObjects[i].type == 7)
					{
						float _x;
						float _y;
						float _width;
						float _rot;
						_x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress));
						_y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						// Types 7, 8, 10 and 11 draw a 24-unit-based tile from row 7 of blocks2,
						// at columns 0, 1, 3 and 4 respectively. PIXELW is subtracted from the
						// cell size in each case.
						_width = 24f * fallingObjects[i].data1;
						_rot = fallingObjects[i].data * fallingObjects[i].progress;
						limeDrawRotSprite(ref blocks2Texture, _x, _y, _width, _width, 0f, 7f / TILESPERBLOCKS2, 1f / 8f - PIXELW, 1f / TILESPERBLOCKS2 - PIXELW, _rot, ref c);
					}
					else
					if (fallingObjects[i].type == 8)
					{
						float _x;
						float _y;
						float _width;
						float _rot;
						_x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress));
						_y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						_width = 24f * fallingObjects[i].data1;
						_rot = fallingObjects[i].data * fallingObjects[i].progress;
						limeDrawRotSprite(ref blocks2Texture, _x, _y, _width, _width, 1f / 8f, 7f / TILESPERBLOCKS2, 1f / 8f - PIXELW, 1f / TILESPERBLOCKS2 - PIXELW, _rot, ref c);
					}
					else
					if (fallingObjects[i].type == 10)
					{
						float _x;
						float _y;
						float _width;
						float _rot;
						_x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress));
						_y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						_width = 24f * fallingObjects[i].data1;
						_rot = fallingObjects[i].data * fallingObjects[i].progress;
						limeDrawRotSprite(ref blocks2Texture, _x, _y, _width, _width, 3f / 8f, 7f / TILESPERBLOCKS2, 1f / 8f - PIXELW, 1f / TILESPERBLOCKS2 - PIXELW, _rot, ref c);
					}
					else
					if (fallingObjects[i].type == 11)
					{
						float _x;
						float _y;
						float _width;
						float _rot;
						_x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress));
						_y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						_width = 24f * fallingObjects[i].data1;
						_rot = fallingObjects[i].data * fallingObjects[i].progress;
						limeDrawRotSprite(ref blocks2Texture, _x, _y, _width, _width, 4f / 8f, 7f / TILESPERBLOCKS2, 1f / 8f - PIXELW, 1f / TILESPERBLOCKS2 - PIXELW, _rot, ref c);
					}
					else
					if (fallingObjects[i].type == 12)
					{
						float _x;
						float _y;
						float _width;
						float _rot;
						_x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress));
						_y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						// Types 12, 13 and 14 use the same row-7 layout at a 48-unit base size.
						// They use columns 7, 6 and 5.
						_width = 48f * fallingObjects[i].data1;
						_rot = fallingObjects[i].data * fallingObjects[i].progress;
						limeDrawRotSprite(ref blocks2Texture, _x, _y, _width, _width, 7f / 8f, 7f / TILESPERBLOCKS2, 1f / 8f - PIXELW, 1f / TILESPERBLOCKS2 - PIXELW, _rot, ref c);
					}
					else
					if (fallingObjects[i].type == 13)
					{
						float _x;
						float _y;
						float _width;
						float _rot;
						_x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress));
						_y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						_width = 48f * fallingObjects[i].data1;
						_rot = fallingObjects[i].data * fallingObjects[i].progress;
						limeDrawRotSprite(ref blocks2Texture, _x, _y, _width, _width, 0.75f, 7f / TILESPERBLOCKS2, 1f / 8f - PIXELW, 1f / TILESPERBLOCKS2 - PIXELW, _rot, ref c);
					}
					else
					if (fallingObjects[i].type == 14)
					{
						float _x;
						float _y;
						float _width;
						float _rot;
						_x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress));
						_y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						_width = 48f * fallingObjects[i].data1;
						_rot = fallingObjects[i].data * fallingObjects[i].progress;
						limeDrawRotSprite(ref blocks2Texture, _x, _y, _width, _width, 5f / 8f, 7f / TILESPERBLOCKS2, 1f / 8f - PIXELW, 1f / TILESPERBLOCKS2 - PIXELW, _rot, ref c);
					}
					else
					if (fallingObjects[i].type == 2)
					{
						float dx;
						float width_;
						// Two halves of one tile start together and separate horizontally. The
						// offset dx goes from 0 to about 64 on each side as progress goes from 0
						// to 1, while the size grows from 90 to about 122.
						dx = 64f * (float)System.Math.Sin(fallingObjects[i].progress * 3.1415 / 2);
						width_ = 90f + 32f * (float)System.Math.Sin(fallingObjects[i].progress * 3.1415 / 2);
						x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress)) - dx;
						y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						limeDrawSprite(ref blocks2Texture, x - width_ / 2f, y - width_ / 2f, width_, width_, 0f, 3f / TILESPERBLOCKS2, 1f / 8f, 1f / TILESPERBLOCKS2, ref c);
						x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress)) + dx;
						y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						limeDrawSprite(ref blocks2Texture, x - width_ / 2f, y - width_ / 2f, width_, width_, 1f / 8f, 3f / TILESPERBLOCKS2, 1f / 8f, 1f / TILESPERBLOCKS2, ref c);
					}
					else
					if (fallingObjects[i].type == 4)
					{
						float dx, dy;
						float rot;
						float width_;
						dx = 64f * (float)System.Math.Sin(fallingObjects[i].progress * 3.1415 / 2);
						// Four dinosaur cells are drawn. Two are spread horizontally by ±dx. Two
						// more spread wider by ±1.3·dx and drop by dy, which follows a half sine,
						// peaks at 64 when progress is 0.5 and returns to 0 at the end. The
						// rotation equals progress, and the colour is the global fade colour.
						dy = 64f * (float)System.Math.Sin(fallingObjects[i].progress * 3.1415);
						rot = fallingObjects[i].progress;
						width_ = 90f + 32f * (float)System.Math.Sin(fallingObjects[i].progress * 3.1415 / 2);
						x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress)) - dx;
						y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						limeDrawRotSprite(ref dinosaurTexture, x, y, width_, width_, 0.75f, 0.25f, 64f / 256f - PIXELW, 64f / 256f - PIXELW, rot, ref fadeCol);
						x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress)) + dx;
						y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						limeDrawRotSprite(ref dinosaurTexture, x, y, width_, width_, 0.5f, 0.5f, 64f / 256f - PIXELW, 64f / 256f - PIXELW, rot, ref fadeCol);
						x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress)) - dx * 1.3f;
						y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress)) + dy;
						limeDrawRotSprite(ref dinosaurTexture, x, y, width_, width_, 0.75f, 0.5f, 64f / 256f - PIXELW, 64f / 256f - PIXELW, rot, ref fadeCol);
						x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress)) + dx * 1.3f;
						y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress)) + dy;
						limeDrawRotSprite(ref dinosaurTexture, x, y, width_, width_, 0.25f, 0.5f, 64f / 256f - PIXELW, 64f / 256f - PIXELW, rot, ref fadeCol);
					}
					else
					if (fallingObjects[i].type == 5)
					{
						float _x;
						float _y;
						float wdata;
						float tx, ty;
						int dat;
						_x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress));
						_y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						wdata = 90f + 32f * (float)System.Math.Sin(fallingObjects[i].progress * 3.1415);
						tx = ty = 0f;
						// data picks one of five 1/16 by 1/8 cells by exact match (1, 2, 4, 8 or
						// 16). Any other value leaves tx and ty at 0, which draws the top-left
						// cell.
						dat = fallingObjects[i].data;
						if (dat == 1)
						{
							tx = 7f / 8f;
							ty = 3f / 8f;
						}
						if (dat == 4)
						{
							tx = 0.75f;
							ty = 3f / 8f;
						}
						if (dat == 2)
						{
							tx = 13f / 16f;
							ty = 3f / 8f;
						}
						if (dat == 16)
						{
							tx = 0.75f;
							ty = 1f / 2f;
						}
						if (dat == 8)
						{
							tx = 13f / 16f;
							ty = 1f / 2f;
						}
						limeDrawSprite(ref treasureChestBlackedOutTexture, _x - wdata / 2f, _y - wdata / 2f, wdata, wdata, tx, ty, 1f / 16f, 1f / 8f, ref fadeCol);
					}
					else
					if (fallingObjects[i].type == 3)
					{
						// The colour is reset to opaque white here. Because c is shared, later
						// objects in the same loop that do not set c themselves will also draw
						// opaque.
						c.x = c.y = c.z = c.w = 1f;
						float _x;
						float _y;
						float width_;
						_x = lerp(fallingObjects[i].sx, fallingObjects[i].ex, smoothstep(fallingObjects[i].progress));
						_y = lerp(fallingObjects[i].sy, fallingObjects[i].ey, smoothstep(fallingObjects[i].progress));
						width_ = 90f;
						// j (from data) picks the tile. By default values below 8 use blocks1 and
						// the rest use blocks2, with the row taken from j % 8. For example, j = 3
						// gives v = 3/8 + PIXELW on blocks1, and j = 9 gives v = 1/8 + PIXELW on
						// blocks2.
						j = fallingObjects[i].data;
						// texX is fixed at 0, so the texX % 8 and texX / 8 terms in the cases
						// below add nothing. Each case's rectangle is set by its constants alone.
						texX = 0;
						tex = blocks1Texture;
						if (j >= 8f)
							tex = blocks2Texture;
						x = texX * 1f / 8f + PIXELW;
						y = j % 8 * 1f / 8f + PIXELW;
						width = 16f / 128f - PIXELW;
						height = 16f / 128f - PIXELW;
						// The exact-match cases below override the default rectangle and texture.
						// A j value not listed, such as 23 or 43, keeps the default blocks2 row j
						// % 8.
						if (j == 10)
						{
							x = 0f;
							y = 6f / TILESPERBLOCKS2 + PIXELW;
							width = 1f / 8f;
							height = 1f / TILESPERBLOCKS2 - PIXELW;
							tex = blocks2Texture;
						}
						// A j of 11 takes the third column (32/128) of row 6 in blocks2.
						if (j == 11)
						{
							x = 32f / 128f + PIXELW;
							y = 6f / TILESPERBLOCKS2 + PIXELW;
							width = 16f / 128f - PIXELW;
							height = 1f / TILESPERBLOCKS2 - PIXELW;
							tex = blocks2Texture;
						}
						if (j == 13)
						{
							x = 5f / 8f + PIXELW + texX % 8 * 1f / 8f;
							y = 2f / TILESPERBLOCKS2 + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 1f / TILESPERBLOCKS2 - PIXELW;
							tex = blocks2Texture;
						}
						if (j == 12)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 1f / TILESPERBLOCKS2 + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 1f / TILESPERBLOCKS2 - PIXELW;
							tex = blocks2Texture;
						}
						// Values 14 to 21 step down blocks3 one 16-pixel row at a time in column
						// 0. So 14 is row 0 and 21 is row 7, at v = 112/128.
						if (j == 14)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks3Texture;
						}
						if (j == 15)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 16f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks3Texture;
						}
						if (j == 16)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 32f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks3Texture;
						}
						if (j == 17)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 48f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks3Texture;
						}
						if (j == 18)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 64f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks3Texture;
						}
						if (j == 19)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 80f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks3Texture;
						}
						if (j == 20)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 96f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks3Texture;
						}
						if (j == 21)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 112f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks3Texture;
						}
						// Values 22 and 24 to 29 use blocks4. The row is (j - 22) in 16-pixel
						// steps, so 24 is row 2 and 29 is row 7.
						if (j == 22)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks4Texture;
						}
						if (j == 24)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 32f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks4Texture;
						}
						if (j == 25)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 48f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks4Texture;
						}
						if (j == 26)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 64f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks4Texture;
						}
						if (j == 27)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 80f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks4Texture;
						}
						if (j == 28)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 96f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks4Texture;
						}
						if (j == 29)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 112f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks4Texture;
						}
						// Values 33 to 38 use blocks5 rows 0 to 5, and 42 uses row 6.
						if (j == 33)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks5Texture;
						}
						if (j == 34)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 16f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks5Texture;
						}
						if (j == 35)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 32f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks5Texture;
						}
						if (j == 36)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 48f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks5Texture;
						}
						if (j == 37)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 64f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks5Texture;
						}
						if (j == 38)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 80f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks5Texture;
						}
						if (j == 42)
						{
							x = PIXELW + texX % 8 * 1f / 8f;
							y = 96f / 128f + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 16f / 128f - PIXELW;
							tex = blocks5Texture;
						}
						// Values 39 to 41 take half-width (8/128) cells from the treasure texture.
						// Only 39 trims its edges by PIXELW.
						if (j == 39)
						{
							x = 120f / 128f;
							y = 3f / 8f;
							width = 8f / 128f - PIXELW / 2f;
							height = 16f / 128f - PIXELW;
							tex = treasureChestBlackedOutTexture;
						}
						if (j == 40)
						{
							x = 7f / 8f;
							y = 1f / 2f;
							width = 8f / 128f;
							height = 16f / 128f;
							tex = treasureChestBlackedOutTexture;
						}
						if (j == 41)
						{
							x = 0.75f;
							y = 5f / 8f;
							width = 8f / 128f;
							height = 16f / 128f;
							tex = treasureChestBlackedOutTexture;
						}
						if (j == 44)
						{
							x = 16f / 128f + PIXELW + texX % 8 * 1f / 8f;
							y = 7f / TILESPERBLOCKS2 + PIXELW + texX / 8 * 1f / 8f;
							width = 16f / 128f - PIXELW;
							height = 1f / TILESPERBLOCKS2 - PIXELW;
							tex = blocks2Texture;
						}
						// Objects with j of 30, 31 or 32 are skipped and never drawn. All other
						// values, including unlisted ones, draw a 90-unit tile centred on the path
						// point.
						if (j != 30 && j != 31 && j != 32)
							limeDrawSprite(ref tex, _x - width_ / 2f, _y - width_ / 2f, width_, width_, x, y, width, height, ref c);
					}
				}
			}
		}
		
		
		void clearHoles()
		{
		}
		
		
		void renderHoles()
		{
		}
		
		
		/// <summary>
		/// Stores the hole in the first inactive slot among the first 64 and stops there. If all 64
		/// are active, the hole is not recorded and nothing reports it.
		/// </summary>
		private void insertHole(float x, float y, int ix, int iy)
		{
			for (int i = 0; i < 64; i++)
			{
				if (explosionHoles[i].active == 0)
				{
					explosionHoles[i].x = x;
					explosionHoles[i].y = y;
					explosionHoles[i].i = ix;
					explosionHoles[i].j = iy;
					explosionHoles[i].active = 1;
					return ;
				}
			}
		}
		
		/// <summary>
		/// Loads each effect into its SFX slot by asset name. The coin sound is then set to loop
		/// after loading, so each later play repeats until it is stopped.
		/// </summary>
		private void  loadSounds()
		{
			System.Console.WriteLine("LOADING SOUNDS...");
			
			sfxs[SFX_ALIEN].LoadSound("Alien");
			sfxs[SFX_ARCTIC_FOX].LoadSound("ArcticFox");
			sfxs[SFX_BAT].LoadSound("Bat");
			sfxs[SFX_BEAR].LoadSound("Bear");
			sfxs[SFX_CAT].LoadSound("Cat");
			sfxs[SFX_CHAMELEON].LoadSound("Chameleon");
			sfxs[SFX_CHICK].LoadSound("Chick");
			sfxs[SFX_COBRA].LoadSound("Cobra");
			sfxs[SFX_COW].LoadSound("Cow");
			sfxs[SFX_DOG].LoadSound("Dog");
			sfxs[SFX_EAGLE].LoadSound("Eagle");
			sfxs[SFX_ELEPHANT].LoadSound("Elephant");
			sfxs[SFX_FROG].LoadSound("Frog");
			sfxs[SFX_HIPPO].LoadSound("Hippo");
			sfxs[SFX_LION].LoadSound("Lion");
			sfxs[SFX_MEERKAT].LoadSound("Meerkat");
			sfxs[SFX_MONKEY].LoadSound("Monkey");
			sfxs[SFX_MOUSE].LoadSound("Mouse");
			sfxs[SFX_PANDA].LoadSound("Panda");
			sfxs[SFX_PARROT].LoadSound("Parrot");
			sfxs[SFX_PENGUIN].LoadSound("Penguin");
			sfxs[SFX_PIG].LoadSound("Pig");
			sfxs[SFX_POLAR_BEAR].LoadSound("PolarBear");
			sfxs[SFX_RHINO].LoadSound("Rhino");
			sfxs[SFX_SEAL].LoadSound("Seal");
			sfxs[SFX_SHEEP].LoadSound("Sheep");
			sfxs[SFX_WALRUS].LoadSound("Walrus");
			sfxs[SFX_WHALE].LoadSound("Whale");
			sfxs[SFX_WOLF].LoadSound("Wolf");
			sfxs[SFX_ZEBRA].LoadSound("Zebra");
			sfxs[SFX_MENU_NAV].LoadSound("Menu_Nav");
			sfxs[SFX_MENU_CONFIRM].LoadSound("Menu_Confirm");
			sfxs[SFX_TREASURE].LoadSound("treasure");
			sfxs[SFX_CROCODILE].LoadSound("Crocodile");
			sfxs[SFX_DYNAMITE].LoadSound("Dynamite");
			sfxs[SFX_EGGCRACK].LoadSound("EggCrack");
			sfxs[SFX_FIREWORK].LoadSound("Firework");
			sfxs[SFX_PADLOCK1].LoadSound("Padlock1");
			sfxs[SFX_PADLOCK2].LoadSound("Padlock2");
			sfxs[SFX_SPACESHIP_LOOP].LoadSound("SpaceShip_Loop");
			sfxs[SFX_TRAINHOOT].LoadSound("TrainHoot");
			sfxs[SFX_STAGECOMPLETE].LoadSound("StageCompleted");
			sfxs[SFX_STAGEFAILED].LoadSound("StageFailed");
			sfxs[SFX_ZOO].LoadSound("Zoo");
			sfxs[SFX_GO].LoadSound("Go");
			sfxs[SFX_COINS].LoadSound("bells");

			limeSetSoundLooping(ref sfxs[SFX_COINS], true);

			// The tune starts only when both conditions hold: music is not disabled in settings,
			// and limeCheckForUserMusic returns true.
			if(!settings.musicDisabled)
			if(limeCheckForUserMusic())
			{
				limePlayTune("Puzzle_Zoo_4a.mp3", 100, 1);
			}
			
		}
		/// <summary>
		/// Runs once per task tick and hands the current counter to loadEverything, so loading is
		/// spread over successive frames.
		/// </summary>
		private void Task_LoadSplashScreen()
		{
			loadEverything(loadingCounter);
			// At count 100 the remaining data is reset, the intro assets and set 0 are preloaded,
			// and the task switches to general data loading. The counter is incremented after this
			// check, so the switching call leaves it at 101.
			if (loadingCounter == 100)
			{
				resetData();
				preloadIntroAssets();
				preloadAssets(0);
				CurrentTask = TASK_LOADGENERALDATA;
			}
			loadingCounter++;
		}
		
		/// <summary>
		/// Returns true on every call.
		/// </summary>
		private bool isGameUnlocked()
		{
			return(true);
			
		}
		
		private void  drawAndProcessCheatMenu()
		{
		}
		
		/// <summary>
		/// Turns grid cell (j column, i row) into screen coordinates: the board origin offset by
		/// (22, -7) plus j·SCREEN_BLOCK_W and i·SCREEN_BLOCK_H. For example, j = 2 and i = 1 gives
		/// (startX + 22 + 2·W, startY - 7 + H). The currency then flies from that cell to the money
		/// counter at (MONEYEX, MONEYEY).
		/// </summary>
		private void  addMoneyAt(int j, int i, int amount)
		{
			int firstX = getStartX(1f) + 22;
			int firstY = getStartY(1f) + -7;
			insertFlyingCurrency(TREASURE_CURRENCY, 0, firstX + j * SCREEN_BLOCK_W, firstY + i * SCREEN_BLOCK_H, MONEYEX, MONEYEY, amount);
		}
		/// <summary>
		/// Works the same way as addMoneyAt, but for any item type and with a start delay.
		/// </summary>
		private void  addItemAt(int j, int i, int item, int amount, int delay)
		{
			int firstX = getStartX(1f) + 22;
			int firstY = getStartY(1f) + -7;
			insertFlyingCurrency(item, delay, firstX + j * SCREEN_BLOCK_W, firstY + i * SCREEN_BLOCK_H, MONEYEX, MONEYEY, amount);
		}
		/// <summary>
		/// This goes the opposite way, from the money counter to the cell. When isUFOLevel() is
		/// true and spawnUFO is 2, it instead goes to a fixed point just past the right edge of the
		/// screen (limeScreenWidth + 50, 20).
		/// </summary>
		private void  removeMoney(int type, int j, int i, int amount)
		{
			int firstX = getStartX(1f) + 22;
			int firstY = getStartY(1f) + -7;
			if (isUFOLevel() && spawnUFO == 2)
			{
				insertFlyingCurrency(type, 0, MONEYEX, MONEYEY, limeScreenWidth + 50, 20f, amount);
			}
			else
				insertFlyingCurrency(type, 0, MONEYEX, MONEYEY, firstX + j * SCREEN_BLOCK_W, firstY + i * SCREEN_BLOCK_H, amount);
		}
		/// <summary>
		/// Sends the currency and one of each of four gems from the counter to the cell, staggering
		/// the gems with delays of 10, 20, 30 and 40.
		/// </summary>
		private void  removeMoneyAndStuff(int j, int i, int amount)
		{
			int firstX = getStartX(1f) + 22;
			int firstY = getStartY(1f) + -7;
			insertFlyingCurrency(TREASURE_CURRENCY, 0, MONEYEX, MONEYEY, firstX + j * SCREEN_BLOCK_W, firstY + i * SCREEN_BLOCK_H, amount);
			insertFlyingCurrency(TREASURE_GREENGEM, 10, MONEYEX, MONEYEY, firstX + j * SCREEN_BLOCK_W, firstY + i * SCREEN_BLOCK_H, 1);
			insertFlyingCurrency(TREASURE_BLUEGEM, 20, MONEYEX, MONEYEY, firstX + j * SCREEN_BLOCK_W, firstY + i * SCREEN_BLOCK_H, 1);
			insertFlyingCurrency(TREASURE_REDGEM, 30, MONEYEX, MONEYEY, firstX + j * SCREEN_BLOCK_W, firstY + i * SCREEN_BLOCK_H, 1);
			insertFlyingCurrency(TREASURE_WHITEGEM, 40, MONEYEX, MONEYEY, firstX + j * SCREEN_BLOCK_W, firstY + i * SCREEN_BLOCK_H, 1);
			
			// Each gem count is lowered by one only when it is not already zero, so a count of 0
			// stays 0. The flying gem is still launched in that case.
			if(savegame.treasures[TREASURE_GREENGEM] != 0)
				savegame.treasures[TREASURE_GREENGEM] -= 1;
			if(savegame.treasures[TREASURE_BLUEGEM] != 0)
				savegame.treasures[TREASURE_BLUEGEM] -= 1;
			if(savegame.treasures[TREASURE_REDGEM] != 0)
				savegame.treasures[TREASURE_REDGEM] -= 1;
			if(savegame.treasures[TREASURE_WHITEGEM] != 0)
				savegame.treasures[TREASURE_WHITEGEM] -= 1;

		}
		
		/// <summary>
		/// Sets only the targets to 0 and leaves the current progress alone, so each figure
		/// animates back from wherever it is now.
		/// </summary>
		private void hideAnimals()
		{
			elephant.targetProgress = 0.0f;
			cat.targetProgress = 0.0f;
			chick.targetProgress = 0.0f;
			frog.targetProgress = 0.0f;
			monkey.targetProgress = 0.0f;
			keeper.targetProgress = 0.0f;
			toTheZooSign.targetProgress = 0.0f;

		}
		private void showAnimals()
		{
			// Delays are assigned only when the elephant is fully hidden. Showing again while it
			// is partly visible keeps the previous delays. The staggering is 100 for the first
			// group, 150 for the frog and monkey, and 200 for the keeper.
			if (elephant.currentProgress == 0.0f)
			{
				elephant.delay = cat.delay = chick.delay = toTheZooSign.delay = 100.0f;
				frog.delay = monkey.delay = 150.0f;
				keeper.delay = 200.0f;
			}
			// Every figure's current progress is forced back to 0 before the target is set to 1,
			// so each show replays the full entrance from hidden.
			elephant.currentProgress = cat.currentProgress = chick.currentProgress = frog.currentProgress = monkey.currentProgress = keeper.currentProgress = toTheZooSign.currentProgress = 0.0f;

			elephant.targetProgress = 1.0f;
			cat.targetProgress = 1.0f;
			chick.targetProgress = 1.0f;
			frog.targetProgress = 1.0f;
			monkey.targetProgress = 1.0f;
			keeper.targetProgress = 1.0f;
			toTheZooSign.targetProgress = 1.0f;

		}
		
		private void  setAnimalDelay(ref ANIMAL animal)
		{
			// Only the six listed types get a new delay. Any other type leaves its delay
			// unchanged.
			switch (animal.type)
			{
				
				case ANIMAL_ELEPHANT:
				case ANIMAL_CAT:
				case ANIMAL_CHICKEN:
				case ANIMAL_FROG:
				case ANIMAL_MONKEY:
				case ANIMAL_KEEPER:
					if (animal.currentProgress == 0.0f)
					{
						// random.Next() is never negative, so the modulo gives 0 to 149 and the
						// delay falls in 30 to 179.
						animal.delay = 30 + (random.Next() % 150);
					}
					else
						animal.delay = 30 + (random.Next() % 150);
					break;

			}
		}
		
		
		/// <summary>
		/// Cubic ease for k between 0 and 1. It returns 0 at 0 and 1 at 1, with a flat slope at
		/// both ends. For example, k = 0.25 gives 0.0625 · 2.5 = 0.15625, and k = 0.5 gives 0.5.
		/// </summary>
		private float smoothstep(float k)
		{
			return (k * k * (3 - 2 * k));
		}
		
		/// <summary>
		/// A linear blend that does not clamp. For example, s = 10, e = 30 and progress 0.25 give
		/// 15. Progress values outside 0 to 1 extrapolate past the end points.
		/// </summary>
		private float lerp(float s, float e, float progress)
		{
			float d = e - s;
			return (s + progress * d);
		}
		private bool isInGame()
		{
			// These seven states count as in-game. Every other state returns false.
			switch (gameState)
			{
				
				case GAMESTATE_ENDSHUFFLE:
				case GAMESTATE_LEVELLOSE:
				case GAMESTATE_LEVELWON:
				case GAMESTATE_GRIDS_SLIDEOUT:
				case GAMESTATE_ANIMAHJONG_INTRODUCE:
				case GAMESTATE_ANIMAHJONG_PLAY:
				case GAMESTATE_ANIMAHJONG:
					return true;

				
				default:
					return false;

			}
		}
	}
}
