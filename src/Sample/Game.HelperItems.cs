/*
 * Draws the helper items of two game modes, one reading articles and the AM one reading
 * articlesAM, as icons in a shop list and as on-screen buttons during play, and turns taps on them
 * into using or buying an item. drawShopArticles and drawShopArticlesAM lay out a vertical list
 * and call drawArticle or drawArticleAM for each slot, while drawHelpersOnScreen and
 * drawHelpersOnScreenAM place icons at articleOnScreenCoords. All of them share the tcol tint, the
 * str buffer, rechargingItems, activeItems and the touch arrays. They write their results into
 * itemToUse, itemToUseAM, articleToBuy, shopNextPage and gamePaused for other code to act on.
 * Using an item needs it not recharging and fewer than two items active, unless isAlwaysEnabled
 * lets it through; the AM shop list has no such override.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;

namespace Sample
{
	public partial class Game
	{
		//-----------------------------------------------------------------------------------------
		// Shop
		void drawArticle(float cx, float cy, int article, int option, float scale)
		{	
			// Draws one shop article centred on (cx, cy), and option picks the layout: 1 is a
			// helper slot with stock count and name, 2 shows the activeItems value as two numbers
			// joined by a colon, 3 is the icon alone, and 4 is a purchase tile with price, pack
			// size and GET!. tcol is a shared field, so each drawing step below sets all four of
			// its components before use.
			string str;
			
			tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = currentFade;	
			
			limeEnableAlphaBlending_Basic();
			if ((countActiveItems() >= 2 && rechargingItems[article] == 0.0f && !isAlwaysEnabled(article)) ||
				(option == 4 && articles[article].price > targetCurrency) ||
				isDisabled(article) )
				tcol.x = tcol.y = tcol.z = 1.0f;
		
			tcol.w = 0.3f*currentFade;

			if (option == 4)
			if (currentCurrency != targetCurrency)
			{
				tcol.x = tcol.y = tcol.z = 1.0f;	
				tcol.w = 0.3f*currentFade;				
			}
			
			if (option == 3)
				tcol.x = tcol.y = tcol.z = 1.0f;
			
			tcol.w = currentFade;
			
			float bh;
			// A recharging item in layout 1 is drawn as two horizontal bands: a top band at 0.3
			// alpha whose height is proportional to rechargingItems, and the rest of the icon at
			// full alpha below it. With fullRecharge 2880, a value of 1440 gives ah 64 and bh 32,
			// so the upper 32 of 64 pixels are dim.
			if (rechargingItems[article] != 0.0f && option == 1)
			{
				// fullRecharge is the rechargingItems value that fills the whole icon. Because
				// scale appears both here and in ah and bh below, it cancels, so the band height
				// depends only on rechargingItems. ITEM_STOPTHECLOCK and ITEM_NOSNAP use their own
				// totals.
				float fullRecharge = (60 * 48)*scale;
				if (article == ITEM_STOPTHECLOCK)	fullRecharge = (8 * 8)*scale;
				if (article == ITEM_NOSNAP)	fullRecharge = (60 * 48 * 2)*scale;
				float ah = 128 * scale * rechargingItems[article]/fullRecharge; 
				bh = 64 * scale * rechargingItems[article]/fullRecharge; 
				// topV and restV are the V extents sampled for the dim and full bands. The lower
				// band starts its V at the tile top plus topV, so it continues the icon where the
				// upper band ends.
				float topV = ah/1024/TILESPERBLOCKS2/8;
				float restV = (0.125f-topV)/TILESPERBLOCKS2/8;
				
				tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = 0.3f*currentFade;
				limeDrawSprite(ref blocks2Texture,
					cx - scale*32,
					cy - scale*32,
					scale*64, 
					bh, 
					articles[article].x*1.0f/8, 
					articles[article].y*1.0f/TILESPERBLOCKS2, 
					1.0f/1024*126,
					topV, ref tcol);				

				tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = currentFade;
				limeDrawSprite(ref blocks2Texture,
					cx - scale*32,
					cy - scale*32+bh,
					scale*64, 
					scale*64-bh, 
					articles[article].x*1.0f/8, 
					articles[article].y*1.0f/TILESPERBLOCKS2+topV,
					1.0f/1024*126,
					restV, ref tcol);				
			}
			else
			{
				// Outside the recharge case the whole tile is drawn in one call, with its V height
				// trimmed by 6 texels of a 1024-texel texture.
				bh = 64;
				limeDrawSprite(ref blocks2Texture,
					cx - scale*32,
					cy - scale*32,
					scale*64, 
					scale*64, 
					articles[article].x*1.0f/8, 
					articles[article].y*1.0f/TILESPERBLOCKS2, 
					1.0f/1024*126,
					1.0f/TILESPERBLOCKS2 - 6.0f/1024, ref tcol);
			}

			// The tint is reset after the icon. When two items are already active and this one is
			// not recharging, the labels drop to 0.3 alpha, matching the two-item limit that the
			// touch handlers enforce with countActiveItems() < 2.
			tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = currentFade;
			if ((countActiveItems() >= 2 && rechargingItems[article] == 0.0f))
			{
				tcol.x = tcol.y = tcol.z = 1.0f;
				tcol.w = 0.3f*currentFade;
			}
			
			if (option == 1)
			{
				// A nonzero stock shows its count at the icon's upper right. A zero stock replaces
				// the count with a two-line GET / MORE prompt centred on the icon.
				if (articles[article].howManyInStock != 0)
				{
					str = (articles[article].howManyInStock).ToString();
					DrawFONTOutline(ref Font20, ref str, cx+16+4, cy-29-2, 1.0f, 1.0f, ref tcol);				
				}
				else
				{
					str = "GET";
					DrawFONTOutline(ref Font20, ref str, cx, cy-16, 1.0f, 1.0f, ref tcol);
					str = "MORE";
					DrawFONTOutline(ref Font20, ref str, cx, cy-16+14, 1.0f, 1.0f, ref tcol);					
				}	
				
				DrawFONTOutline(ref Font20, ref articles[article].name, cx, cy+21, 1.0f, 1.0f, ref tcol);				
			}
			else
			if (option == 2)
			{
				// The value is split by integer division. For example, 7260 gives 7260 / 3600 = 2
				// and 7260 / 60 % 60 = 1, shown as 2:1 with no zero padding.
				str = ((int)activeItems[article] / 3600).ToString() + ":" + ((int)activeItems[article] / 60 % 60).ToString();
				DrawFONTOutline(ref Font20, ref str, cx, cy + (32-10), 1.0f, 1.0f, ref tcol);				
			}
			else
			if (option == 3)
			{
				// Layout 3 stops after the icon, so no text is drawn.
				return;
			}
			else
			if (option == 4)
			{
				str = ((int)articles[article].price).ToString();
				// swidth is the price text width at HUD scale plus 16 for the coin icon. Placing
				// the icon at cx - swidth / 2 and the text 16 pixels later centres the pair on cx.
				// For example, a scaled text width of 40 gives swidth 56, so the icon starts 28
				// pixels left of cx.
				float swidth = limeGetStringWidth(ref MyFont, str)*HUD_FONTSCALE + 16;
				
				// The coin icon is tinted with fadeCol, not tcol, so the dimming applied to tcol
				// in this method does not reach it.
				limeDrawSprite(ref blocks2Texture,
				               cx - swidth/2, cy+36+16, 16, 16, 
				               0.25f, 7.0f/TILESPERBLOCKS2, 
				               1.0f/1024*128, 1.0f/TILESPERBLOCKS2, ref fadeCol);
					
				limeDrawFONT(ref MyFont, ref str, cx - swidth/2 + 16, cy+36+16-3, 0, HUD_FONTSCALE, ref tcol);
				
				str = "FOR + " + articles[article].perPack.ToString();
				limeDrawFONT(ref MyFont, ref str, cx, cy+36+13+18, 1, HUD_FONTSCALE, ref tcol);					
				
				str = articles[article].howManyInStock.ToString();
				limeDrawFONT(ref MyFont, ref str, cx+16+4, cy-29-2, 1, HUD_FONTSCALE, ref tcol);
				
				// GET! appears only when the price is within targetCurrency, the article is not
				// disabled and currentCurrency equals targetCurrency. Otherwise tcol drops to 0.3
				// alpha, which also dims the name drawn next.
				if (articles[article].price > targetCurrency || isDisabled(article) || currentCurrency != targetCurrency)
				{
					tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = 0.3f*currentFade;
				}
				else
				{				
					str = "GET!";
					limeDrawFONT(ref MyFont, ref str, cx, cy-16+2, 1, 1.0f, ref tcol);
				}
				
				limeDrawFONT(ref MyFont, ref articles[article].name, cx, cy+21, 1, HUD_FONTSCALE, ref tcol);
			}
		}
		//-----------------------------------------------------------------------------------------	
		void drawArticleAM(float cx, float cy, int article, int option, float scale)
		{	
			// Uses the same layouts as drawArticle but reads articlesAM and isDisabledAM. Recharge
			// totals are 320 per scale unit, except for article 5, and layout 4 adds a warning
			// when the price exceeds targetCurrency.
			string str;
			
			tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = currentFade;	
			
			limeEnableAlphaBlending_Basic();
			if ((countActiveItems() >= 2 && rechargingItems[article] == 0.0f) ||
				( option == 4 && articlesAM[article].price > targetCurrency ) ||
				isDisabledAM(article))
				tcol.x = tcol.y = tcol.z = 1.0f;
		
			tcol.w = 0.3f*currentFade;
			
			float bh;
			// As in drawArticle, scale cancels between ah, bh and fullRecharge. A rechargingItems
			// value of 160 against 320 gives bh 32, half of the 64-pixel icon.
			if (rechargingItems[article] != 0.0f && option == 1)
			{
				float fullRecharge = (64 * 5)*scale;
				if (article == AMITEM_HIGHLIGHT_PAIR)	fullRecharge = (64 * 5)*scale;
				if (article == 5)	fullRecharge = (60 * 48 * 2)*scale;
				float ah = 128 * scale * rechargingItems[article]/fullRecharge; 
				bh = 64 * scale * rechargingItems[article]/fullRecharge; 
				float topV = ah/1024/TILESPERBLOCKS2/8;
				float restV = (0.125f-topV)/TILESPERBLOCKS2/8;
				
				tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = 0.3f*currentFade;
				limeDrawSprite(ref blocks2Texture,
					cx - scale*32,
					cy - scale*32,
					scale*64, 
					bh, 
					articlesAM[article].x*1.0f/8, 
					articlesAM[article].y*1.0f/TILESPERBLOCKS2, 
					1.0f/1024*126,
					topV, ref tcol);				

				tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = currentFade;
				limeDrawSprite(ref blocks2Texture,
					cx - scale*32,
					cy - scale*32+bh,
					scale*64, 
					scale*64-bh, 
					articlesAM[article].x*1.0f/8, 
					articlesAM[article].y*1.0f/8+topV,
					1.0f/1024*126,
					restV, ref tcol);				
			}
			else
			{
				bh = 64;
				limeDrawSprite(ref blocks2Texture,
					cx - scale*32,
					cy - scale*32,
					scale*64, 
					scale*64, 
					articlesAM[article].x*1.0f/8, 
					articlesAM[article].y*1.0f/TILESPERBLOCKS2, 
					1.0f/1024*126,
					1.0f/TILESPERBLOCKS2 - 6.0f/1024, ref tcol);
			}

			tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = currentFade;
			if ((countActiveItems() >= 2 && rechargingItems[article] == 0.0f))
			{
				tcol.x = tcol.y = tcol.z = 1.0f;
				tcol.w = 0.3f*currentFade;
			}
			
			if (option == 1)
			{
				if (articlesAM[article].howManyInStock != 0)
				{
					str = (articlesAM[article].howManyInStock).ToString();
					DrawFONTOutline(ref Font20, ref str, cx+16+4, cy-29-2, 1.0f, 1.0f, ref tcol);				
				}
				else
				{
					str = "GET";
					DrawFONTOutline(ref Font20, ref str, cx, cy-16, 1.0f, 1.0f, ref tcol);
					str = "MORE";
					DrawFONTOutline(ref Font20, ref str, cx, cy-16+14, 1.0f, 1.0f, ref tcol);					
				}	
	
				DrawFONTOutline(ref Font20, ref articlesAM[article].name, cx, cy+21, 1.0f, 1.0f, ref tcol);				
			}
			else
			if (option == 2)
			{
				str = ((int)activeItems[article] / 3600).ToString() + ":" + ((int)activeItems[article] / 60 % 60).ToString();
				DrawFONTOutline(ref Font20, ref str, cx, cy + (32-10), 1.0f, 1.0f, ref tcol);				
			}
			else
			if (option == 3)
			{
				return;
			}
			else
			if (option == 4)
			{
				str = ((int)articlesAM[article].price).ToString();
				float swidth = limeGetStringWidth(ref MyFont, str)*HUD_FONTSCALE + 16;
				
				limeDrawSprite(ref blocks2Texture,
				               cx - swidth/2, cy+36+16, 16, 16, 
				               0.25f, 7.0f/TILESPERBLOCKS2, 
				               1.0f/1024*128, 1.0f/TILESPERBLOCKS2, ref fadeCol);
				
				limeDrawFONT(ref MyFont, ref str, cx - swidth/2 + 16, cy+36+16-3, 0, HUD_FONTSCALE, ref tcol);
				
				str = "FOR + " + articlesAM[article].perPack.ToString();
				limeDrawFONT(ref MyFont, ref str, cx, cy+36+13+18, 1, HUD_FONTSCALE, ref tcol);				
				
				// The warning is drawn only when currentCurrency equals targetCurrency, so it does
				// not show while the two differ.
				if (articlesAM[article].price > targetCurrency && currentCurrency == targetCurrency)
				{
					str = "NOT ENOUGH COINS!";
					limeDrawFONT(ref MyFont, ref str, cx, cy+36+13+18 + 40, 1, 1.0f, ref tcol);					
				}
				
				str = articlesAM[article].howManyInStock.ToString();
				limeDrawFONT(ref MyFont, ref str, cx+16+4, cy-29-2, 1, HUD_FONTSCALE, ref tcol);
				
				// Uses the same GET! condition as drawArticle: affordable, not disabled per
				// isDisabledAM, and currency values equal.
				if (articlesAM[article].price > targetCurrency || isDisabledAM(article) || currentCurrency != targetCurrency)
				{
					tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = 0.3f*currentFade;
				}
				else
				{				
					str = "GET!";
					limeDrawFONT(ref MyFont, ref str, cx, cy-16+2, 1, 1.0f, ref tcol);
				}
				
				limeDrawFONT(ref MyFont, ref articlesAM[article].name, cx, cy+21, 1, HUD_FONTSCALE, ref tcol);
			}
		}
		//-----------------------------------------------------------------------------------------		
		void drawShopArticles(float cx, float cy, float w, float h)
		{
			// Lists the current helpers in a column spaced 85 pixels apart, with the first slot
			// centred 67 pixels below the panel top. It also handles taps on the slots, on the
			// close button and on the corner sprite.
			str = "HELPERS";
			limeDrawFONT(ref MyFont, ref str, cx, cy - h/2 + 5, 1, HUD_FONTSCALE, ref fadeCol);

			for (int t = 0; t < currentMaxHelpers; t++)
			{
				int article = currentHelpers[t];
				drawArticle(cx, cy - h/2 + 35 + 32 + t*85, article, 1, 1);
				
				// A slot reacts when the item is idle, fewer than two items are active and it is
				// not disabled, or whenever isAlwaysEnabled holds. The hit box is the 64 by 64
				// square around the slot centre. The -1 test on the previous touch X limits the
				// action to a fresh press.
				if ( (rechargingItems[article] == 0.0f && countActiveItems() < 2 && !isDisabled(article)) ||
				    	isAlwaysEnabled(article))
				if (limeLastTouchScreenX[0] == -1)
				if (limeTouchScreenX[0] > cx - (32) && limeTouchScreenX[0] < cx + (32))
				if (limeTouchScreenY[0] > cy - h/2 + 35 +32 + t*85 - (32) && limeTouchScreenY[0] < cy - h/2 + 35 + 32 + t*85 + (32))
				{							
					if (!settings.soundsDisabled)
					limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1.0f,1.0f,0);
				
					// With stock, one unit is consumed, the shop hides, itemToUse hands the
					// article on and play is unpaused. Without stock, the article is kept in
					// articleToBuy and shopNextPage is set to 2 instead.
					if (articles[article].howManyInStock != 0)
					{
						articles[article].howManyInStock--;
						hideShop();
						itemToUse = article;
						shopNextPage = 0;
						if (gamePaused != 0)
							gamePaused = 0;
					}
					else
					{
						articleToBuy = article;
						hideShop();
						shopNextPage = 2;
					}
				}				
			}

			// The small button closes the shop to page 0 and unpauses. It also sets
			// currentCurrency to targetCurrency, so no difference between them remains once the
			// shop is gone.
			if (drawSmallButton(1, cx,cy+h/2, 0, 0))
			{
				if (!settings.soundsDisabled)
				limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1.0f,1.0f,0);
	
				hideShop();
				shopNextPage = 0;

				if (gamePaused != 0)
					gamePaused = 0;

				if (currentCurrency != targetCurrency)
					currentCurrency = targetCurrency;
			}

			// The 128-pixel sprite sits at the panel's lower right corner. Its tap area is a 50 by
			// 50 square starting 39 pixels into the sprite, not the whole sprite.
			limeDrawSprite(ref splashCloudsTexture, cx+w/2 - 64, cy+h/2 - 64, 128, 128, 
				0.5f, 0.5f, 0.5f, 0.5f, ref fadeCol);
			if (limeLastTouchScreenX[0] == -1) 
			if (limeTouchScreenX[0] > cx+w/2 - 64 + 39 && limeTouchScreenX[0] < cx+w/2 - 64 + 39+50)
			if (limeTouchScreenY[0] > cy+h/2 - 64 + 39 && limeTouchScreenY[0] < cy+h/2 - 64 + 39+50)
			{
				if (!settings.soundsDisabled)
				limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1.0f,1.0f,0);
			
				hideShop();
				shopNextPage = 7;
				
				if (currentCurrency != targetCurrency)
					currentCurrency = targetCurrency;
			}			
		}		
		
		//-----------------------------------------------------------------------------------------
		void drawHelpersOnScreen(bool textOnly)
		{
			// squaredRect starts at 1 and is only ever cleared inside the loop. Once a dim
			// condition clears it, taps are ignored for that slot and every later slot in this
			// call. wh is the 128-pixel icon size.
			int squaredRect = 1;
			
			tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = 1.0f;
			
			int wh = 128;
			// Nothing is drawn while shopDraw is nonzero or while the score is being presented.
			if (shopDraw != 0)
				return;
			
			if (gameState == GAMESTATE_PRESENTSCORE)
				return;
			
			for (int t = 0; t < currentMaxHelpers; t++)
			{
				int article = currentHelpers[t];
				float cx = articleOnScreenCoords[t*2];
				float cy = articleOnScreenCoords[t*2+1];

				tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = currentFade;

				// Bonus modes, and any state other than an unpaused GAMESTATE_ENDSHUFFLE, dim the
				// icons to 0.3 alpha and disable taps.
				if (isMinesweeperBonus() || isPick3Bonus())
				{
					squaredRect = 0;
					tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = 0.3f*currentFade;
				}

				if (gameState != GAMESTATE_ENDSHUFFLE || gamePaused != 0)
				{
					tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = 0.3f*currentFade;
					squaredRect = 0;
				}

				// ah is the recharge share of maxRechargingItems as a percentage, and 1.28 maps
				// 100 to the 128-pixel icon. At half the maximum, ah is 50, so the top 64 pixels
				// draw at 0.5 alpha and the bottom 64 at full alpha. Each band samples 64/768 of
				// the texture's V range, the second starting where the first ends.
				if (rechargingItems[article] != 0.0f)
				{
					float ah = rechargingItems[article] / maxRechargingItems[article] * 100;
					float bh = 100-ah;

					tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = 0.5f*currentFade;				
					if (!textOnly)
					limeDrawSprite(ref scaledTexture,
						cx - wh/2,
						cy - wh/2,
						wh, 
						ah*1.28f, 
						articles[article].x*1.0f/8, 
						articles[article].y*1.0f/6, 
						1.0f/1024*128,
						(ah*1.28f/768), ref tcol);				
	
					tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = currentFade;
					if (!textOnly)
					limeDrawSprite(ref scaledTexture,
						cx - wh/2,
						cy - wh/2+ah*1.28f,
						wh, 
						bh*1.28f, 
						articles[article].x*1.0f/8, 
						articles[article].y*1.0f/6+(ah*1.28f/768),
						1.0f/1024*128,
						(bh*1.28f/768), ref tcol);				
				}
				else
				{
					// A helper that is not recharging is drawn as one 128 by 128 tile. The 1/8 and
					// 1/6 factors show an atlas of 8 columns and 6 rows.
					if (!textOnly)
					limeDrawSprite(ref scaledTexture, cx - wh/2, cy - wh/2, wh, wh, 
						articles[article].x * 1.0f / 8, articles[article].y * 1.0f / 6, 1.0f / (128*8) * 128,
						1.0f / 6, ref tcol);									
				}
				
				// Empty or recharging helpers get an extra tile drawn on top, taken from column 4,
				// row 1 of the same atlas.
				if (articles[article].howManyInStock == 0 || rechargingItems[article] != 0.0f)
				{
					if (!textOnly)
					limeDrawSprite(ref scaledTexture, cx - wh/2, cy - wh/2, wh, wh, 
						0.5f, 1.0f / 6, 1.0f / (128*8) * 128,
						1.0f / 6, ref tcol);														
				}

				// With textOnly true, only the stock count and the GET / MORE prompt are drawn, in
				// Font26, and the prompt needs zero stock and no recharge. With textOnly false,
				// only the sprites and the touch handling run.
				str = (articles[article].howManyInStock).ToString();
				if (textOnly)
					DrawFONTOutline(ref Font26, ref str, cx+33, cy-52, 1.0f, 1.0f, ref tcol);
				
				if (textOnly)
				if (articles[article].howManyInStock == 0 && rechargingItems[article] == 0.0f)
				{
					str = "GET";
					DrawFONTOutline(ref Font26, ref str, cx, cy-24, 1.0f, 1.0f, ref tcol);
					str = "MORE";
					DrawFONTOutline(ref Font26, ref str, cx, cy-24+24, 1.0f, 1.0f, ref tcol);					
				}

				// The tap rules match the shop list, but the hit box is the 128-pixel icon scaled
				// by HELPERTOUCHSCALE, and squaredRect must still be 1.
				if (!textOnly)
					if ( (rechargingItems[article] == 0.0f && countActiveItems() < 2 && !isDisabled(article)) ||
			    			isAlwaysEnabled(article) )
					if (limeLastTouchScreenX[0] == -1 && squaredRect != 0)
					if (limeTouchScreenX[0] > cx - (wh/2)*HELPERTOUCHSCALE && limeTouchScreenX[0] < cx + (wh/2)*HELPERTOUCHSCALE)
					if (limeTouchScreenY[0] > cy - (wh/2)*HELPERTOUCHSCALE && limeTouchScreenY[0] < cy + (wh/2)*HELPERTOUCHSCALE)
					{
						if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1.0f,1.0f,0);
					
						// Before articles 0 to 5 are used, each one checks its own hintsDisplayed
						// slot. If that slot is unset, showPage opens a hint page and the method
						// returns at once. This leaves the stock untouched and the later slots
						// undrawn for this call.
						if (articles[article].howManyInStock != 0 && (shopDraw == 0) && (shopCurrentProgress == 0))
						{
							if ( article == 0 && savegame.hintsDisplayed[10] == 0)
							{
								showPage(32);
								return;
							}
							
							if ( article == 1 && savegame.hintsDisplayed[11] == 0)
							{
								showPage(33);
								return;
							}
														
							if ( article == 2 && savegame.hintsDisplayed[12] == 0)
							{
								showPage(34);
								return;
							}		
														
							
							if ( article == 3 && savegame.hintsDisplayed[13] == 0)
							{
								showPage(35);
								return;
							}
							
							if ( article == 4 && savegame.hintsDisplayed[14] == 0)
							{
								showPage(36);
								return;
							}											
							
							if ( article == 5 && savegame.hintsDisplayed[15] == 0)
							{
								showPage(37);
								return;
							}																					
							
							
							// Otherwise one unit is consumed and itemToUse passes the article on.
							articles[article].howManyInStock--;
							itemToUse = article;
						}
						else
						{
							// An empty helper opens the buy page instead. Several articles
							// preselect a shop item through setShopItem, then the shop shows, the
							// game pauses and touch state is reset, in that order.
							if (shopDraw == 0 && shopCurrentProgress == 0)
							{
								shopNextPage = PAGE_SHOP_BUY_ITEMS;
								shopThisPage = PAGE_SHOP_BUY_ITEMS;
								
								if (article == 0)
									setShopItem(5);
								if (article == 1)
									setShopItem(4);
								if (article == 2)
									setShopItem(7);
								if (article == 4)
									setShopItem(3);
								if (article == 5)
									setShopItem(8);
														
								showShop(0);
								
								gamePaused = 1;

								resetTouch();
							}
						}
					}
			}
						
			// With no helpers, the first four articles are drawn at 0.3 alpha in the four screen
			// slots as inactive icons. This needs articleOnScreenCoords to hold at least eight
			// entries.
			if (!textOnly)
			if (currentMaxHelpers == 0)
			{
				tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = 0.3f*currentFade;
				for (int t = 0; t < 4; t++)
				{
					float cx = articleOnScreenCoords[t*2];
					float cy = articleOnScreenCoords[t*2+1];

					limeDrawSprite(ref scaledTexture, cx - wh/2, cy - wh/2, wh, wh, 
						articles[t].x*1.0f/8, articles[t].y*1.0f/6, 1.0f/(128*8)*128,
						1.0f/6, ref tcol);									
				}
			}
		}
		//-----------------------------------------------------------------------------------------
		void drawHelpersOnScreenAM(bool textOnly)
		{
			// Play-screen helpers for the AM mode, with the same drawing and tap rules as
			// drawHelpersOnScreen but using articlesAM, GAMESTATE_ANIMAHJONG_PLAY and
			// isDisabledAM. A positive activeItems[3] or activeItems[2] clears squaredRect before
			// the loop.
			int squaredRect = 1;
			
			if (shopDraw != 0)
				return;
			
			int wh = 128;
			
			if (activeItems[3] > 0 || activeItems[2] > 0)
				squaredRect = 0;
			
			tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = 1.0f;
			
			for (int t = 0; t < currentMaxHelpers; t++)
			{
				int article = currentHelpers[t];
				float cx = articleOnScreenCoords[t*2];
				float cy = articleOnScreenCoords[t*2+1];

				tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = currentFade;

				// Because a cleared squaredRect is itself a dim condition here, the state set
				// before the loop dims every slot, not only its taps.
				if (gameState != GAMESTATE_ANIMAHJONG_PLAY || gamePaused != 0 || squaredRect == 0)
				{
					tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = 0.3f*currentFade;
					squaredRect = 0;
				}

				if (rechargingItems[article] != 0.0f)
				{
					float ah = rechargingItems[article] / maxRechargingItems[article] * 100;
					float bh = 100-ah;

					tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = 0.5f*currentFade;				
					if (!textOnly)
					limeDrawSprite(ref scaledTexture,
						cx - wh/2,
						cy - wh/2,
						wh, 
						ah*1.28f, 
						articlesAM[article].x*1.0f/8, 
						articlesAM[article].y*1.0f/6, 
						1.0f/1024*128,
						(ah*1.28f/768), ref tcol);				
	
					tcol.x = tcol.y = tcol.z = 1.0f; tcol.w = currentFade;
					if (!textOnly)
					limeDrawSprite(ref scaledTexture,
						cx - wh/2,
						cy - wh/2+ah*1.28f,
						wh, 
						bh*1.28f, 
						articlesAM[article].x*1.0f/8, 
						articlesAM[article].y*1.0f/6+(ah*1.28f/768),
						1.0f/1024*128,
						(bh*1.28f/768), ref tcol);				
				}
				else
				{
					if (!textOnly)
					limeDrawSprite(ref scaledTexture, cx - wh/2, cy - wh/2, wh, wh, 
						articlesAM[article].x * 1.0f / 8, articlesAM[article].y * 1.0f / 6, 1.0f / (128*8) * 128,
						1.0f / 6, ref tcol);									
				}
				
				if (articlesAM[article].howManyInStock == 0 || rechargingItems[article] != 0.0f)
				{
					if (!textOnly)
					limeDrawSprite(ref scaledTexture, cx - wh/2, cy - wh/2, wh, wh, 
						0.5f, 1.0f / 6, 1.0f / (128*8) * 128,
						1.0f / 6, ref tcol);														
				}

				str = (articlesAM[article].howManyInStock).ToString();
				if (textOnly)
				DrawFONTOutline(ref Font26, ref str, cx+33, cy-52, 1.0f, 1.0f, ref tcol);
				
				if (textOnly)
				if (articlesAM[article].howManyInStock == 0 && rechargingItems[article] == 0.0f)
				{
					str = "GET";
					DrawFONTOutline(ref Font26, ref str, cx, cy-24, 1.0f, 1.0f, ref tcol);
					str = "MORE";
					DrawFONTOutline(ref Font26, ref str, cx, cy-24+24, 1.0f, 1.0f, ref tcol);					
				}

				if (!textOnly)
					if ( (rechargingItems[article] == 0.0f && countActiveItems() < 2 && !isDisabledAM(article)) ||
			    			isAlwaysEnabled(article) )
					if (limeLastTouchScreenX[0] == -1 && squaredRect != 0)
					if (limeTouchScreenX[0] > cx - (wh/2) *HELPERTOUCHSCALE && limeTouchScreenX[0] < cx + (wh/2) *HELPERTOUCHSCALE)
					if (limeTouchScreenY[0] > cy - (wh/2)*HELPERTOUCHSCALE && limeTouchScreenY[0] < cy + (wh/2)*HELPERTOUCHSCALE)
					{
						if (!settings.soundsDisabled)
						limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1.0f,1.0f,0);
						
						if (articlesAM[article].howManyInStock != 0 && (shopDraw == 0) && (shopCurrentProgress == 0))
						{
							// Each hint is marked in hintsDisplayed before showPage, so from this
							// path it shows only once. The early return leaves the stock untouched
							// for that tap.
							if (article == 0 && savegame.hintsDisplayed[18] == 0)
							{
								savegame.hintsDisplayed[18] = 1;
								
								showPage(41);
								return;
							}
							
							if (article == 2 && savegame.hintsDisplayed[20] == 0)
							{
								savegame.hintsDisplayed[20] = 1;
								
								showPage(43);
								return;
							}					
							
							if (article == 3 && savegame.hintsDisplayed[19] == 0)
							{
								savegame.hintsDisplayed[19] = 1;
								
								showPage(42);
								return;
							}
							
							articlesAM[article].howManyInStock--;
							itemToUseAM = article;
						}
						else
						{
							// Articles 0 to 3 each select one of shop items 9 to 12 through
							// setShopItem before the shop opens and the game pauses.
							if (shopDraw == 0 && shopCurrentProgress == 0)
							{
								shopNextPage = PAGE_SHOP_BUY_ITEMS;
								shopThisPage = PAGE_SHOP_BUY_ITEMS;
								
								if (article == 0)
									setShopItem(9);
								if (article == 2)
									setShopItem(10);
								if (article == 3)
									setShopItem(11);
								if (article == 1)
									setShopItem(12);
														
								showShop(0);
								
								gamePaused = 1;

								resetTouch();
							}
						}
					}
			}						
		}
		
		//-----------------------------------------------------------------------------------------
		void drawShopArticlesAM(float cx, float cy, float w, float h)
		{
			// This list always shows AM articles 0 to 3 in order rather than currentHelpers. A tap
			// with no stock sets shopNextPage to 24, and the corner sprite leads to 23.
			str = "HELPERS";
			limeDrawFONT(ref MyFont, ref str, cx, cy - h/2 + 5, 1, HUD_FONTSCALE, ref fadeCol);
		
			for (int t = 0; t < 4; t++)
			{
				drawArticleAM(cx, cy - h/2 + 35 + 32 + t*85, t, 1, 1);
				
				// A tap needs the item idle, fewer than two items active and the article not
				// disabled. Here there is no isAlwaysEnabled override.
				if ( (rechargingItems[t] == 0.0f && countActiveItems() < 2 && !isDisabledAM(t)))
				if (limeLastTouchScreenX[0] == -1)
				if (limeLastTouchScreenX[0] == -1)				
				if (limeTouchScreenX[0] > cx - (32) && limeTouchScreenX[0] < cx + (32))
				if (limeTouchScreenY[0] > cy - h/2 + 35 +32 + t*85 - (32) && limeTouchScreenY[0] < cy - h/2 + 35 + 32 + t*85 + (32))
				{							
					if (!settings.soundsDisabled)
					limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1.0f,1.0f,0);
					
					if (articlesAM[t].howManyInStock != 0)
					{
						articlesAM[t].howManyInStock--;
						hideShop();
						itemToUseAM = t;
						shopNextPage = 0;
						if (gamePaused != 0)
							gamePaused = 0;
					}
					else
					{
						articleToBuy = t;
						hideShop();
						shopNextPage = 24;
					}
				}				
			}
						
			if (drawSmallButton(1, cx,cy+h/2, 0, 0))
			{
				if (!settings.soundsDisabled)
				limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1.0f,1.0f,0);
	
				hideShop();
				shopNextPage = 0;

				if (gamePaused != 0)
					gamePaused = 0;

				if (currentCurrency != targetCurrency)
					currentCurrency = targetCurrency;
			}

			limeDrawSprite(ref splashCloudsTexture, cx+w/2 - 64, cy+h/2 - 64, 128, 128, 
				0.5f, 0.5f, 0.5f, 0.5f, ref fadeCol);
			if (limeLastTouchScreenX[0] == -1) 
			if (limeTouchScreenX[0] > cx+w/2 - 64 + 39 && limeTouchScreenX[0] < cx+w/2 - 64 + 39+50)
			if (limeTouchScreenY[0] > cy+h/2 - 64 + 39 && limeTouchScreenY[0] < cy+h/2 - 64 + 39+50)
			{
				if (!settings.soundsDisabled)
				limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1.0f,1.0f,0);
			
				hideShop();
				shopNextPage = 23;
				
				if (currentCurrency != targetCurrency)
					currentCurrency = targetCurrency;
			}			
		}		
	}
}
