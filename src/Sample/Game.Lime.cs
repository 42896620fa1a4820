/*
 * Thin graphics, input, audio and asset layer for Game, built on the PlayStation Mobile
 * GraphicsContext. Sprite calls are batched: each quad is appended to the shared gVertices,
 * gTexcoords, gColors and gIndices arrays, and the batch is drawn by limeFlushList whenever the
 * texture changes and once more in limeFinish. Text is drawn by limeDrawFT3Font, which can measure
 * the string first for centring or right alignment and then draws each glyph as a sprite from
 * allFontTexture. limeInit must run once before any drawing, then each frame calls limeBegin, any
 * draw calls, and then limeFinish, which also reads touch and gamepad input and works out the
 * frame-time scale factor. loadEverything is called with increasing step numbers so that assets
 * load in stages while a splash image fades.
 */
using System ;
using Sce.PlayStation.Core ;
using Sce.PlayStation.Core.Audio ;
using Sce.PlayStation.Core.Environment ;
using Sce.PlayStation.Core.Graphics ;
using Sce.PlayStation.Core.Imaging ;
using Sce.PlayStation.Core.Input ;
using System.IO ;


namespace Sample
{
	public partial class Game
	{
		/// <summary>
		/// Texture handles filled in stages by loadEverything; each stays null until its stage
		/// runs, and the batcher skips draws whose handle is null.
		/// </summary>
		public TEXTURE_HANDLE blocks2Texture;
		public TEXTURE_HANDLE scaledTexture;
		public TEXTURE_HANDLE shopTexture;
		public TEXTURE_HANDLE puzzleLevelSelect1Texture;
		public TEXTURE_HANDLE puzzleLevelSelect2Texture;
		public TEXTURE_HANDLE puzzleLevelSelect3Texture;
		public TEXTURE_HANDLE helpscreensTexture;
		public TEXTURE_HANDLE carriageTexture;
		public TEXTURE_HANDLE treasureChestBlackedOutTexture;
		/// <summary>
		/// Two number sheets, both loaded at step 60.
		/// </summary>
		public TEXTURE_HANDLE[] level_numbers = new TEXTURE_HANDLE[2];
		public TEXTURE_HANDLE popupTexture;
		public TEXTURE_HANDLE amBackLeftTexture;
		public TEXTURE_HANDLE blocks1Texture;
		public TEXTURE_HANDLE farmTexture;
		public TEXTURE_HANDLE helpscreens2Texture;
		public TEXTURE_HANDLE buttonsMedTexture;
		/// <summary>
		/// Texture of the batch now being built; limeDrawSpriteWithRotationLists sets it and
		/// limeFlushList draws with it.
		/// </summary>
		public TEXTURE_HANDLE lastTexture;
		public TEXTURE_HANDLE fenceTexture;
		public TEXTURE_HANDLE grassTexture;
		public TEXTURE_HANDLE background1Texture;
		public TEXTURE_HANDLE background2Texture;
		public TEXTURE_HANDLE background3Texture;
		public TEXTURE_HANDLE zooPageTexture;
		public TEXTURE_HANDLE blocks3Texture;
		public TEXTURE_HANDLE jungleTexture;
		public TEXTURE_HANDLE blocks4Texture;
		public TEXTURE_HANDLE blocks5Texture;
		public TEXTURE_HANDLE caveTexture;
		public TEXTURE_HANDLE desertTexture;
		public TEXTURE_HANDLE iceTexture;
		public TEXTURE_HANDLE splashCloudsTexture;
		public TEXTURE_HANDLE splashChickMonkeyTexture;
		public TEXTURE_HANDLE rocksTexture;
		public TEXTURE_HANDLE extraButtonsMedTexture;
		public TEXTURE_HANDLE splashBackgroundTexture;
		public TEXTURE_HANDLE bonusTexture;
		public TEXTURE_HANDLE titleTexture;
		public TEXTURE_HANDLE buttonsSmallTexture;
		public TEXTURE_HANDLE dinosaurTexture;
		public TEXTURE_HANDLE splashTexture;
		public TEXTURE_HANDLE background4Texture;
		public TEXTURE_HANDLE background5Texture;
		public TEXTURE_HANDLE background6Texture;
		public TEXTURE_HANDLE trainTexture;
		public TEXTURE_HANDLE bushOverlayTexture;
		public TEXTURE_HANDLE animahjongTilesTexture;
		public TEXTURE_HANDLE progressBarTexture;
		public TEXTURE_HANDLE sandOverlayTexture;
		public TEXTURE_HANDLE vinesTexture;
		public TEXTURE_HANDLE goTexture;
		public TEXTURE_HANDLE animalSingleFramesTexture;
		public TEXTURE_HANDLE meetTheAnimalsTextTexture;
		public TEXTURE_HANDLE catTexture;
		public TEXTURE_HANDLE freeplayMapTexture;
		/// <summary>
		/// Every FT3 glyph is drawn from this one sheet, which is loaded at step 45.
		/// </summary>
		public TEXTURE_HANDLE allFontTexture;
		public TEXTURE_HANDLE splashPlanetTexture;
		public TEXTURE_HANDLE locoTexture;
		public TEXTURE_HANDLE animalsTexture;
		public TEXTURE_HANDLE animals2Texture;
		public TEXTURE_HANDLE meetTheAnimalsTexture;
		public TEXTURE_HANDLE treasureChestStarTexture;
		public TEXTURE_HANDLE buttonsBigTexture;
		public TEXTURE_HANDLE buttonsBig2Texture;
		public TEXTURE_HANDLE buttonsBig3Texture;
		public TEXTURE_HANDLE extraButtonsTexture;
		public TEXTURE_HANDLE amPanelTexture;
		public TEXTURE_HANDLE pqPanelTexture;
		public TEXTURE_HANDLE gameTitleTexture;
		public TEXTURE_HANDLE cowTexture;
		public TEXTURE_HANDLE padlockTexture;
		public TEXTURE_HANDLE animahjongBckTexture;


		/// <summary>
		/// Converts degrees to radians, for example 90 gives 90 / 180 × π = π/2.
		/// </summary>
		public float DEGREES_TO_RADIANS(float degrees){
			return degrees / 180.0f * (float)Math.PI;
		}


		/// <summary>
		/// Stores the clip rectangle in the 960x544 logical coordinates; it is only applied at
		/// flush time, so it affects the whole batch being flushed.
		/// </summary>
		public void enableScissor(int x,int y,int w,int h){
			scissorX=x;scissorY=y;scissorW=w;scissorH=h;
		}

		public void disableScissor(){
			// A width of -1 makes the scissorW > 0 test in limeFlushList fail, which turns
			// clipping off.
			scissorW=-1; scissorH=-1;
		}

		public void limeDrawSpriteWithRotation(ref TEXTURE_HANDLE texture,float x,float y,float w,float h, float u, float v, float uw, float vh, ref limeVECTOR4 col, float rotation)
		{
		}



		
		/// <summary>
		/// Appends one quad, rotated by the given radians around its centre (x, y), to the current
		/// batch, and flushes the previous batch first if the texture is different.
		/// </summary>
		public void limeDrawSpriteWithRotationLists(ref TEXTURE_HANDLE texture,float x,float y,float w,float h, float u, float v, float uw, float vh, ref limeVECTOR4 col, float rotation)
		{
			unsafe{	
			
				// With rotation 0, g = 0 and k = 1, so the four corners become (x-w/2, y-h/2),
				// (x-w/2, y+h/2), (x+w/2, y-h/2) and (x+w/2, y+h/2).
				float g=(float)Math.Sin(rotation);
				float k=(float)Math.Cos(rotation);
			
				float[] verts=new float[] {
				x+(-w/2*k)-(-h/2*g),y+(-h/2*k)+(-w/2*g), 0.0f,
				x+(-w/2*k)-(+h/2*g),y+(+h/2*k)+(-w/2*g), 0.0f,
				x+((w/2)*k)-(-h/2*g),y+(-h/2*k)+ ((w/2)*g), 0.0f,
				x+(((w/2))*k)-(h/2*g),y+(h/2*k)+ ((w/2)*g), 0.0f
				};
				// Texture coordinates follow the same corner order: the top-left corner gets (u,
				// v) and the opposite corner gets (u+uw, v+vh).
				float[] texcoord=new float[] { u, v, u, v+vh, u+uw, v, u+uw, v+vh };
				float[] colors=new float[] { col.x, col.y, col.z, col.w,col.x, col.y, col.z, col.w,col.x, col.y, col.z, col.w,col.x, col.y, col.z, col.w};
				// Corners 0,1,2 and 1,2,3 form the two triangles of the quad.
				ushort[] indic=new ushort[] { 0, 1, 2, 1, 2, 3};

				// These returns run after the per-quad arrays are built, so a null texture, a
				// texture with no handle, or an alpha of exactly 0 adds nothing to the batch.
				if (texture==null)return;
				if (texture.handle == null) return;

				if (col.w == 0) return;

				// A new texture id ends the current batch, because one draw call uses one texture.
				// A lastTextureId of -1, set by limeBegin, means nothing is pending, so no flush
				// happens.
				if (lastTextureId!=texture.id){
			
					// Records the texture name for each switch so that limeFinish can print the
					// switches made in a frame.
					textureNames[txSwitches]=texture.Name;

					if (lastTextureId!=-1) limeFlushList( ref lastTexture );
					currIndex=0;
					lastTextureId=texture.id;
					lastTexture=texture;
					txSwitches++;
				}


				// Each quad uses 12 position floats, 8 texcoord floats, 16 colour floats and 6
				// indices at offsets based on currIndex.
				for (int i=0;i<12;i++)	gVertices[currIndex*12+i]=verts[i];
				for (int i=0;i< 8;i++)	gTexcoords[currIndex*8+i]=texcoord[i];
				for (int i=0;i<16;i++)	gColors[currIndex*16+i]=colors[i];
				for (int i=0;i< 6;i++)	{
					// Indices are moved forward by 4 vertices for each earlier quad; the third
					// quad (currIndex 2) gets 8,9,10,9,10,11.
					gIndices[currIndex*6+i]=(ushort)(currIndex*4+indic[i]);
				}

				currIndex++;

			}
		}

		/// <summary>
		/// Uploads the batched quads and draws them in one call with the given texture, then
		/// empties the batch by resetting currIndex.
		/// </summary>
		public void limeFlushList(ref TEXTURE_HANDLE texture)
		{


			// Maps logical pixels to clip space with y pointing down: x = 960 gives 2/960 × 960 −
			// 1 = 1, and y = 544 gives −2/544 × 544 + 1 = −1.
			Matrix4 orthoMatrix = new Matrix4(2.0f / 960.0f, 0.0f, 0.0f, 0.0f,
						  0.0f, -2.0f / 544.0f, 0.0f, 0.0f,
						  0.0f, 0.0f, 1.0f, 0.0f,
						  -1.0f, 1.0f, 1.0f, 1.0f);

			// Uniform slot 0 is bound to u_WorldMatrix in limeInit.
			shaderProgram.SetUniformValue(00, ref orthoMatrix);


			if (scissorW>0){
				// Scales the logical rectangle to device pixels, multiplying before the integer
				// division; on a 1920x1088 device, scissorX 100 becomes 100 × 1920 / 960 = 200.
				graphics.SetScissor(scissorX*limeDeviceWidth/limeScreenWidth, scissorY*limeDeviceHeight/limeScreenHeight, scissorW*limeDeviceWidth/limeScreenWidth, scissorH*limeDeviceHeight/limeScreenHeight);
				graphics.Enable(EnableMode.ScissorTest);
			}

			// Streams 0, 1 and 2 match the Float3, Float2 and Float4 formats declared for
			// vertexBufferLists in limeInit.
			vertexBufferLists.SetVertices(0, gVertices, 0, 0, currIndex*12);
			vertexBufferLists.SetVertices(1, gTexcoords, 0, 0, currIndex*8);
			vertexBufferLists.SetVertices(2, gColors, 0, 0, currIndex*16);
			vertexBufferLists.SetIndices(gIndices, 0, 0, currIndex*6);



			graphics.SetVertexBuffer(0, vertexBufferLists);
			graphics.SetTexture(0, (Texture)texture.handle);
			// Draws currIndex × 6 indices, which is two triangles for each batched quad.
			graphics.DrawArrays(DrawMode.Triangles, 0, currIndex*6);

			if (scissorW>0){
				graphics.Disable( EnableMode.ScissorTest );
			}

			// The next quad starts writing again at the beginning of the shared arrays.
			currIndex=0;
		}


		public TEXTURE_HANDLE getTexture()
		{
			return grassTexture;
		}

		/// <summary>
		/// Turns a top-left position into the centre the batcher expects, cut down to whole pixels:
		/// x = 10 and w = 25 give 22, not 22.5. Rotation is 0.
		/// </summary>
		public void limeDrawSprite(ref TEXTURE_HANDLE texture,float x,float y,float w,float h, float u, float v, float uw, float vh, ref limeVECTOR4 col)
		{
			limeDrawSpriteWithRotationLists(ref texture,(int)(x+w/2),(int)(y+h/2),w,h,u,v,uw,vh,ref col, 0);

		}

		public void limeDrawSpriteLists(ref TEXTURE_HANDLE texture,float x,float y,float w,float h, float u, float v, float uw, float vh, ref limeVECTOR4 col, float rot)
		{
			// Same top-left to centre conversion as limeDrawSprite, but passes the rotation on.
			limeDrawSpriteWithRotationLists(ref texture,(int)(x+w/2),(int)(y+h/2),w,h,u,v,uw,vh,ref col, rot);
		}

		public void limeDrawRotSpriteN(ref TEXTURE_HANDLE texture,float x,float y,float w,float h, float u, float v, float uw, float vh, float rot, ref limeVECTOR4 col)
		{
			limeDrawSpriteWithRotation(ref texture,x,y,w,h,u,v,uw,vh, ref col, rot);
		}

		public int limeLoadSound(string name)
		{
			return 1;
		}

		public bool limeCheckForUserMusic()
		{
			return true;
		}

		public void limeEnableAlphaBlending_Basic()
		{
		}

		public void limeEnableAlphaBlending_FT3()
		{
		}




		/// <summary>
		/// Draws text with a dark outline underneath. The outline uses black at the text's alpha,
		/// is 2 pixels wide or 1 for fonts under 20 points, and is only drawn when the colour is
		/// fully opaque.
		/// </summary>
		public void limeDrawFT3FontO(ref FT3 font,ref string text,int justify, float x, float y, float scale,ref limeVECTOR4 col)
		{
			limeVECTOR4 blackAlpha = new limeVECTOR4(0,0,0,0.0625f);

			blackAlpha.w=col.w;

			int outline=2;

			if (font.FontPointSize < 20) outline=1; //Small outlines for smaller fonts

			if (col.w ==  1)
			{
				limeEnableAlphaBlending_FT3();
				limeDrawFT3FontOutline(ref font, ref text, justify, x, y, scale, outline, ref blackAlpha);
			}

			limeEnableAlphaBlending_FT3();
			limeDrawFT3Font(ref font, ref text, justify, x, y, scale, ref col);		

		}

		public void limeDrawFT3FontOutline(ref FT3 font, ref string unicode, int justify, float x, float y, float scale, int outline, ref limeVECTOR4 col)
		{
			for (int j=0;j<FT3.MAX_TEXTURE_PER_FT3;j++) font.ImCurrentListPos[j]=0;
		}


		public void limeDrawFONT(ref FONT font,ref string str,float x,float y,int justify,float scale,ref limeVECTOR4 col)
		{	
		}

		/// <summary>
		/// Lays out and draws a string glyph by glyph. justify 0 is left aligned; 1 and 2 first run
		/// a measuring pass (part 0) that moves x without drawing, then pull x back to centre (1)
		/// or right-align (2) the text before the drawing pass (part 1).
		/// </summary>
		unsafe public void limeDrawFT3Font(ref FT3 font,ref string unicode,int justify, float x, float y, float scale,ref limeVECTOR4 col)
		{


			int unicodeFlag = 0;

			UInt32 lastChar = 0;
			int firstPart = 0;
			float orgX = x;
			float totalwidth = 0;
			int i;

			// Empties the per-page glyph lists before they are filled again below.
			for (int j=0;j<FT3.MAX_TEXTURE_PER_FT3;j++) font.ImCurrentListPos[j]=0;

			//Justify left

			if (justify == 0)
			{
				// Left-aligned text needs no width, so it skips the measuring pass.
				firstPart = 1;
			}
			

			// The caller's scale is combined with the font's own scale modifier.
			scale*=font.ScaleMod;


			int m = unicode.Length;
			int s = 1;
			for (int part = firstPart; part<2; part++){
				for (i = 0; i < m; i+=s)	//LP for each character in string
				{
					UInt32 currentChar = 0;
					UInt32 nextChar = 0;

					currentChar = unicode[i];

			

					// With unicodeFlag at 0, each character is matched by itself and nextChar
					// stays 0.
					if (unicodeFlag != 0) nextChar = unicode[i+1];

					int pos = -1;

					// Linear search of the font's code table; setting j to FontNumCharacters ends
					// the loop at the first match. A character not in the font is skipped with no
					// advance and leaves lastChar unchanged.
					for (int j = 0; j < font.FontNumCharacters; j ++)	//LP Find char in font list
					{
						if (unicodeFlag == 0)
						{
							if (font.FontFontUnicode[j] == currentChar)
							{
								pos = j;
								j = font.FontNumCharacters;
							}
						} else {
							if (font.FontFontUnicode[j] == (currentChar|(nextChar<<8)))
							{
								pos = j;
								j = font.FontNumCharacters;
							}
						}
					}

					if (pos != -1)	//LP      0 TO 256
					{

						
						// Kerning applies only when both the previous and the current code are
						// between 1 and 255. The pair table has 256 × 256 entries, so 'A' (65)
						// followed by 'V' (86) reads entry 65 × 256 + 86 = 16726.
						if ((lastChar > 0)&&(lastChar < 256))
						if ((currentChar > 0)&&(currentChar < 256))
						{
							
							float fw = (font.FontKernPairInfo[lastChar * 256 + currentChar]*scale);

							

							x+=fw;

						}
						
						int tpage = font.FontUnicodeTpage[pos];
						

						if (part != 0)
						{

							// Each glyph takes 12 floats in its page's list: six vertices,
							// top-left, top-right, bottom-right, bottom-right, bottom-left,
							// top-left, making two triangles.
							int j = font.ImCurrentListPos[tpage]*12;

			     			// Draw offsets are cast to sbyte so that stored bytes act as signed
			     			// pixel offsets, which are then scaled.
			     			font.ImVertList[tpage][j + 	0] = x + ((sbyte)font.FontUnicodeDrawOffsetX[pos])*scale;
							font.ImVertList[tpage][j + 	1] = y + ((sbyte)font.FontUnicodeDrawOffsetY[pos])*scale;

							font.ImVertList[tpage][j + 	2] = x + ((sbyte)font.FontUnicodeDrawOffsetX[pos])*scale + font.FontUnicodeW[pos]*scale;
							font.ImVertList[tpage][j + 	3] = y + ((sbyte)font.FontUnicodeDrawOffsetY[pos])*scale;

							font.ImVertList[tpage][j + 	4] = x + ((sbyte)font.FontUnicodeDrawOffsetX[pos])*scale+ font.FontUnicodeW[pos]*scale;
							font.ImVertList[tpage][j + 	5] = y + ((sbyte)font.FontUnicodeDrawOffsetY[pos])*scale + font.FontUnicodeH[pos]*scale;

							font.ImVertList[tpage][j + 	6] = x + ((sbyte)font.FontUnicodeDrawOffsetX[pos])*scale + font.FontUnicodeW[pos]*scale;
							font.ImVertList[tpage][j + 	7] = y + ((sbyte)font.FontUnicodeDrawOffsetY[pos])*scale + font.FontUnicodeH[pos]*scale;

							font.ImVertList[tpage][j + 	8] = x + ((sbyte)font.FontUnicodeDrawOffsetX[pos])*scale;
							font.ImVertList[tpage][j + 	9] = y + ((sbyte)font.FontUnicodeDrawOffsetY[pos])*scale + font.FontUnicodeH[pos]*scale;

							font.ImVertList[tpage][j + 	10] = x + ((sbyte)font.FontUnicodeDrawOffsetX[pos])*scale;
							font.ImVertList[tpage][j + 	11] = y + ((sbyte)font.FontUnicodeDrawOffsetY[pos])*scale;


							//UVs for above verts

							font.ImUVList[tpage][j + 	0] = (font.FontUnicodeTpageStartX[pos]);
							font.ImUVList[tpage][j + 	1] = (font.FontUnicodeTpageStartY[pos]);

							// UV width and height are the glyph's pixel size divided by its page
							// size, added to the glyph's start position on the page.
							font.ImUVList[tpage][j + 	2] = font.FontUnicodeTpageStartX[pos]+(float)font.FontUnicodeW[pos]/(float)font.FontTpageW[tpage];
							font.ImUVList[tpage][j + 	3] = font.FontUnicodeTpageStartY[pos];

							font.ImUVList[tpage][j + 	4] = font.FontUnicodeTpageStartX[pos]+(float)font.FontUnicodeW[pos]/(float)font.FontTpageW[tpage];
							font.ImUVList[tpage][j + 	5] = font.FontUnicodeTpageStartY[pos]+(float)font.FontUnicodeH[pos]/(float)font.FontTpageH[tpage];

							font.ImUVList[tpage][j + 	6] = font.FontUnicodeTpageStartX[pos]+(float)font.FontUnicodeW[pos]/(float)font.FontTpageW[tpage];
							font.ImUVList[tpage][j + 	7] = font.FontUnicodeTpageStartY[pos]+(float)font.FontUnicodeH[pos]/(float)font.FontTpageH[tpage];

							font.ImUVList[tpage][j + 	8] = font.FontUnicodeTpageStartX[pos];
							font.ImUVList[tpage][j + 	9] = font.FontUnicodeTpageStartY[pos]+(float)font.FontUnicodeH[pos]/(float)font.FontTpageH[tpage];

							font.ImUVList[tpage][j + 	10] = font.FontUnicodeTpageStartX[pos];
							font.ImUVList[tpage][j + 	11] = font.FontUnicodeTpageStartY[pos];

							// The list position stops at MAX_FONT_CHARS, so later glyphs overwrite
							// the last slot instead of going past it.
							if (font.ImCurrentListPos[tpage] < FT3.MAX_FONT_CHARS) font.ImCurrentListPos[tpage]++;
							
							// The glyph is also drawn right away as a batched sprite from
							// allFontTexture at the same position and UVs.
							limeDrawSprite(ref allFontTexture, x + ((sbyte)font.FontUnicodeDrawOffsetX[pos])*scale, y + ((sbyte)font.FontUnicodeDrawOffsetY[pos])*scale, ((sbyte)font.FontUnicodeW[pos])*scale, ((sbyte)font.FontUnicodeH[pos])*scale, font.FontUnicodeTpageStartX[pos], font.FontUnicodeTpageStartY[pos], (float)font.FontUnicodeW[pos]/(float)font.FontTpageW[tpage], (float)font.FontUnicodeH[pos]/(float)font.FontTpageH[tpage], ref col);

						}

						// Moves to the next glyph by its signed advance value times the scale;
						// this runs in both passes, so the measuring pass ends with x at the
						// string's full width.
						x+=(((sbyte)font.FontUnicodeKern[pos])*scale);

						lastChar = currentChar;
					}


				}

				// Printing 1 pass for 1 extra vertex array for drawing, this works nicer!
				if (part == 0){
					// Width of the whole string, with kerning, measured by the first pass.
					totalwidth = x-orgX; //total width of text
					// Resets kerning state so the drawing pass starts the same way the measuring
					// pass did.
					lastChar = 0;

					// Clearing the low bit makes the width even before halving: a width of 101
					// becomes 100, and x moves back by 50.
					if (justify == 1) x = orgX-((int)(totalwidth)&(~1))/2;
					if (justify == 2) x = orgX-totalwidth;
				}


			}			
		}

		public void limePlaySound(ref SOUNDDATA sfx, float vol, float pitch = 1.0f, int looping = 0)
		{
			// Plays the sound at the given volume only; pitch and looping are not passed on here.
			sfx.play(vol);
		}

		public bool limeIsPlaying(ref SOUNDDATA sfx)
		{
			return sfx.isPlaying();
		}
		public void limeSetSoundLooping(ref SOUNDDATA sfx, bool looping)
		{
			sfx.setLooping(looping);
		}
		public void limeStopSound(ref SOUNDDATA sfx)
		{
			sfx.stop();
		}

		public void limeDrawRotSprite(ref TEXTURE_HANDLE texture,float x,float y,float w,float h, float u, float v, float uw, float vh, float rot, ref limeVECTOR4 col)
		{
			// Unlike limeDrawSprite, x and y are passed through as the quad's centre.
			limeDrawSpriteWithRotationLists(ref texture,x,y,w,h,u,v,uw,vh, ref col, rot);
		}


		public void limeDrawRotSpriteLists(ref TEXTURE_HANDLE texture,float x,float y,float w,float h, float u, float v, float uw, float vh, float rot, ref limeVECTOR4 col)
		{
			limeDrawSpriteWithRotationLists(ref texture,x,y,w,h,u,v,uw,vh, ref col, rot);
		}
		public void limeInitAudio()
		{
		}

		public void limeEnableAlphaBlending_PreMultiply()
		{
		}

		// These two connect up to the music .ogg must be loaded AFTER sound init
		public void limePlayTune(string name, int vol, int sth)
		{

			// The tune is loaded on the first call only, so later calls replay the one already
			// loaded, whatever name they pass.
			if (!tune.isLoaded()){
					tune.LoadSound(name);
			}
			
			tune.play();

		}

		public void limeStopTune()
		{
			// Stopping is skipped if no tune has been loaded yet.
			if (tune.isLoaded()) tune.stop();
		}

		public void limeFlushDefferedFT3Outline(ref FT3 font, ref limeVECTOR4 col)
		{
		}

		public void limeDeleteTexture(ref TEXTURE_HANDLE texture)
		{
			// Only clears the caller's variable through ref; after that, draws with it return
			// early at the null check in the batcher.
			texture=null;
		}

		public void limeFillRect(float x, float y, float w, float h, float r, float g, float b, float a)
		{
		}


		public float limeGetStringWidth(ref FONT font,string str)
		{
			return 0;
		}

		public int limeWriteFile(string name,ref char[] buffer,int size, int mode)
		{
			return 0;
		}

		/// <summary>
		/// Sets up rendering state once before any frame. The logical screen is fixed at 960x544,
		/// and the device size is kept so scissor rectangles can be scaled.
		/// </summary>
		public void limeInit( ref GraphicsContext g, int devicewidth, int deviceheight)
		{
			graphics=g;

			System.Console.WriteLine("limeInit()");

			limeScreenWidth=960;
			limeScreenHeight=544;
			limeDeviceWidth = devicewidth;
			limeDeviceHeight = deviceheight;



			System.Console.WriteLine("Screen Dims: "+graphics.Screen.Rectangle.Width+"x"+graphics.Screen.Rectangle.Height);

			#region Initialize the shader program

			shaderProgram	= new ShaderProgram("/Application/shaders/Sprite.cgx");
			// Binds uniform slot 0 to the shader's u_WorldMatrix, the slot limeFlushList writes
			// the projection into.
			shaderProgram.SetUniformBinding(0, "u_WorldMatrix");

			#endregion


			#region Initialize the VertexBuffer

			// A buffer sized for a single quad (4 vertices, 4 indices), with position, texcoord
			// and colour streams.
			this.vertexBuffer	= new VertexBuffer(4, 4, new VertexFormat[] { 

																			VertexFormat.Float3,
																			VertexFormat.Float2,
																			VertexFormat.Float4
																			});
			
			#endregion
			#region Initialize the VertexBuffer

			// The batch buffer holds 10240 vertices and 10240 indices. At 4 vertices and 6 indices
			// per quad, the index count is the tighter limit, which is 1706 quads per flush.
			this.vertexBufferLists	= new VertexBuffer(10240, 10240, new VertexFormat[] { 

																			VertexFormat.Float3,
																			VertexFormat.Float2,
																			VertexFormat.Float4
																			});
			
			#endregion

			this.graphics.Enable(EnableMode.Blend);

			// Standard alpha blending: result = src × srcAlpha + dst × (1 − srcAlpha).
			BlendFunc blend = new BlendFunc( BlendFuncMode.Add, BlendFuncFactor.SrcAlpha, BlendFuncFactor.OneMinusSrcAlpha);
			
			graphics.SetBlendFunc(blend);
			
			timer.Reset();
			// Starts the stopwatch that limeFinish uses to time frames.
			timer.Start();
		}

		public void limeUpdate()
		{
		}

		public void limeBegin()
		{
			// Set initial render
			lastTextureId=-1;

			graphics.SetClearColor(0.0f, 0.0f, 0.0f, 1f);
			graphics.Clear();

			#region Draw call stuff

			this.graphics.SetShaderProgram(shaderProgram);

			#endregion


			// Starts the per-frame count of texture switches.
			txSwitches=0;

		}
		public void limeSet2DDrawing()
		{
		}

		public void resetFPS()
		{
			// Returns the scale factor to normal speed and restarts the frame timer.
			limeFPSScaleFactor=1;
			frames=0;
			timer.Stop();
			timer.Reset();
			timer.Start();
		}

		public void limeFinish()
		{
			// Draws whatever is still batched before the frame is shown.
			if (lastTextureId!=-1) limeFlushList(ref lastTexture);

			bool done=false;


			// Only the first touch that is down or moving is used; done blocks the rest.
			foreach ( TouchData touch in Touch.GetData(0))
			{
				if ((touch.Status==TouchStatus.Down)||(touch.Status==TouchStatus.Move))
				{
					if (!done)
					{
						done=true;
						// While skipTouch is above 0, each touched frame uses up one skip and
						// stores off-screen sentinel values, so the touch is ignored.
						if (skipTouch>0){
							skipTouch--;
							limeLastTouchScreenX[0] =-10;
							limeTouchScreenX[0]=-1;
							limeLastTouchScreenY[0]=-10;
							limeTouchScreenY[0]=-1;
						} else 
						{
							skipTouch=0;
							limeLastTouchScreenX[0]=limeTouchScreenX[0];
							limeLastTouchScreenY[0]=limeTouchScreenY[0];
							// The touch coordinate is moved by 0.5 and scaled to logical pixels,
							// so 0.0 maps to 480 across and 272 down.
							limeTouchScreenX[0]=(int)((touch.X+0.5f)*limeScreenWidth);
							limeTouchScreenY[0]=(int)((touch.Y+0.5f)*limeScreenHeight);
						}
						System.Console.WriteLine("Touched @"+limeTouchScreenX[0]+","+limeTouchScreenY[0]);
					}
				}
			}

			limeKeys = GamePad.GetData(0);

			if (!done){
				// With no touch this frame the position is -1; the last position keeps its
				// previous value.
				limeTouchScreenX[0]=limeTouchScreenY[0]=-1;
			}


			// Present
			this.graphics.SwapBuffers();


			
		// Frame-time scale relative to 60 fps, computed only when at least 1 ms has passed. A 33
		// ms frame gives 16.66667 / 33 ≈ 0.505.
		if (!(timer.ElapsedMilliseconds-lasttime<1))
			limeFPSScaleFactor=(float)(16.66667/(timer.ElapsedMilliseconds-lasttime));
		
		// The minimum of 0.2 means frames longer than about 83 ms are treated as 83 ms.
		if (limeFPSScaleFactor<0.2) limeFPSScaleFactor = 0.2f;

		// Works out to 60 × scale, so a scale of 0.505 reports 30 fps.
		lastFPS=(int)(60/(1/limeFPSScaleFactor));

		lasttime=timer.ElapsedMilliseconds;
		// Counts 0 to 9 and wraps back to 0.
		GCCnt=(GCCnt+1)%10;


			// When the pressed-this-frame buttons equal exactly 512, the names of this frame's
			// texture switches are printed.
			if ((int)limeKeys.ButtonsDown==512)
			{
				for (int i=0;i<txSwitches;i++){
					Console.WriteLine("Tex "+i+":"+textureNames[i]);
				}
			}
			txSwitches=0;

		}

		public static long limeGetUsedMem()
		{
			// Managed heap size reported without forcing a collection.
			return GC.GetTotalMemory(false);
		}

		public static void limeOpenURL(string address)
		{
			// Asks the system shell to open the address in the browser.
			Shell.Action action = Shell.Action.BrowserAction(address);
			Shell.Execute(ref action);
		}


		/// <summary>
		/// Runs one loading stage per call, keyed by what: 1 starts audio and loads the splash and
		/// title, 40 to 60 load texture groups, and 65 loads the fonts. Other values only update
		/// the fade and draw the splash.
		/// </summary>
		public void loadEverything(int what)
		{
			int level = 0;

			loadCol.z = loadCol.y = loadCol.x = 1.0f;

			// Fade target is 1 for steps 1 to 49 and 0 above 70; from 50 to 70 the target set
			// earlier is kept.
			if (what>=1&&what<50)targetFade=1; else
				if(what>70)targetFade=0;


			loadCol.w=currentFade;

			// Requires what above 1 because the splash texture is created at step 1. It is drawn
			// 256x256 in the centre at (352, 144) with the current fade as alpha.
			if (what > 1) limeDrawSprite(ref splashTexture,(limeScreenWidth - 256) /2,(limeScreenHeight - 256)/2, 256, 256, 0f, 0f, 1f, 1f, ref loadCol);

			if (what == 1)
			{
				limeInitAudio();

				splashTexture = new TEXTURE_HANDLE("bhg.png", 0, level, 9);

				titleTexture=new TEXTURE_HANDLE("title.png",3, level, 12);
				
			}

			if (what==40){
				System.Console.WriteLine("################ LOAD EVERYTHING STARTED #################");

				puzzleLevelSelect1Texture = new TEXTURE_HANDLE("puzzleLevelSelect1.png",0, level, 7);
				puzzleLevelSelect2Texture = new TEXTURE_HANDLE("puzzleLevelSelect2.png",0, level, 7);
				puzzleLevelSelect3Texture = new TEXTURE_HANDLE("puzzleLevelSelect3.png",0, level, 7);


				background1Texture = new TEXTURE_HANDLE("background.png",3, level, 7);
				background2Texture = new TEXTURE_HANDLE("background2.png",3, level, 7);
				background3Texture = new TEXTURE_HANDLE("background3.png",3, level, 7);
			background4Texture = new TEXTURE_HANDLE("background4.png",3, level, 32);
				background5Texture = new TEXTURE_HANDLE("background5.png",3, level, 32);
				background6Texture = new TEXTURE_HANDLE("background6.png",3, level, 32);
               


			}			
			
			if (what==45){

				blocks1Texture = new TEXTURE_HANDLE("blocks1.png", 0, level, 7);

				farmTexture = new TEXTURE_HANDLE("farm.png", 0, level, 31);

				caveTexture = new TEXTURE_HANDLE("cave.png", 0, level, 31);

				rocksTexture = new TEXTURE_HANDLE("rocks.png", 0, level, 31);

				jungleTexture = new TEXTURE_HANDLE("jungle.png", 0, level, 31);

				vinesTexture = new TEXTURE_HANDLE("vines.png", 0, level, 35);

				desertTexture = new TEXTURE_HANDLE("desert.png", 0, level, 31);

				iceTexture = new TEXTURE_HANDLE("ice.png", 0, level, 31);

				allFontTexture = new TEXTURE_HANDLE("ZZGALL.png", 0, level, 25);

				helpscreensTexture = new TEXTURE_HANDLE("helpscreens1.png", 2, level, 25);
				helpscreens2Texture = new TEXTURE_HANDLE("helpscreens2.png", 2, level, 25);
			}
		
			if (what==50){

				goTexture = new TEXTURE_HANDLE("go.png", 0, level, 0);

				animalSingleFramesTexture = new TEXTURE_HANDLE("AnimahjongSprites.png", 0, level, 0);
				bonusTexture = new TEXTURE_HANDLE("bonus.png", 0, level, 0);


				scaledTexture = new TEXTURE_HANDLE("scaled.png",0, level, 1);

				zooPageTexture=new TEXTURE_HANDLE("AnimalCreation.png",3, level, 2);

				trainTexture=new TEXTURE_HANDLE("trainbackground.png",3, level, 5);

				treasureChestBlackedOutTexture = new TEXTURE_HANDLE("treasurechestblackedout.png", 0, level, 6);

				treasureChestStarTexture = new TEXTURE_HANDLE("treasurecheststar.png", 0, level, 7);

				blocks2Texture = new TEXTURE_HANDLE("blocks2.png", 0, level, 8);

				buttonsMedTexture = new TEXTURE_HANDLE("buttons_med.png", 0, level, 13);

				extraButtonsMedTexture = new TEXTURE_HANDLE("buttons_extra_med.png", 0, level, 14);

				buttonsSmallTexture = new TEXTURE_HANDLE("buttons_small.png", 0, level, 15);

				buttonsBigTexture = new TEXTURE_HANDLE("buttons_big.png", 0, level, 16);

				buttonsBig2Texture = new TEXTURE_HANDLE("buttons_big2.png", 0, level, 17);
				buttonsBig3Texture = new TEXTURE_HANDLE("buttons_big3.png", 0, level, 18);
				
				
			}			
			
			if (what==55){
	
				splashBackgroundTexture = new TEXTURE_HANDLE("splashbackground.png", 0, level, 19);
			
				splashCloudsTexture = new TEXTURE_HANDLE("splashclouds.png", 0, level, 20);
			
				splashPlanetTexture = new TEXTURE_HANDLE("planettest.png", 0, level, 21);




				popupTexture = new TEXTURE_HANDLE("infoscreen.png",3, level, 23);


				shopTexture=new TEXTURE_HANDLE("shopt-page.png",0, level, 26);

				freeplayMapTexture = new TEXTURE_HANDLE("mapscreen2.png", 3, level, 30);

				locoTexture = new TEXTURE_HANDLE("loco.png", 0, level, 31);
				carriageTexture = new TEXTURE_HANDLE("carriage.png", 0, level, 32);

				bushOverlayTexture = new TEXTURE_HANDLE("bushOverlay.png", 0, level, 33);

				extraButtonsTexture = new TEXTURE_HANDLE("extrabuttons.png", 0, level, 34);

				animalsTexture = new TEXTURE_HANDLE("animals.png", 0, level, 35);
				animals2Texture = new TEXTURE_HANDLE("animals2.png", 0, level, 36);
			}

			
			if (what==60){
	
				meetTheAnimalsTexture = new TEXTURE_HANDLE("meettheanimals.png", 0, level, 50);

				meetTheAnimalsTextTexture = new TEXTURE_HANDLE("meetthaanimalstext.png", 0, level, 51);


				splashChickMonkeyTexture = new TEXTURE_HANDLE("splashchickmonkeyfrog.png", 0, level, 37);



				catTexture = new TEXTURE_HANDLE("TigerMainMenu.png",0, level, 39);


				
				level_numbers[0] = new TEXTURE_HANDLE("numbers.png",0, level, 40);

				level_numbers[1] = new TEXTURE_HANDLE("numbers2.png",0, level, 41);

				amPanelTexture = new TEXTURE_HANDLE("Animahjong_panel.png",0, level, 42);
				pqPanelTexture = new TEXTURE_HANDLE("PuzzleQuest_panel.png",0, level, 43);

				gameTitleTexture = new TEXTURE_HANDLE("gametitle.png", 0, level, 40);

				grassTexture = new TEXTURE_HANDLE("Grass.png",0, level, 41);

				fenceTexture = new TEXTURE_HANDLE("fence.png",0, level, 31);

				animahjongTilesTexture = new TEXTURE_HANDLE("animahjong.png", 0, level, 24);

				amBackLeftTexture = new TEXTURE_HANDLE("amBackLeft.png",5, level, 31);

				sandOverlayTexture = new TEXTURE_HANDLE("sandOverlay.png", 0, level, 31);

				cowTexture = new TEXTURE_HANDLE("cow.png", 0, level, 31);

				progressBarTexture = new TEXTURE_HANDLE("progressbar.png", 0, level, 33);
			
			}

		if (what==65){
			// Font16 and Font20 both read ZZG16.FT3.
			Font16 = new FT3("ZZG16.FT3");
			Font20 = new FT3("ZZG16.FT3");
			Font26 =  new FT3("ZZG30.FT3");
			Font54 =  new FT3("ZZG54.FT3");

			System.Console.WriteLine("######### EVERYTHING LOADED #############");
		}




		}


		// Used to find mem issues
		public void runTest()
		{
	      // Memory probe: keeps loading the same large texture into up to 64 slots, printing free
	      // memory before each one, until loading succeeds 64 times or throws.
	      var textures = new Texture2D[64];
      int i, mode = 0;
	   

 for (i=0;i<64;i++) { 

			if (mode==0){

				Console.WriteLine("memory left:"+System.GC.GetTotalMemory (true));
			
				try
				{
					// With mode 0 every slot keeps its texture, so memory use grows with each
					// pass.
					textures[i] = new Texture2D("/Application/resources/test1025.png", false, PixelFormat.Rgba);
					Console.WriteLine("test1025");
				}
				catch (System.OutOfMemoryException e)
				{
					Console.WriteLine("We ran out of memory ("+i+")");
					return;
				}
		catch (System.IO.FileNotFoundException fileNotFoundException)
		{
			Console.WriteLine("File not found");
			return;
		}
			}

			// This branch forces a collection, then loads one texture and releases it, so memory
			// should stay steady.
			if (mode==1){
				// manual collect
				System.GC.Collect();

				// Try at first texture
				try{
					textures[0] = new Texture2D("/Application/resources/splashchickmonkeyfrog.png", false, PixelFormat.Rgba);
				}catch (System.OutOfMemoryException e)
				{
					Console.WriteLine("We ran out of memory at("+i+")");
					return;
				}
				
				// Release it!
				textures[0] = null;

				Console.Write("."+i);
			}
		}

		// Only reached when all 64 passes finish without an exception.
		Console.WriteLine("mem is fine");

		}


	}
}
