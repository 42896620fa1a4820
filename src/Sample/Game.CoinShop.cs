/*
 * Draws and handles the in-game shop pages (coin packs, unlocking a world, out of lives, received
 * coins, the item carousel) and the help, credits, hiscores and options screens. Each draw method
 * runs once per frame: it draws its sprites, polls taps with isBoxClicked or the button helpers,
 * and changes shared state such as targetCurrency, currentCurrency, savegame, shopNextPage and
 * gamePaused. Pages switch by setting shopNextPage and calling hideShop, and pageAfterBuyCoins
 * tells the coin page where its back button leads. The Task_ screens leave by setting targetFade
 * to 0, then switch game state on a later frame once currentFade has reached 0.
 */
using System;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Environment;

namespace Sample
{
	public partial class Game
	{
    #region Private Methods
    
    /// <summary>
    /// Credits the coin pack with product index i: 0, 1 and 2 add 10000, 50000 and 90000 coins, and
    /// 3 adds 200000 and also unlocks everything and saves extras. Any other index changes nothing.
    /// </summary>
    public void boughtItem( Int32 i )
    {
			//
			// Need to update the balance
			//
			System.Console.WriteLine("Bought item "+i);
			
			if (i == 0) {
				targetCurrency += 10000;
				// currentCurrency is set to match at once, so the balance shown jumps straight to
				// the new total.
				currentCurrency = targetCurrency;
				saveData();
			}
			if (i == 1) {
				targetCurrency += 50000;
				currentCurrency = targetCurrency;
				saveData();
			}
			if (i == 2) {
				targetCurrency += 90000;
				currentCurrency = targetCurrency;
				saveData();
			}
			if (i == 3) {
				targetCurrency += 200000;
				currentCurrency = targetCurrency;
				
				// Runs before saveData and saveExtras, so the unlock is part of what they save.
				gotUnlockAll();
				saveData();
				saveExtras();
			}
			
		}
		
		
		
		/// <summary>
		/// Coin pack page: four product rows, each lit when the store has a non-empty price and has
		/// returned its data, otherwise tinted with offCol and priced "N/A". Tapping a row always
		/// tries to buy, even when it shows "N/A".
		/// </summary>
		private void drawShopBuyCoins(Single cx, Single cy, Single w, Single h)
		{
			            
      String  s;
      // Stays 0. It is passed to drawBigButton on each frame.
      Int32 touch = 0;
      
      // the shop's error popup comes back here: its OK is taken, or the next poller (pause menu) would take it
      if (popupCtrl.isAnswered())
      	popupCtrl.clear();
      
      // Both checks are needed: the price string can be non-empty before didGotData reports true,
      // and the other way round.
      if ( (String.Compare(shop.getProductPrice(0),"") != 0) && shop.didGotData() )
      {
	      // 320/2 and 480/2 are integer sums (160 and 240), so this row's top is cy-182
	      // (30-240+52+6-30).
	      limeDrawSprite(ref shopTexture, cx-320/2+30, 30+cy-480/2+52+6-30, 288, 64, 
	      0.28125f+0.4375f, 0.0f, 
	      0.28125f, 0.0625f, 
	      ref fadeCol);
	      s = shop.getProductPrice(0);
	      DrawFONTOutline(ref Font16, ref s, cx-320/2+30+247, 33+cy-480/2+52+6-15, 2, 1,ref fadeCol );
      }
      else
      {
	      s = "N/A";
	      limeDrawSprite(ref shopTexture, cx-320/2+30, 30+cy-480/2+52+6-30, 288, 64, 
	      0.28125f+0.4375f, 0.0f, 
	      0.28125f, 0.0625f, 
	      ref offCol);
	      DrawFONTOutline(ref Font16, ref s, cx-320/2+30+247, 33+cy-480/2+52+6-15, 2, 1,ref fadeCol );
      }
      // The hit box uses a fixed x of 370 (330+40) and does not move with cx, unlike the sprite
      // above it.
      if (isBoxClicked(330+40, 30+cy-480/2+52+6-30, 220, 64))
      {
      	 // Each tap plays sfxs[31] unless sounds are turned off.
      	 if (settings.soundsDisabled == false) 
      		limePlaySound(ref sfxs[31],1,1,0);
      	 
      	 
      	 //
      	 // Do the purchase
      	 //
      	 if (shop.getProductCount(0)>0)
      	 {
      	 	// When the store still holds units of this product, one is used up instead of starting
      	 	// a new purchase of one unit.
      	 	shop.use(0);
				 }
				 else
				 	shop.buy(0,1);
	    }
	    
	        
      if ( (String.Compare(shop.getProductPrice(1),"") != 0) && shop.didGotData() )
      {

      limeDrawSprite(ref shopTexture, 
      cx-320/2-1, 30+cy-480/2+140-50-6-4, 
      320, 96, 
      0.0f, 
      0.0f+0.0625f, 
      0.3125f, 0.09375f, 
      ref fadeCol);
      s = shop.getProductPrice(1);
      DrawFONTOutline(ref Font16, ref s, cx-320/2+30+247, 33+cy-480/2+140-50+30-6-4, 2, 1,ref fadeCol );
      
      }
      else
      {
	      s = "N/A";
	      limeDrawSprite(ref shopTexture, 
	      cx-320/2-1, 30+cy-480/2+140-50-6-4, 
	      320, 96, 
	      0.0f, 
	      0.0f+0.0625f, 
	      0.3125f, 0.09375f, 
	      ref offCol);
	      DrawFONTOutline(ref Font16, ref s, cx-320/2+30+247, 33+cy-480/2+140-50+30-6-4, 2, 1,ref fadeCol );        
      }
      
      // Same tap handling as row 0, for product 1 (box 96 high).
      if (isBoxClicked(330+40, 30+cy-480/2+140-50-6-4, 220, 96))
      {
      	 if (settings.soundsDisabled == false) 
      		limePlaySound(ref sfxs[31],1,1,0);
      	 
      	 //
      	 // Do the purchase
      	 //
				 if (shop.getProductCount(1)>0)
				 {
      	 	shop.use(1);
				 }
				 else
				 		shop.buy(1,1);
	    }      
      
      if ( (String.Compare(shop.getProductPrice(2),"") != 0) && shop.didGotData() )
      {

      limeDrawSprite(ref shopTexture, 
      cx-320/2-1, 30+cy-480/2+246-50-30-20, 
      320, 96, 
      0.0f, 
      0.15625f, 
      0.3125f, 0.09375f, 
      ref fadeCol);
      s = shop.getProductPrice(2);
      DrawFONTOutline(ref Font16, ref s, cx-320/2+30+247, 33+cy-480/2+246-50-30+30-20, 2, 1,ref fadeCol );
      
      }
      else
      {
	      s = "N/A";
	      limeDrawSprite(ref shopTexture, 
	      cx-320/2-1, 30+cy-480/2+246-50-30-20, 
	      320, 96, 
	      0.0f, 
	      0.15625f, 
	      0.3125f, 0.09375f, 
	      ref offCol);
	      DrawFONTOutline(ref Font16, ref s, cx-320/2+30+247, 33+cy-480/2+246-50-30+30-20, 2, 1,ref fadeCol );        
      }      
      
      
      // Product 2's hit box is 64 high, although its sprite is drawn 96 high.
      if (isBoxClicked(330+40, 30+cy-480/2+246-50-30-20, 220, 64))
      {
      	 if (settings.soundsDisabled == false) 
      		limePlaySound(ref sfxs[31],1,1,0);
      	 
      	 //
      	 // Do the purchase
      	 //
      	 if (shop.getProductCount(2)>0)
      	 {
      	 	shop.use(2);
				 }
				 else
				 	shop.buy(2,1);
	    }      
      

      if ( (String.Compare(shop.getProductPrice(3),"") != 0) && shop.didGotData() )
      {
      limeDrawSprite(ref shopTexture, 
      cx-320/2+20-10, 30+cy-480/2+246-50-30+20+20+10, 
      288, 96, 
      0.28125f+0.4375f, 
      0.125f, 
      0.28125f, 0.09375f, 
      ref fadeCol);
      s = shop.getProductPrice(3);
      DrawFONTOutline(ref Font16, ref s, cx-320/2+30+247, 35+cy-480/2+246-50-30+30+20+20+10, 2, 1,ref fadeCol );
      }
      else
      {
	      s = "N/A";
	      limeDrawSprite(ref shopTexture, 
	      cx-320/2+20-10, 30+cy-480/2+246-50-30+20+20+10, 
	      288, 96, 
	      0.28125f+0.4375f, 
	      0.125f, 
	      0.28125f, 0.09375f, 
	      ref offCol);
	      DrawFONTOutline(ref Font16, ref s, cx-320/2+30+247, 35+cy-480/2+246-50-30+30+20+20+10, 2, 1,ref fadeCol );
      }
     
      // Product 3 is the pack that boughtItem treats as the unlock-all pack.
      if (isBoxClicked(330+40, 30+cy-480/2+246-50-30+20+20+10, 220, 64))
      {
      	 if (settings.soundsDisabled == false) 
      		limePlaySound(ref sfxs[31],1,1,0);
      	 
      	 //
      	 // Do the purchase
      	 //
      	 if (shop.getProductCount(3)>0)
      	 {
      	 	shop.use(3);
				 }
				 else
				 	shop.buy(3,1);
	    }      
     
      // Coin icon and balance in the bottom-left corner. currentCurrency is cast to Int32, so any
      // fractional part is dropped.
      limeDrawSprite(ref scaledTexture, cx-320/2+28+20-100, 30+cy-480/2+362, 50, 50, 
      0.6425781f,
      0.19140625f, 
      0.09082031f, 0.12109375f, 
      ref fadeCol);
      s = ((Int32)currentCurrency).ToString();
      DrawFONTOutline(ref Font26, ref s, cx-320/2+82+20-100, 33+cy-480/2+362+12-8, 
       0,
      1.0f, ref fadeCol); 
 


      // Back button: returns to whichever page opened this one, through pageAfterBuyCoins. Only
      // page 0 (no shop page) also unpauses the game.
      if (drawBigButton(5, 
							cx, 
							cy+h/2+30, 
							touch, 0))
	    {
	      if (settings.soundsDisabled == false) 
	      	limePlaySound(ref sfxs[31],1,1,0);
	      	      
	      shopNextPage = pageAfterBuyCoins;
	      hideShop();	        
	      
	      if (shopNextPage == 0)
	        gamePaused = 0;
	    }     
			
		}
		
		/// <summary>
		/// Out of lives page: one button opens page 47 at carousel item 0, a second asks to restart
		/// after a warning popup, and the back button closes the shop and resumes.
		/// </summary>
		private void drawShopNoLives(Single cx, Single cy, Single w, Single h)
		{
			Int32 touch = 0;
			String s = "NO LIVES LEFT!";
			DrawFONTOutline(ref Font54, ref s, cx, 30+cy-480/2+30, 1, 1, ref fadeCol);
			
			limeDrawSprite(ref shopTexture, 
			  cx-320/2+92, 30+cy-480/2+94, 128, 128, 0.3125f, 
			  0.125f, 0.125f, 
			  0.125f, ref fadeCol);
			  
			  limeDrawSprite(ref shopTexture, 
			  cx-320/2+76, 30+cy-480/2+213, 
			  160, 64, 0.0f, 0.0f, 
			  0.15625f, 0.0625f, 
			  ref fadeCol);      
			// Sprite is 160 wide at cx-84, but the tap box is a fixed 220-wide area at x 370.
			if (isBoxClicked(330+40, 30+(Int32)cy-480/2+213, 220, 64))
		  {
		    if (settings.soundsDisabled == false) 
		     	limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1,1,0);
		    
		    shopNextPage = 47;
				hideShop();
				// Resets the carousel to item 0 after hideShop, so the next page opens idle on
				// that item.
				setShopItem(0);
		  }			      
			
		  limeDrawSprite(ref shopTexture, 
		  cx-320/2+76, 30+cy-480/2+276, 
  	  160, 128, 0.3125f, 
  	  0.0f, 0.15625f, 
  	  0.125f, ref fadeCol);    
		//
		// Message updates
		//
		    if (popupCtrl.isAnswered()){
			    // The popup's answers are read here, on a frame after the one that showed it, and
			    // clear is always called so that each answer is handled once.
			    if (popupCtrl.isAnswer(2)){
				    System.Console.WriteLine("OK - RESTART TH");
				    // Answer 2 (OK) resets the treasure hunt and closes everything: shop page,
				    // pause and shopDraw.
				    resetTreasureHunt();
				    shopNextPage = 0;
						hideShop();
						gamePaused = 0;
						shopDraw = 0;
				    // Restart TH
				    }
			    // Answer 4 only logs a line. The popup is cleared below and nothing else changes.
			    if (popupCtrl.isAnswer(4)){
				    System.Console.WriteLine("CANCEL");		    
				    }

			    popupCtrl.clear();
		    }
		    
		    // Unlike the other boxes on this page, this one is centred on cx (cx-110, 220 wide).
		    if (isBoxClicked(cx-220/2, 30+(Int32)cy-480/2+276, 220, 128))
		    {
		        if (settings.soundsDisabled == false)
		     	 limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1,1,0);         

			    // Opens the warning popup. The result is read by the isAnswered block above on a
			    // later frame.
			    popupCtrl.show(
				2, "WARNING", "", "ALL YOUR PROGRESS",
				"WILL BE LOST!", "YOUR COINS WILL NOT BE AFFECTED.",
				"ARE YOU SURE?",
				0, 1);
		    }
			  
			  // Back button: closes the shop and resumes play, with no popup and no reset.
			  if (drawBigButton(5, 
							cx, 
							cy+h/2+30, 
							touch, 0))
	    {
	      if (settings.soundsDisabled == false) 
	      	limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1,1,0);
	      	      
	      shopNextPage = 0;
	      hideShop();	        
	      gamePaused = 0;
	    }
		}

		/// <summary>
		/// Asks whether to unlock worldToUnlock for worldsToUnlockPrices[worldToUnlock] coins.
		/// Unlocking is checked against targetCurrency, and the "get coins" button against
		/// currentCurrency.
		/// </summary>
		private void drawUnlockWorld(Single cx, Single cy, Single w, Single h)
		{
			String s;
			Int32 touch = 0;
			
      s = "WOULD YOU LIKE TO"; 
      DrawFONTOutline(ref Font54, ref s, cx, 30+cy-480/2+40, 
       1, // Center
      1.0f, ref fadeCol);   			     				
			     				
      s = "UNLOCK THIS WORLD WITH"; 
      DrawFONTOutline(ref Font54, ref s, cx, 30+cy-480/2+90, 
       1, // Center
      1.0f, ref fadeCol);   			     				    
			     				
      // Third line of the prompt, for example "5000 COINS?" when the price is 5000.
      s = worldsToUnlockPrices[worldToUnlock].ToString()+" COINS?"; 
      DrawFONTOutline(ref Font54, ref s, cx, 30+cy-480/2+140, 
       1, // Center
      1.0f, ref fadeCol);   			     				    
			     				
	     limeVECTOR4 farriedCol = new limeVECTOR4(1.0f, 1f, 1f, 1.0f);
	     limeVECTOR4 fanrriedCol = farriedCol;
	     limeVECTOR4 famrriedCol = farriedCol;
	     limeVECTOR4 falrriedCol = farriedCol;
	     
	     // The chained assignment sets farriedCol.w to 0.6 of the fade alpha. farriedCol is the
	     // color of the unlock button when the player cannot afford the world.
	     farriedCol.w = falrriedCol.z = famrriedCol.y = fanrriedCol.x = 
	      fadeCol.w*0.6f;
              
	      if (targetCurrency>= (worldsToUnlockPrices[worldToUnlock]))
				  limeDrawSprite(ref shopTexture, 
				  cx-128, 30+cy-480/2+160+50, 
				  256, 64, 
				  0.46875f, 
				  0.000f+0.125f, 
				  0.28125f-0.0625f/2.0f, 
				  0.0625f, ref fadeCol);    
				else
				  limeDrawSprite(ref shopTexture, 
				  cx-128, 30+cy-480/2+160+50, 
				  256, 64, 
				  0.46875f, 
				  0.000f+0.125f, 
				  0.28125f-0.0625f/2.0f, 
				  0.0625f, ref farriedCol);  

      // All three checks must pass: enough coins, world not yet unlocked (its flag is not 1), and
      // a tap on the button.
      if ((targetCurrency>= (worldsToUnlockPrices[worldToUnlock])))
      if ((savegame.unlockedWorlds[worldToUnlock]!=1))
		  if (isBoxClicked(330+40, 30+cy-480/2+160+50, 220, 64))
		{
		   		
			if (settings.soundsDisabled == false) 
			           	 limePlaySound(ref sfxs[31],1,1,0);

			         // Takes the price off targetCurrency, clamps it at 0 and saves.
			         // currentCurrency is not touched here.
			         targetCurrency = targetCurrency - worldsToUnlockPrices[worldToUnlock];
			        if (targetCurrency<0)
			         targetCurrency = 0;
		         // Do the unlock
		         savegame.unlockedWorlds[worldToUnlock] = 1;
		         saveData();
		         gamePaused = 0;
		         shopNextPage = 0;
			       hideShop();
			       // Clears the stored touch position so that the tap which closed the shop is not
			       // read again by whatever runs next.
			       limeTouchScreenX[0] = limeTouchScreenY[0] = -1;
			       runLevel = 1;
		}      
			
		  // Shown only while the balance on screen is below the price. It opens coin page 45, and
		  // pageAfterBuyCoins = 49 makes that page's back button return here.
		  if (currentCurrency < (worldsToUnlockPrices[worldToUnlock]))
		  {
		  limeDrawSprite(ref shopTexture, 
		  cx-320/2+39, 30+cy-480/2+250+30, 256, 64, 0.46875f, 
			0.000f, 0.28125f-0.0625f/2.0f, 0.0625f, 
			ref fadeCol);  
  		if (isBoxClicked(330+40, 30+cy-480/2+250+30, 220, 64))
			{

			    if (settings.soundsDisabled == false)
			     	 limePlaySound(ref sfxs[31],1,1,0);         
			    
			    shopNextPage = 45;				    
			    hideShop();
			    pageAfterBuyCoins = 49;
			    // Asks the store for fresh product info before the coin page reads prices and
			    // didGotData.
			    shop.getItemsInfo();
			    }
			  }
      limeDrawSprite(ref scaledTexture, cx-320/2+28+20-100, 30+cy-480/2+346, 50, 50, 
      0.63671875f,
      0.18489583f, 
      0.09765625f, 0.13020833f, 
      ref fadeCol);
      // Balance shown from currentCurrency, cast to Int32, so a fractional value is truncated.
      Int32 coins = (Int32)currentCurrency;
      s = coins.ToString();
      DrawFONTOutline(ref Font26, ref s, cx-320/2+82+20-100, 30+cy-480/2+346+12, 
       0,
      1.0f, ref fadeCol);      
      
      if (drawBigButton(5, 
							cx, 
							cy+h/2+30, 
							touch, 0))
	    {
	      if (settings.soundsDisabled == false) 
	      	limePlaySound(ref sfxs[31],1,1,0);
	      	
	      shopNextPage = 0;
	      hideShop();	        
	      gamePaused = 0;
	      
	      // Same touch reset as after an unlock, so the closing tap does not fall through.
	      limeTouchScreenX[0] = limeTouchScreenY[0] = -1;
	    }      
		}
		
		
		/// <summary>
		/// Received coins page: a button that opens carousel page 47 at item 0, and a small close
		/// button at the panel's bottom-right corner (cx+w/2, cy+h/2).
		/// </summary>
		private void drawReceivedCoins(Single cx, Single cy, Single w, Single h)
		{
			Int32 touch = 0;
			String s = "RECEIVED COINS!";
			DrawFONTOutline(ref Font26, ref s, cx, 30+cy-480/2+60, 1, 1, ref fadeCol);
			
			limeDrawSprite(ref shopTexture, 
			  cx-320/2+92, 30+cy-480/2+94, 128, 128, 0.3125f, 
			  0.125f, 0.125f, 
			  0.125f, ref fadeCol);
			  
			  limeDrawSprite(ref shopTexture, 
			  cx-320/2+76, 30+cy-480/2+213, 
			  160, 64, 0.0f, 0.0f, 
			  0.15625f, 0.0625f, 
			  ref fadeCol);      
			// Here the tap box matches the sprite (cx-84, 160x64), unlike the fixed x of 370 on
			// the other pages.
			if (isBoxClicked((Int32)cx-320/2+76, 30+(Int32)cy-480/2+213, 160, 64))
		  {
		    if (settings.soundsDisabled == false) 
		     	limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1,1,0);
		    
		    shopNextPage = 47;
				hideShop();
				setShopItem(0);
		  }			      
			
			if (drawSmallButton(5, 
							(Int32)(cx+w/2), 
							(Int32)(cy+h/2), 
							touch, 0))
	    {
	      if (settings.soundsDisabled == false) 
	      	limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1,1,0);
	      	      
	      shopNextPage = 0;
	      hideShop();	        
	      gamePaused = 0;
	    }
		}
		
		/// <summary>
		/// Selects a carousel item and stops any slide in progress by zeroing both the current and
		/// target progress.
		/// </summary>
		private void setShopItem(Int32 item)
		{
			currentShopItem = item;
			currentShopProgress = targetShopProgress = 0;
		}
		
		/// <summary>
		/// Item carousel: the player steps left or right through items 0 to 12 and buys 3 units of
		/// the selected item for 3000 coins. Slides are animated through currentShopProgress moving
		/// toward a targetShopProgress of -1 or 1.
		/// </summary>
		private void drawShopBuyItems(Single cx, Single cy, Single w, Single h)
		{
			Int32 touch = 0;
			String s;
			Int32 leftTap = 1;
			Int32 rightTap = 1;	
			Int32 buyTap = 1;
			// Set when targetCurrency is below the 3000 price. It turns on the "get coins" button
			// and turns off buying.
			Int32 needsCoins = 0;
			
			limeVECTOR4 dimCol = new limeVECTOR4(1.0f, 1f, 1f, 1.0f);
			
			limeVECTOR4 leftArrowCol = fadeCol;
			limeVECTOR4 rightArrowCol = fadeCol;		
			
			     // The chained assignment makes dimCol's w 0.3 of the fade alpha. It is used for
			     // disabled arrows and buttons.
			     dimCol.w = dimCol.z = dimCol.y = dimCol.x = 
			      fadeCol.w*0.3f;
			
			if (currentShopItem<=0)
			{
				 leftTap = 0;
			}
			// 12 is the last item, so the right arrow is turned off there, as the left one is at
			// item 0.
			if (currentShopItem>=12)
			{
				 rightTap = 0;
			}
			if (targetCurrency < 3000)			
			{
				needsCoins = 1;
				buyTap = 0;
			}
			
			if (leftTap==0)
			{
				 leftArrowCol = dimCol;
			}
			if (rightTap==0)
			{
				rightArrowCol = dimCol;
			}		
			
				// Arrows only take taps while the carousel is still. A tap sets a target of -1 or
				// 1, and the slide itself runs in the blocks below.
				if (currentShopProgress==0)
				{
			      if (leftTap==1)
			      if (isBoxClicked(cx-320/2+21-44, 30+cy-480/2+130, 64, 64))
			      {
			      	 if (settings.soundsDisabled == false) 
			      	 	limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1,1,0);
			      	 targetShopProgress = -1;
			      }
			      if (rightTap==1)
			      if (isBoxClicked(cx-320/2+236+44, 30+cy-480/2+130, 64, 64))
			      {
			      	 if (settings.soundsDisabled == false) 
			      	 	limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1,1,0);
			      	 targetShopProgress = 1;
			      }      
			  }
				if (currentShopProgress<targetShopProgress)
				{
					// Progress moves by 0.05/limeFPSScaleFactor each frame. At a factor of 1 a
					// slide takes 20 frames. On arrival both values go back to 0 and the item
					// index changes.
					currentShopProgress+=0.05f/limeFPSScaleFactor;
					if (currentShopProgress>=targetShopProgress)
	        {
	          currentShopProgress = targetShopProgress = 0;
	          
	          switch (currentShopItem)
	          {
							// Stepping right skips some indices: 0 goes to 3 and 5 goes to 7. Any
							// other index goes up by 1.
							case 0: currentShopItem = 3;break;
							case 5: currentShopItem = 7;break;
							default: currentShopItem++;break;
						}
	        }
				}

				if (currentShopProgress>targetShopProgress)
				{
					currentShopProgress-=0.05f/limeFPSScaleFactor;
					if (currentShopProgress<=targetShopProgress)
	        {
	          currentShopProgress = targetShopProgress = 0;
	          
	          switch (currentShopItem)
	          {
							// Stepping left mirrors this: 3 goes back to 0 and 7 back to 5. Any
							// other index goes down by 1.
							case 3: currentShopItem = 0;break;
							case 7: currentShopItem = 5;break;
							default: currentShopItem--;break;
						}
	        }
				}		
        
			limeVECTOR4 redHighlight = new limeVECTOR4(1.0f, 0, 0, 1.0f);
			
			// Gives the red color its alpha from fadeCol.x.
			redHighlight.w = fadeCol.x;
			
			limeVECTOR4 colHighlight = fadeCol;
			// The balance turns red when the player cannot afford an item.
			if (buyTap==0)
				colHighlight = redHighlight;
			
			limeDrawSprite(ref scaledTexture, cx-320/2+28, 30+cy-480/2+0+21, 50, 50,
			0.6425781f,
			0.19140625f, 
			0.09082031f, 0.12109375f, 
			ref fadeCol);
			s = ((Int32)currentCurrency).ToString();
			DrawFONTOutline(ref Font26, ref s, cx-320/2+82, 30+cy-480/2+0+30,
			 0,
			1.0f, ref colHighlight);      
      Int32 index;
      // Draws the previous (-1), current (0) and next (+1) cards. i picks the card's art and most
      // of its stock lookups, and j keeps the unmapped index for the lookups for 5 and 12 and for
      // the badge choice.
      for (index=-1;index<=1;index++)     
			{
				Int32 i = currentShopItem+index;
				Int32 j = currentShopItem+index;
				Int32 stock = 0;
				// Compares shopCurrentProgress with shopTargetProgress, which are not
				// currentShopProgress and targetShopProgress. When they differ, only the centre
				// card is drawn.
				if ((shopCurrentProgress!=shopTargetProgress) && (index!=0))
					continue;
				
				//
				// SHOP COVER
				//
				if (currentShopProgress<targetShopProgress)
				{
					// While sliding right, the incoming card shows the item that the step will
					// land on: 1 becomes 3 and 6 becomes 7. When sliding left, 2 becomes 0 and 6
					// becomes 5.
					if (i==1) i = 3;
					if (i==6) i = 7;
				}
				if (currentShopProgress>targetShopProgress)
				{
					if (i==2) i = 0;
					if (i==6) i = 5;
				}
				
				// Index 12 reuses the art of tile 5. Its stock is still read through j == 12
				// below.
				if (i==12) 
        {
          i = 5;
        }
                
        // Item 0's count is the player's lives. Item 1 shows 0. The others read howManyInStock
        // from articles or articlesAM, with the same mapping that the buy handler uses.
        if (i==0) stock = lives;
        if (i==1) stock = 0;
        if (i==3) stock = articles[4].howManyInStock;
				if (i==4) stock = articles[1].howManyInStock;
				
				if (j==5) stock = articles[0].howManyInStock;

			  if (i==6) stock = articles[3].howManyInStock;
			  if (i==7) stock = articles[2].howManyInStock;
			  if (i==8) stock = articles[5].howManyInStock;
			  
			  if (i==9) stock = articlesAM[0].howManyInStock;
			  if (i==10) stock = articlesAM[2].howManyInStock;			  
			  if (i==11) stock = articlesAM[3].howManyInStock;
			  
			  if (j==12) stock = articlesAM[1].howManyInStock;
			                         
 			// The atlas holds 4 cards per row, each 0.21875 wide and 0.15625 tall, starting at v
 			// 0.25. For example, i = 7 gives u = 0.65625 and v = 0.40625.
 			Single u = (0+0.21875f*((i)%4));
			Single v = (0.25f+0.15625f*((i)/4));      
        
        // Cards are 960 apart. At progress 0.5 the centre card sits at -480 and the next card at
        // +480, so the centre card slides off as the next one slides in.
        Int32 offsetX = index*960-(Int32)((currentShopProgress)*960);
        
      limeDrawSprite(ref shopTexture, offsetX+cx-224/2, 30+cy-480/2+86, 224, 160, u, v, 
      0.21875f, 0.15625f, 
      ref fadeCol);
      s = stock.ToString();
      DrawFONTOutline(ref Font26, ref s, offsetX+cx+224/2-80+7, 30+cy-480/2+86+14, 1, 1,ref fadeCol );    
      
      // Items above 8 get the badge from u 0.46875 at x-130. The rest get the badge from u 0.5625
      // at x-140.
      if (j>8)
      limeDrawSprite(ref shopTexture, offsetX+cx-130, 0-2+cy-480/2+86, 96, 64, 0.46875f, 
      0.0625f, 
      0.09375f, 
      0.0625f, ref fadeCol);   
      else
      limeDrawSprite(ref shopTexture, offsetX+cx-140, 0-2+cy-480/2+86, 96, 64, 0.5625f, 
      0.0625f, 
      0.09375f, 
      0.0625f, ref fadeCol);   
				                
			}
                        
			limeDrawSprite(ref blocks2Texture, 
			cx-320/2+21-44, 30+cy-480/2+130, 
			63, 63, 
			0.5f, 0.5f, 
			0.123046875f, 0.123046875f, 
			ref leftArrowCol);
			
			limeDrawSprite(ref blocks2Texture, 
			cx-320/2+236+44, 30+cy-480/2+130, 
			63, 63, 
			0.25f, 0.5f, 
			0.123046875f, 0.123046875f, 
			 ref rightArrowCol); 
			
			// Buying also waits until any count-up of the balance has finished and the carousel
			// has stopped, so a purchase always applies to the item on screen.
			if (targetCurrency != currentCurrency)
			   buyTap = 0;
			 if ((currentShopProgress!=targetShopProgress))
			   buyTap = 0;			                          		
			
			if (buyTap != 0)         
			      limeDrawSprite(ref shopTexture, 
			  cx-320/2+79, 30+cy-480/2+264, 
			  160, 64, 0.15625f, 0.0f, 
			  0.15625f, 0.0625f, 
			  ref fadeCol);   
      else       
			      limeDrawSprite(ref shopTexture, 
			  cx-320/2+79, 30+cy-480/2+264, 
			  160, 64, 0.15625f, 0.0f, 
			  0.15625f, 0.0625f, 
			  ref dimCol);   
      
			if (buyTap != 0)
			if (isBoxClicked(330+40, 30+cy-480/2+264, 220, 64))
			{
			      	 if (settings.soundsDisabled == false) 
			      		limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1,1,0);
			      		
			      		// Takes the 3000 coins, clamps the total at 0 and sets currentCurrency to
			      		// match, so the balance shown updates at once. Each item branch then adds
			      		// 3 units and saves.
			      		targetCurrency -= 3000;
			      		if (targetCurrency<0)
			      			targetCurrency = 0;
			      		currentCurrency = targetCurrency;
			      	if (currentShopItem==0)
			        {
			          lives+=3;
			          // Lives are copied into savegame.lives as well before saving, unlike the
			          // article counts, which saveData writes without this step.
			          savegame.lives = lives;
			          saveData();
			        }
			      	if (currentShopItem==3)
			        {
			          articles[4].howManyInStock+=3;
			          saveData();
			        }
			      	if (currentShopItem==4)
			        {
			          articles[1].howManyInStock+=3;
			          saveData();
			        }			        
			        
			      	if (currentShopItem==5)
			        {
			          articles[0].howManyInStock+=3;
			          saveData();
			        }
			      	if (currentShopItem==6)
			        {
			          articles[3].howManyInStock+=3;
			          saveData();
			        }			        
			        
			        if (currentShopItem==7)
			        {
			          articles[2].howManyInStock+=3;
			          saveData();
			        }
			      	if (currentShopItem==8)
			        {
			          articles[5].howManyInStock+=3;
			          saveData();
			        }

			      	if (currentShopItem==9)
			        {
			          articlesAM[0].howManyInStock+=3;
			          saveData();
			        }			        
			        if (currentShopItem==10)
			        {
			          articlesAM[2].howManyInStock+=3;
			          saveData();
			        }
			      	if (currentShopItem==11)
			        {
			          articlesAM[3].howManyInStock+=3;
			          saveData();
			        }

			        if (currentShopItem==12)
			        {
			          articlesAM[1].howManyInStock+=3;
			          saveData();
			        }
			        
			        
			    }

			    if (needsCoins!=0)         
			  limeDrawSprite(ref shopTexture, 
			  cx-320/2+39, 30+cy-480/2+342, 256, 64, 0.46875f, 
			  0.000f, 0.28125f-0.0625f/2.0f, 0.0625f, 
			  ref fadeCol);   
			else       
			  limeDrawSprite(ref shopTexture, 
			  cx-320/2+39, 30+cy-480/2+342, 256, 64, 0.46875f, 
			  0.000f, 0.28125f-0.0625f/2.0f, 0.0625f, 
			  ref dimCol); 
			  
			// Opens coin page 45 and sets its back button to come here (PAGE_SHOP_BUY_ITEMS).
			// getItemsInfo refreshes the store data first.
			if (needsCoins!=0)
			if (isBoxClicked(330+40, 30+cy-480/2+342, 220, 64))
			{
			      	 if (settings.soundsDisabled == false) 
			      		limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1,1,0);
			      		
			        
			      shopNextPage = 45;
			      hideShop();
			      pageAfterBuyCoins = PAGE_SHOP_BUY_ITEMS;
			      shop.getItemsInfo();			      	      
			    }
			
			// Back button: closes the shop and resumes the game.
			if (drawBigButton(5, 
							cx, 
							cy+h/2+30, 
							touch, 0))
	    {
	      if (settings.soundsDisabled == false) 
	      	limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1,1,0);
	      	      
	      shopNextPage = 0;
	      hideShop();	        
	      gamePaused = 0;
	    }
			      
	
			
		}
		
		/// <summary>
		/// Help screen: draws the background and a quit button, and returns to the main menu once
		/// the fade-out ends.
		/// </summary>
		private void Task_Help()
    {
      limeVECTOR4 palBkgTint = new limeVECTOR4(1.0f, 1f, 1f, 1.0f);
      limeEnableAlphaBlending_Basic();
      drawBackground();
      
      Int32 touch = 0;

			limeVECTOR4 palWhiteVector = new limeVECTOR4(1.0f, 1f, 1f, 1.0f);
			touch = 0;

			  // A tap is turned into touch code 9 and handled in the switch below.
			  if (drawQuitToMainMenuButton(ref palWhiteVector) == true)
			  {
			   touch = 9;
			   if (settings.soundsDisabled == false) 
			     		limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1,1,0);
			  }          

      switch (touch) {
        case 9:
          hideShop();
          // Starts the fade-out. The screen changes state only once currentFade reaches 0, in the
          // check below.
          targetFade = 0;
          shopNextPage = 0;
          mainMenuCurrentMenu = 0;
          gamePaused = 0;          
          break;
      }
      
      // Both checks must hold: the fade has finished and is still aimed at 0. Setting targetFade
      // back to 1 fades the main menu in.
      if (currentFade==0)
      	if(currentFade==targetFade) 
      	{
			            switchGameState(GAMESTATE_MAINMENU);
			            CurrentTask = TASK_MAINMENU;
          targetFade = 1;
          gamePaused = 0;
				}      

    }
		
		/// <summary>
		/// Draws the "HELP" label over the background. It takes no input, so it leaves only when
		/// targetFade is set to 0 elsewhere. It then loads assets with preloadAssets(0) as it
		/// switches to the main menu.
		/// </summary>
		private void Task_PlayAgain()
    {
      limeEnableAlphaBlending_Basic();
			drawBackground();
			String s = "HELP";
			DrawFONTOutline(ref Font26, ref s, limeScreenWidth>>1, 78, 1, 1,ref fadeCol );   		
			if (currentFade==0)
      			if(currentFade==targetFade) 
      			{
          switchGameState(GAMESTATE_MAINMENU);
          CurrentTask = TASK_MAINMENU;
          targetFade = 1.0f;
          preloadAssets(0);
				}      
    }
    
    private void Task_Credits()
    {
    	Int32 lineNo = 0;
      limeEnableAlphaBlending_Basic();
			drawBackground();
			String s;
			

      s = "CREDITS"; 
      DrawFONTOutline(ref Font26, ref s, limeScreenWidth>>1, 40+20*(lineNo), 1, 1,ref fadeCol );   
			lineNo++;

			lineNo++;
      s = "ALEX FIELD"; DrawFONTOutline(ref Font26, ref s, limeScreenWidth>>1, 40+20*(lineNo), 1, 1,ref fadeCol );   lineNo++;
      s = "CHRIS MORROW"; DrawFONTOutline(ref Font26, ref s, limeScreenWidth>>1, 40+20*(lineNo), 1, 1,ref fadeCol );   lineNo++;
      s = "JORDAN BELL-HARTLEY"; DrawFONTOutline(ref Font26, ref s, limeScreenWidth>>1, 40+20*(lineNo), 1, 1,ref fadeCol );   lineNo++;
      s = "ROBIN STONE"; DrawFONTOutline(ref Font26, ref s, limeScreenWidth>>1, 40+20*(lineNo), 1, 1,ref fadeCol );   lineNo++;
      s = "CASEY WELLS"; DrawFONTOutline(ref Font26, ref s, limeScreenWidth>>1, 40+20*(lineNo), 1, 1,ref fadeCol );   lineNo++;
      s = "TAYLOR & MORGAN REED"; DrawFONTOutline(ref Font26, ref s, limeScreenWidth>>1, 40+20*(lineNo), 1, 1,ref fadeCol );   lineNo++;
      s = "JAMIE BROOK"; DrawFONTOutline(ref Font26, ref s, limeScreenWidth>>1, 40+20*(lineNo), 1, 1,ref fadeCol );   lineNo++;
			lineNo++;      
      s = "ALL ART,CODE,DESIGN,"; DrawFONTOutline(ref Font26, ref s, limeScreenWidth>>1, 40+20*(lineNo), 1, 1,ref fadeCol );   lineNo++;
      s = "MUSIC & SFX"; DrawFONTOutline(ref Font26, ref s, limeScreenWidth>>1, 40+20*(lineNo), 1, 1,ref fadeCol );   lineNo++;
      s = "© 2011 EXAMPLE STUDIO LTD."; DrawFONTOutline(ref Font26, ref s, limeScreenWidth>>1, 40+20*(lineNo), 1, 1,ref fadeCol );   lineNo++;
      s = "ALL RIGHTS RESERVED."; DrawFONTOutline(ref Font26, ref s, limeScreenWidth>>1, 40+20*(lineNo), 1, 1,ref fadeCol );   lineNo++;
			lineNo++;
      s = "WWW.EXAMPLESTUDIO.EXAMPLE"; DrawFONTOutline(ref Font26, ref s, limeScreenWidth>>1, 40+20*(lineNo), 1, 1,ref fadeCol );   lineNo++;


      // Leaving this screen goes back to the extras screen, not the main menu.
      if (currentFade==0)
      	if(currentFade==targetFade) 
      	{
          switchGameState(GAMESTATE_EXTRAS);
          CurrentTask = TASK_EXTRAS;
          targetFade = 1.0f;
				}      
    }
    
    /// <summary>
    /// Hiscores screen: only a quit button. The fade check runs first in the frame, so the state
    /// changes on the frame after the fade-out ends.
    /// </summary>
    private void Task_Hiscores()
    {
       limeVECTOR4 palBlackVector = new limeVECTOR4(0.0f, 0f, 0f, 0.0f);
      Char[] buf = new Char[128];
      limeEnableAlphaBlending_Basic();
      
      drawBackground();
      

			if ((targetFade==0) && (currentFade == targetFade))
			{
       targetFade = 1.0f;
       gamePaused = 0;
			switchGameState(GAMESTATE_MAINMENU);
       CurrentTask  = TASK_MAINMENU;
			// Called as control goes back to the main menu.
			showAnimals();
			}
			  limeVECTOR4 palWhiteVector = new limeVECTOR4(1.0f, 1f, 1f, 1.0f);
			Int32 touch = 0;

			  if (drawQuitToMainMenuButton(ref palWhiteVector) == true)
			  {
			   touch = 9;
			   if (settings.soundsDisabled == false) 
			     		limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1,1,0);
			  }          
			  


      // Only code 9 is ever set here. Case 24 shares its handling.
      switch (touch) {
        case 9:
        case 24:
          hideShop();
          targetFade = 0;
          shopNextPage = 0;
          gamePaused = 0;
          mainMenuCurrentMenu = 0;
          break;
      }
    }
    
    /// <summary>
    /// Options screen: toggles sound and music and has an exit button. Disabled options get sprite
    /// 16 drawn over their button.
    /// </summary>
    private void Task_Options()
    {
      limeVECTOR4 palBkgTint = new limeVECTOR4(1.0f, 1f, 1f, 1.0f);
      limeEnableAlphaBlending_Basic();
			drawBackground();
			limeEnableAlphaBlending_PreMultiply();

			Int32 touch;
			
			String s = "OPTIONS";
			limeDrawFONT(ref MyFont, ref s, limeScreenWidth/2, 16, 
			JUSTIFY_CENTRE, 1, ref fadeCol);
			
			limeVECTOR4 palWhiteVector = new limeVECTOR4(1.0f, 1f, 1f, 1.0f);
			touch = 0;
			// Exit only starts the fade-out. The switch to the main menu happens in the check at
			// the end.
			if (drawAnySmallButton(BT_EXIT, 
                            288, 448, 
                            touch, 85, ref palWhiteVector, 0) == true)
			{
			 touch = 9;
			}
			
			switch (touch) {
        case 9:
          targetFade = 0;
        break;
			}
			
			if (drawBigButtonWithColor(BT_SOUND, 96, 145, 0, ref palWhiteVector, 0))
			{
				  // The flag is toggled before the sound check, so the confirm sound plays only
				  // when sounds are being turned back on. The new setting is saved at once.
				  settings.soundsDisabled = !settings.soundsDisabled; 
				  if (settings.soundsDisabled == false) 
				     		limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1,1,0);
				  saveSettings();
			}
			
			if (drawBigButtonWithColor(BT_MUSIC, 224, 145, 0, ref palWhiteVector, 0))
			{
				  // Only flips the flag. This branch neither plays a sound nor calls saveSettings.
				  settings.musicDisabled = !settings.musicDisabled;
			}
			
			// This branch only plays the confirm sound.
			if (drawBigButtonWithColor(BT_RESET, 160, 225, 0, ref palWhiteVector, 0))
			{
				  if (settings.soundsDisabled == false) 
				     		limePlaySound(ref sfxs[SFX_MENU_CONFIRM],1,1,0);
			}
			
			
			// Drawn after the buttons, so sprite 16 appears over a disabled option's button.
			if (settings.soundsDisabled)
			{
			drawBigButtonWithColor(16, 
							96+
							0, 
							145, 
							0, ref palBkgTint, 0);
			}
			if (settings.musicDisabled)
			{
			drawBigButtonWithColor(16, 
							224+
							0, 
							145, 
							0, ref palBkgTint, 0);
			}
			     
			// Once the exit fade has finished, this returns to the main menu and sets the fade
			// back to 1 so the menu fades in.
			if (currentFade==0)
			if(currentFade==targetFade) 
			{
				switchGameState(GAMESTATE_MAINMENU);
				CurrentTask = TASK_MAINMENU;
				 targetFade = 1.0f;
			}      
    }
    
    #endregion
	}
}
