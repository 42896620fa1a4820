/*
 * Draws the modal help, level-intro, hint and reward pages inside a popup centred at (cx, cy) with
 * size w×h, and handles dismissing them on the same call. Each method is called per frame for the
 * current page: it renders outlined text with fadeCol and sprites, then checks drawBigButton or a
 * raw touch transition. On dismissal it plays the confirm sound unless sounds are disabled, calls
 * hideShop and sets shopNextPage, which is either 0 or the next page to show, and it often clears
 * gamePaused. The shared pageDismissDelay suppresses the buttons while it is above zero and counts
 * down on each call, so a page chained straight after another cannot be dismissed by the same tap.
 * savegame.hintsDisplayed records which hint pages have been acknowledged.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

namespace Sample
{
	public partial class Game
	{
		/// <summary>
		/// Draws one of the numbered help pages, picked by page, followed by a button 30 px below
		/// the panel's bottom edge. Pages 3, 4 and 5 print null-terminated string arrays. Pages 7,
		/// 8, 9 and 23 draw fixed layouts. Page 6, and any page without a case, shows only the
		/// button. Pressing the button routes to the page that follows.
		/// </summary>
		private void drawInfo( float cx, float cy, float w, float h,
							   int page )
		{
			// Every page uses BT_AGAIN except page 7, which swaps in BT_TICK.
			int buttonImage = BT_AGAIN;
			// This is the y offset from cy of the first helper row on page 8. With h = 400 it is
			// -(200 - 5 - 50) = -145, so row 0 sits at cy - 145 and each later row is sep (85) px
			// lower.
			int offSet = -( int )( ( h / 2f ) - 5f - 50f );
			int sep = 85;
			// Page 23 places its four item rows 58 px apart, starting at this offset. They land at
			// cy - 50, cy + 8, cy + 66 and cy + 124.
			const int firstRowOffsetY = -50;
			int i;
			string txt = "BACK";
			string[] stgs;
			switch( page ) {
				case 3:
					i = 0;
					// The loop stops at the first null entry, so TMHelp must contain one, or the
					// index runs past the end and throws. Rows start 5 px below the panel top and
					// step 28 px.
					while( TMHelp[i] != null ) {
						DrawFONTOutline( ref Font26, ref TMHelp[i],
										 cx, cy - ( h / 2 ) + 5f + ( i * 28 ),
										 1f, 1f, ref fadeCol );
						i++;
					}
					break;

				case 4:
					i = 0;
					// AMHHelp uses the same null-terminated layout as page 3.
					while( AMHHelp[i] != null ) {
						DrawFONTOutline( ref Font26, ref AMHHelp[i],
										 cx, cy - ( h / 2 ) + 5f + ( i * 28 ),
										 1f, 1f, ref fadeCol );
						i++;
					}
					break;

				case 5:
					i = 0;
					// PHelp uses the same null-terminated layout as page 3.
					while( PHelp[i] != null ) {
						DrawFONTOutline( ref Font26, ref PHelp[i],
										 cx, cy - ( h / 2 ) + 5f + ( i * 28 ),
										 1f, 1f, ref fadeCol );
						i++;
					}
					break;

				case 7:
					buttonImage = BT_TICK;
					string[] find =
						{ "ITEM SELECT HELP", "THESE ITEMS OFFER YOU SOME HELP", "AT TIMES IT'S ESSENTIAL YOU USE",
						  "THEM, BUT BEWARE YOU CAN ONLY", "HAVE TWO ACTIVE AT ONCE AND", "ONCE USED THEY TAKE SOME TIME",
						  "TO RECHARGE... OH AND IF YOU", "RUN OUT YOU CAN ALWAYS USE YOUR", "COINS TO GET MORE BY PRESSING",
						  "GET MORE BUTTON." };
					stgs = find;
					DrawFONTOutline( ref Font26, ref stgs[0],
									 cx, cy - ( h / 2 ) + 5, 1f, 1f, ref fadeCol ); //header
					DrawFONTOutline( ref Font26, ref stgs[1],
									 cx, cy - ( h / 2 ) + 10 + 16, 1f, 1f,
									 ref fadeCol );                                 //CENTER 1st
					DrawFONTOutline( ref Font26, ref stgs[2],
									 cx, cy - ( h / 2 ) + 10 + 32, 1f, 1f,
									 ref fadeCol );                                 //CENTER 2nd
					DrawFONTOutline( ref Font26, ref stgs[3],
									 cx, cy - ( h / 2 ) + 10 + 48, 1f, 1f,
									 ref fadeCol );                                 //CENTER 3rd
					DrawFONTOutline( ref Font26, ref stgs[4],
									 cx, cy - ( h / 2 ) + 10 + 64, 1f, 1f,
									 ref fadeCol );                                 //CENTER 4th
					DrawFONTOutline( ref Font26, ref stgs[5],
									 cx, cy - ( h / 2 ) + 10 + 80, 1f, 1f,
									 ref fadeCol );
					DrawFONTOutline( ref Font26, ref stgs[6],
									 cx, cy - ( h / 2 ) + 10 + 96, 1f, 1f,
									 ref fadeCol );
					DrawFONTOutline( ref Font26, ref stgs[7],
									 cx, cy - ( h / 2 ) + 10 + 112, 1f, 1f,
									 ref fadeCol );
					DrawFONTOutline( ref Font26, ref stgs[8],
									 cx, cy - ( h / 2 ) + 10 + 128, 1f, 1f,
									 ref fadeCol );
					DrawFONTOutline( ref Font26, ref stgs[9],
									 cx, cy - ( h / 2 ) + 10 + 144, 1f, 1f,
									 ref fadeCol );                                 //CENTER last
					break;
				case 8:
					buttonImage = BT_AGAIN;
					txt = "ITEM SELECT HELP";
					DrawFONTOutline( ref Font26, ref txt,
									 cx, cy - ( h / 2 ) + 5, 1f, 1f, ref fadeCol ); //header
					i = 0;
					// One row is drawn for each of the first currentMaxHelpers entries in
					// currentHelpers. Each row has the helper's icon at 0.75 scale near the left
					// edge and its description to the right, on the row's centre line tmp.
					while( i < currentMaxHelpers ) {
						int helper = currentHelpers[i];
						int tmp = ( int )( cy + offSet + ( i * sep ) );
						drawArticle( cx - ( w / 2 ) + 32, tmp, helper, 3,
									 0.75f );
						// Helper ids 0 to 5 each get their own text. Two-line texts sit at tmp -
						// 16 and tmp, while id 3 uses four lines from tmp - 32 to tmp + 16. Any
						// other id shows only its icon.
						switch( helper ) {
							case 5: //pick up
								txt = "- TAP ANY TILE TO";
								DrawFONTOutline( ref Font26, ref txt,
												 cx - ( w / 2 ) + 62, tmp - 16,
												 0, 1f, ref fadeCol );
								txt = "  REMOVE IT.";
								DrawFONTOutline( ref Font26, ref txt,
												 cx - ( w / 2 ) + 60, tmp, 0,
												 1f, ref fadeCol );
								break;
							case 3: //chameleon
								txt = "- MORE CHANCE OF THERE";
								DrawFONTOutline( ref Font26, ref txt,
												 cx - ( w / 2 ) + 60,
												 tmp - 32, 0, 1f, ref fadeCol );
								txt = "  BEING CHAMELEON, GREAT";
								DrawFONTOutline( ref Font26, ref txt,
												 cx - ( w / 2 ) + 62,
												 tmp - 16, 0, 1f, ref fadeCol );
								txt = "  WHEN YOU NEED TO FIND";
								DrawFONTOutline( ref Font26, ref txt,
												 cx - ( w / 2 ) + 62, tmp, 0,
												 1f, ref fadeCol );
								txt = "  TREASURE. ";
								DrawFONTOutline( ref Font26, ref txt,
												 cx - ( w / 2 ) + 62, tmp + 16,
												 0, 1f, ref fadeCol );
								break;
							case 4: //stop row snap
								txt = "- STOPS THE ROW SNAPPING";
								DrawFONTOutline( ref Font26, ref txt,
												 cx - ( w / 2 ) + 62, tmp - 16,
												 0, 1f, ref fadeCol );
								txt = "  BACK.";
								DrawFONTOutline( ref Font26, ref txt,
												 cx - ( w / 2 ) + 60, tmp, 0,
												 1f, ref fadeCol );
								break;
							case 0: //clock
								txt = "- ADDS 15 SECONDS TO THE";
								DrawFONTOutline( ref Font26, ref txt,
												 cx - ( w / 2 ) + 64, tmp - 16,
												 0, 1f, ref fadeCol );
								txt = "  CLOCK.";
								DrawFONTOutline( ref Font26, ref txt,
												 cx - ( w / 2 ) + 64, tmp, 0,
												 1f, ref fadeCol );
								break;
							case 1: //reFill
								txt = "- CLEAR THE GRID AND";
								DrawFONTOutline( ref Font26, ref txt,
												 cx - ( w / 2 ) + 64, tmp - 16,
												 0, 1f, ref fadeCol );
								txt = "  REFILLS IT.";
								DrawFONTOutline( ref Font26, ref txt,
												 cx - ( w / 2 ) + 64, tmp, 0,
												 1f, ref fadeCol );
								break;
							case 2: //showMoves
								txt = "- SHOWS YOU THE BEST";
								DrawFONTOutline( ref Font26, ref txt,
												 cx - ( w / 2 ) + 64, tmp - 16,
												 0, 1f, ref fadeCol );
								txt = "  TILES TO MOVE. ";
								DrawFONTOutline( ref Font26, ref txt,
												 cx - ( w / 2 ) + 64, tmp, 0,
												 1f, ref fadeCol );
								break;
						}
						i++;
					}
					break;
				case 23:
					buttonImage = BT_AGAIN;
					txt = "ITEM SELECT HELP";
					DrawFONTOutline( ref Font26, ref txt,
									 cx, cy - ( h / 2 ) + 5, 1f, 1f, ref fadeCol ); //header
					// Page 23 draws the four Animahjong items in a fixed order, not from a list,
					// so adding an item means adding a row here.
					drawArticleAM( cx - ( w / 2 ) + 32, cy + firstRowOffsetY, AMITEM_HIGHLIGHT_PAIR, 3,
								   0.75f );
					drawArticleAM( cx - ( w / 2 ) + 32, cy + firstRowOffsetY + 58,
								   AMITEM_ADDTIME, 3, 0.75f );
					drawArticleAM( cx - ( w / 2 ) + 32, cy + firstRowOffsetY + 116,
								   AMITEM_RESHUFFLE_BOARD, 3, 0.75f );
					drawArticleAM( cx - ( w / 2 ) + 32, cy + firstRowOffsetY + 174,
								   AMITEM_REMOVE_ANY, 3, 0.75f );
					break;
				case 9:                   //draw help for Medals and Coins
					txt = "HELP";
					DrawFONTOutline( ref Font26, ref txt,
									 cx, cy - ( h / 2 ) + 5, 1f, 1f, ref fadeCol );
					txt = "TAP ON AN ITEM TO BUY MORE OF";
					DrawFONTOutline( ref Font26, ref txt,
									 cx, cy - ( h / 2 ) + 10 + 16, 1f, 1f,
									 ref fadeCol );
					txt = "THEM INITIALLY IT'LL USE YOUR";
					DrawFONTOutline( ref Font26, ref txt,
									 cx, cy - ( h / 2 ) + 10 + 32, 1f, 1f,
									 ref fadeCol );
					txt = "COLLECTED COINS, BUT RUN OUT";
					DrawFONTOutline( ref Font26, ref txt,
									 cx, cy - ( h / 2 ) + 10 + 48, 1f, 1f,
									 ref fadeCol );
					txt = "AND YOU CAN BUY MORE FROM OUR";
					DrawFONTOutline( ref Font26, ref txt,
									 cx, cy - ( h / 2 ) + 10 + 64, 1f, 1f,
									 ref fadeCol );
					txt = "SHOP. IF IT'S GRAYED OUT YOU";
					DrawFONTOutline( ref Font26, ref txt,
									 cx, cy - ( h / 2 ) + 10 + 80, 1f, 1f,
									 ref fadeCol );
					txt = "CAN'T AFFORT IT!";
					DrawFONTOutline( ref Font26, ref txt,
									 cx, cy - ( h / 2 ) + 10 + 96, 1f, 1f,
									 ref fadeCol );
					break;
				case 6:
					break;


			}
			// The button is drawn on every call. Its true result starts the transition, so the
			// sound and hideShop run only once per press.
			if( drawBigButton( buttonImage, cx, cy + ( h / 2 ) + 30,
							   0, 0 ) ) {
				if( !settings.soundsDisabled ) {
					limePlaySound( ref sfxs[SFX_MENU_CONFIRM], 1f, 1f,
								   0 );
				}
				hideShop();
				// Routing after a press is as follows. Page 7 goes to the helper list page 8, and
				// 8 goes to 1. Page 9 goes to 2 when gameMode is 1 and to 24 otherwise. Page 23
				// goes to 10, and every other page goes to 0.
				switch( page ) {
					case 7:
						shopNextPage = 8;
						break;
					case 8:
						shopNextPage = 1; //If we came from buy helpers than we go back to buy some
						break;
					case 9:
						if( gameMode == 1 ){
							shopNextPage = 2;
						}else{
							shopNextPage = 24;
						}//If on the level screen give game access
						break;
					case 23:
						shopNextPage = 10;
						break;                //If came from buy helpers go back to buy som
					default:
						shopNextPage = 0; //Behaviour no change
						break;
				}
			}
		}

		/// <summary>
		/// Draws the level-intro panel. When isNewLevelDescription(0) returns 0, it prints the
		/// title, stage number and description, and any fresh touch closes the panel. Otherwise it
		/// draws only the dismiss button, which is gated by pageDismissDelay and may chain a
		/// one-time hint page.
		/// </summary>
		private void drawLevelDescr( float cx, float cy, float w, float h )
		{
			string txt;
			// Bonus rounds replace the world name and stage number with a single "BONUS ROUND!"
			// title.
			if( isPick3Bonus() || isMinesweeperBonus() ) {
				if( isNewLevelDescription( 0 ) ==
					0 ) {
					txt = "BONUS ROUND!";
					DrawFONTOutline( ref Font26, ref txt,
									 cx, cy - h / 2f + 40f,
									 1f, 1f, ref fadeCol );
				}
			}else {
				if( isNewLevelDescription( 0 ) == 0 ) {
					txt = worlds[currentWorld].name;
					DrawFONTOutline( ref Font26, ref txt,
									 cx, cy - h/2f + 40f,
									 1f, 1f, ref fadeCol );
					// The label is 1-based. World 0, stage 2 shows as "1-3".
					txt = ( currentWorld + 1 ).ToString() + "-" + ( currentStage + 1 );
					DrawFONTOutline( ref Font26, ref txt, cx,
									 cy - h/2f + 40f + 36f,
									 1f, 1f, ref fadeCol );
				}
			}
			//If this is a new level desription don't draw the board
			if( isNewLevelDescription( 0 ) == 0 ) {
				// descr may be null, in which case no lines are drawn. When it is set, it must end
				// with a null entry for the loop to stop.
				if( worlds[currentWorld].
					levelDefs[currentStage].descr != null ) {
					string[] lines =
						worlds[currentWorld].levelDefs[currentStage].descr;
					int i = 0;
					while( lines[i] != null ) {
						// The description lines use the smaller Font16 and are spaced 16 px apart,
						// starting 122 px below the panel top.
						DrawFONTOutline( ref Font16, ref lines[i],
										 cx, cy - h / 2f +
										 50f + 72f + ( i * 16 ),
										 1f, 1f, ref fadeCol );
						i++;
					}
				}
				drawBigButton( 1, cx, cy + h / 2f, 0, 0 );
				// This fires on the first frame of a touch, when the previous frame had no touch
				// (both coordinates -1) and the current frame has one. A tap anywhere closes the
				// panel, and the drawBigButton result above is not used.
				if( limeLastTouchScreenX[0] == -1 &&
					limeLastTouchScreenY[0] == -1 ) {
					if( limeTouchScreenX[0] != -1 ) {
						if( !settings.soundsDisabled ) {
							limePlaySound( ref sfxs[SFX_MENU_CONFIRM],
										   1.0f, 1.0f, 0 );
						}
						hideShop();
						shopNextPage = 0;
						gamePaused = 0;
					}
				}
			}else {//--- NEW LEVEL DESCRIPTION ---//
				// The button is neither drawn nor tested until the delay has run out.
				if( pageDismissDelay == 0f ) {
					if( drawBigButton( 1,
									   cx,
									   cy + h / 2f + 30f, 0, 0 ) ) {
						if( !settings.soundsDisabled ) {
							limePlaySound( ref sfxs[SFX_MENU_CONFIRM],
										   1.0f, 1.0f, 0 );
						}
						hideShop();
						shopNextPage = 0;
						gamePaused = 0;
						// Two stages chain straight to a one-time hint page after the intro
						// closes. World 0 stage 2 opens page 30 and marks hint 5, and world 2
						// stage 5 opens page 40 and marks hint 17. These match the hint numbers
						// that drawNewLevelDescr assigns to descr 30 and 40.
						if( isNewLevelDescription( 0 ) != 0 ) {
							if( currentWorld == 0 &&
								currentStage == 2 &&
								savegame.hintsDisplayed[5] == 0 ) {
								shopNextPage = 30;
								savegame.hintsDisplayed[5] = 1;
								// Setting 180 blocks the chained page's button for a while. The
								// countdown removes 1/limeFPSScaleFactor per call, so this lasts
								// 180 calls at factor 1 and 360 calls at factor 2.
								pageDismissDelay = 180f;
							}
							if( currentWorld == 2 &&
								currentStage == 5 &&
								savegame.hintsDisplayed[17] == 0 ) {
								shopNextPage = 40;
								savegame.hintsDisplayed[17] = 1;
								pageDismissDelay = 180f;
							}
						}
					}
				}else {
					// The value is clamped to exactly 0 because the gate above tests for == 0f. A
					// value left slightly negative would never equal 0, and the button would never
					// return.
					pageDismissDelay -= 1f / limeFPSScaleFactor;
					if( pageDismissDelay < 0f ) {
						pageDismissDelay = 0f;
					}
				}
			}
		}

		/// <summary>
		/// Draws a picture page chosen by descr, then its dismiss controls. The literal u/v pairs
		/// pick a cell of helpscreensTexture, helpscreens2Texture or shopTexture. hint names the
		/// savegame.hintsDisplayed slot to set on dismissal; negative values set none, and -3 also
		/// routes to PAGE_AMSUMMARY. buttons = 1 swaps the single button for an again/tick pair,
		/// where the tick uses an item. The descr tests are independent ifs, so only the matching
		/// page draws.
		/// </summary>
		private void drawNewLevelDescr( float cx, float cy, float w, float h,
										int descr )
		{
			string txt;
			// A descr value not handled below keeps hint 0, so dismissing it sets
			// hintsDisplayed[0].
			int hint = 0;
			int buttons = 0;
			if( descr == 29 ) {
				// Full-size help panels are centred horizontally, with their top edge at cy - 195.
				limeDrawSprite( ref helpscreensTexture,
								cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								NEWLEVELDESCRGRIDW, 0f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				hint = 2;
			}
			if( descr == 30 ) {
				limeDrawSprite( ref helpscreensTexture,
								cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								NEWLEVELDESCRGRIDW, 0.390625f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				hint = 5;
			}
			if( descr == 31 ) {
				limeDrawSprite( ref helpscreensTexture,
								cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								0f, 0.390625f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				hint = 7;
			}
			if( descr == 32 ) {
				limeDrawSprite( ref helpscreensTexture,
								cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								0f, 0.5859375f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				// descr 32 to 37 are the item pages whose tick button consumes articles[0..5].
				hint = 10;
				buttons = 1;
			}
			if( descr == 33 ) {
				limeDrawSprite( ref helpscreensTexture,
								cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								NEWLEVELDESCRGRIDW, 0.78125f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				hint = 11;
				buttons = 1;
			}
			if( descr == 34 ) {
				limeDrawSprite( ref helpscreensTexture,
								cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								0.515625f, 0.5859375f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				hint = 12;
				buttons = 1;
			}
			if( descr == 35 ) {
				limeDrawSprite( ref helpscreensTexture,
								cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								0.515625f, 0.390625f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				hint = 13;
				buttons = 1;
			}
			if( descr == 36 ) {
				limeDrawSprite( ref helpscreensTexture,
								cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								NEWLEVELDESCRGRIDW, 0.5859375f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				hint = 14;
				buttons = 1;
			}
			if( descr == 37 ) {
				limeDrawSprite( ref helpscreensTexture,
								cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								0f, 0.78125f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				hint = 15;
				buttons = 1;
			}
			if( descr == 40 ) {
				// Pages 40 to 43 and the later panels read from the second help sheet,
				// helpscreens2Texture.
				limeDrawSprite( ref helpscreens2Texture,cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								0.515625f, NEWLEVELDESCRGRIDH,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				hint = 17;
				buttons = 1;
			}
			//SIMPLE RULES
			if( descr == 41 ) {
				limeDrawSprite( ref helpscreens2Texture,cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								0f, 0f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				hint = 18;
				buttons = 1;
			}
			if( descr == 42 ) {
				limeDrawSprite( ref helpscreens2Texture,cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								NEWLEVELDESCRGRIDW, 0f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				hint = 19;
				buttons = 1;
			}
			if( descr == 43 ) {
				limeDrawSprite( ref helpscreens2Texture,cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								0f, NEWLEVELDESCRGRIDH,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				// descr 43 reuses hint 18 from descr 41, so acknowledging either page sets the
				// same slot.
				hint = 18;
				buttons = 1;
			}
			//-----------SHOP------------------//
			if( descr == 50 ) {
				// The shop picture is drawn at half size. Starting at cx - W/4 with width W/2
				// keeps it centred, and its top sits at cy - 95.
				limeDrawSprite( ref shopTexture,
								cx - (NEWLEVELDESCRW /4f), cy - 100f + 5f,
								NEWLEVELDESCRW/2f,NEWLEVELDESCRH/2f,
								0.5625f, 0.78125f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				hint = -1;
			}
			//-----------HINTS------------------//
			if( descr == PAGE_MONKEY_FOUND ) {
				// The reward popup is 870×424 px and centred, spanning cx ± 435 and from cy - 207
				// down. It shows the whole popupTexture, with u and v from 0 to 1.
				limeDrawSprite( ref popupTexture,cx - 435f, cy - 212f + 5f,
								870f,424f,
								0f, 0f,
								1f, 1f,
								ref fadeCol );
				txt = "YOU FOUND A BRONZE";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 130f, 1f, 1f,
								 ref fadeCol );
				txt = "MONKEY! FIND 9 MORE";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 80f, 1f, 1f,
								 ref fadeCol );
				txt = "TO UNLOCK THE GOLD";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 30f, 1f, 1f,
								 ref fadeCol );
				txt = "ELEPHANT HEAD.";
				DrawFONTOutline( ref Font54, ref txt, cx, cy + 20f, 1f, 1.0f,
								 ref fadeCol );
				// A 64×64 tile is drawn centred below the text. u = 0.875 with width 0.125 selects
				// column 7 of 8, and v selects row 7 of TILESPERBLOCKS2. The parrot page uses
				// column 6 (0.75) and the elephant pages column 5 (0.625).
				limeDrawSprite( ref blocks2Texture,
								( cx - 32 ),
								( cy + 100f ),
								64, 64,
								0.875f, ( 7f / TILESPERBLOCKS2 ),
								0.125f,1f / TILESPERBLOCKS2,
								ref fadeCol );
				hint = -1;
			}
			if( descr == PAGE_MONKEY_FOUND2 ) {
				limeDrawSprite( ref popupTexture,cx - 435f, cy - 212f + 5f,
								870f,424f,
								0f, 0f,
								1f, 1f,
								ref fadeCol );
				txt = "FIND 20 MORE BRONZE";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 130f, 1f, 1f,
								 ref fadeCol );
				txt = "MONKEYS TO UNLOCK";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 80f, 1f, 1f,
								 ref fadeCol );
				txt = "ANOTHER GOLD";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 30f, 1f, 1f,
								 ref fadeCol );
				txt = "ELEPHANT HEAD!";
				DrawFONTOutline( ref Font54, ref txt, cx, cy + 20f, 1f, 1f,
								 ref fadeCol );
				limeDrawSprite( ref blocks2Texture,
								( cx - 32 ),
								( cy + 100f ),
								64, 64,
								0.875f, ( 7f / TILESPERBLOCKS2 ),
								0.125f,1f / TILESPERBLOCKS2,
								ref fadeCol );
				hint = -1;
			}
			if( descr == PAGE_PARROT_FOUND ) {
				limeDrawSprite( ref popupTexture,cx - 435f, cy - 212f + 5f,
								870f,424f,
								0f, 0f,
								1f, 1f,
								ref fadeCol );
				txt = "YOU FOUND A SILVER";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 130f, 1f, 1f,
								 ref fadeCol );
				txt = "PARROT! FIND 9 MORE";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 80f, 1f, 1f,
								 ref fadeCol );
				txt = "TO UNLOCK THE GOLDEN";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 30f, 1f, 1f,
								 ref fadeCol );
				txt = "ELEPHANT!";
				DrawFONTOutline( ref Font54, ref txt, cx, cy + 20f, 1f, 1.0f,
								 ref fadeCol );
				limeDrawSprite( ref blocks2Texture,
								( cx - 32 ),
								( cy + 100f ),
								64, 64,
								0.75f, ( 7f / TILESPERBLOCKS2 ),
								0.125f,1f / TILESPERBLOCKS2,
								ref fadeCol );
				hint = -1;
			}
			if( descr == PAGE_ELEPHANT_FOUND ) {
				limeDrawSprite( ref popupTexture,cx - 435f, cy - 212f + 5f,
								870f,424f,
								0f, 0f,
								1f, 1f,
								ref fadeCol );
				txt = "CONGRATULATIONS!";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 140f, 1f, 1f,
								 ref fadeCol );
				txt = "YOU FOUND THE GOLD";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 90f, 1f, 1f,
								 ref fadeCol );
				txt = "ELEPHANT HEAD, USE IT TO";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 40f, 1f, 1f,
								 ref fadeCol );
				txt = "UNLOCK PUZZLE QUEST MODE!";
				DrawFONTOutline( ref Font54, ref txt, cx, cy + 10f, 1f, 1.0f,
								 ref fadeCol );
				limeDrawSprite( ref blocks2Texture,
								( cx -( 64 /2)),
								( cy + 100f ),
								64, 64,
								0.625f, ( 7f / TILESPERBLOCKS2 ),
								0.125f,1f / TILESPERBLOCKS2,
								ref fadeCol );
				hint = -1;
			}
			if( descr == PAGE_ELEPHANT_FOUND2 ) {
				limeDrawSprite( ref popupTexture,cx - 435f, cy - 212f + 5f,
								870f,424f,
								0f, 0f,
								1f, 1f,
								ref fadeCol );
				txt = "CONGRATULATIONS!";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 140f, 1f, 1f,
								 ref fadeCol );
				txt = "YOU FOUND THE GOLD";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 90f, 1f, 1f,
								 ref fadeCol );
				txt = "ELEPHANT HEAD, USE IT TO";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 40f, 1f, 1f,
								 ref fadeCol );
				txt = "UNLOCK ANIMAHJONG MODE!";
				DrawFONTOutline( ref Font54, ref txt, cx, cy + 10f, 1f, 1f,
								 ref fadeCol );
				limeDrawSprite( ref blocks2Texture,
								( cx - 32 ),
								( cy + 100f ),
								64, 64,
								0.625f, ( 7f / TILESPERBLOCKS2 ),
								0.125f,1f / TILESPERBLOCKS2,
								ref fadeCol );
				hint = -1;
			}
			if( descr == PAGE_REMINDER ) {
				limeDrawSprite( ref helpscreens2Texture,
								cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								0.515625f, 0.5859375f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				txt = "PLAY TREASURE HUNT TO FIND";
				DrawFONTOutline( ref Font26, ref txt, cx, cy - 130f, 1f, 1f,
								 ref fadeCol );
				txt = "TREASURE AND COLLECT ANIMALS.";
				DrawFONTOutline( ref Font26, ref txt, cx, cy - 80f, 1f, 1f,
								 ref fadeCol );
				txt = "FIND THE GOLDEN ELEPHANT TO";
				DrawFONTOutline( ref Font26, ref txt, cx, cy - 30f, 1f, 1f,
								 ref fadeCol );
				txt = "UNLOCK MORE GAME MODES.";
				DrawFONTOutline( ref Font26, ref txt, cx, cy + 20f, 1f, 1f,
								 ref fadeCol );
				txt = "TAP THE 'TO THE ZOO' SIGN";
				DrawFONTOutline( ref Font26, ref txt, cx, cy + 70f, 1f, 1f,
								 ref fadeCol );
				txt = "TO SEE YOUR ANIMALS.";
				DrawFONTOutline( ref Font26, ref txt, cx, cy + 120f, 1f, 1f,
								 ref fadeCol );
				hint = -1;
			}
			if( descr == PAGE_CONGRATULATIONS_TH ) {
				limeDrawSprite( ref helpscreens2Texture,
								cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								0.515625f, 0.390625f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				txt = "YOU FINISHED";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 50f, 1f, 1f,
								 ref fadeCol );
				txt = "TREASURE HUNT!";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 0f, 1f, 1f,
								 ref fadeCol );
				// hint -2 closes normally without recording a hint. The Animahjong page below uses
				// -3 so that it can route to its summary instead.
				hint = -2;
			}
			if( descr == PAGE_CONGRATULATIONS_AM ) {
				limeDrawSprite( ref helpscreens2Texture,
								cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								0.515625f, 0.390625f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				txt = "YOU FINISHED";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 50f, 1f, 1f,
								 ref fadeCol );
				txt = "ANIMAHJONG!";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 0f, 1f, 1f,
								 ref fadeCol );
				hint = -3;
			}
			if( descr == PAGE_CONGRATULATIONS_PQ ) {
				limeDrawSprite( ref helpscreens2Texture,
								cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								0.515625f, 0.390625f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				txt = "YOU FINISHED";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 50f, 1f, 1f,
								 ref fadeCol );
				txt = "PUZZLE QUEST!";
				DrawFONTOutline( ref Font54, ref txt, cx, cy - 0f, 1f, 1f,
								 ref fadeCol );
				hint = -2;
			}
			if( descr == PAGE_ROCKBOTTOM ) {
				limeDrawSprite( ref helpscreens2Texture,
								cx - (NEWLEVELDESCRW /2f), cy - 200f + 5f,
								NEWLEVELDESCRW, NEWLEVELDESCRH,
								NEWLEVELDESCRGRIDW, 0.390625f,
								NEWLEVELDESCRGRIDW, NEWLEVELDESCRGRIDH,
								ref fadeCol );
				hint = -1;
			}
			// The same delay gate as in drawLevelDescr applies: no buttons while pageDismissDelay
			// is above zero.
			if( pageDismissDelay == 0f ) {
				if( buttons == 1 ) {
					bool flag = false;
					// Two buttons are drawn 200 px apart at cy + 230. Either one closes the page,
					// but only the tick also uses the item.
					if( drawBigButton( BT_AGAIN, cx - 100f,
									   cy + 200f + 30f, 0, 0 ) ) {
						flag = true;
					}
					if( drawBigButton( BT_TICK, cx + 100f,
									   cy + 200f + 30f, 0, 0 ) ) {
						flag = true;
						// index maps descr 32 to 37 onto articles[0..5]. index2 maps descr 41, 43
						// and 42 onto articlesAM slots 0, 2 and 3. A page outside these sets
						// leaves both at -1, so the tick just closes it.
						int index = -1;
						int index2 = -1;
						if( descr == 32 ) {
							index = 0;
						}
						if( descr == 33 ) {
							index = 1;
						}
						if( descr == 34 ) {
							index = 2;
						}
						if( descr == 35 ) {
							index = 3;
						}
						if( descr == 36 ) {
							index = 4;
						}
						if( descr == 37 ) {
							index = 5;
						}
						if( descr == 41 ) {
							index2 = 0;
						}
						if( descr == 43 ) {
							index2 = 2;
						}
						if( descr == 42 ) {
							index2 = 3;
						}
						if( index != -1 ) {
							articles[index].howManyInStock--;
							// The page takes one unit from stock and hands the item to itemToUse,
							// or itemToUseAM for Animahjong, for the game to apply.
							itemToUse = index;
						}
						if( index2 != -1 ) {
							articlesAM[index2].howManyInStock--;
							itemToUseAM = index2;
						}
					}
					if( flag ) {
						if( !settings.soundsDisabled ) {
							limePlaySound( ref sfxs[SFX_MENU_CONFIRM],
										   1.0f, 1.0f, 0 );
						}
						// The page is marked as seen whichever of the two buttons was pressed.
						if( hint >= 0 ) {
							savegame.hintsDisplayed[hint] = 1;
						}
						hideShop();
						shopNextPage = 0;
						gamePaused = 0;
					}
				}else if( drawBigButton( 1, cx, cy + 200f + 30f, 0, 0 ) ) {
					if( !settings.soundsDisabled ) {
						limePlaySound( ref sfxs[SFX_MENU_CONFIRM],
									   1f, 1f, 0 );
					}
					if( hint >= 0 ) {
						savegame.hintsDisplayed[hint] = 1;
					}
					// For -3 the page moves on to PAGE_AMSUMMARY and gamePaused is left as it is.
					// Every other hint closes the page and resumes play.
					if( hint == -3 ) {
						shopNextPage = PAGE_AMSUMMARY;
						hideShop();
					}else {
						hideShop();
						shopNextPage = 0;
						gamePaused = 0;
					}
					// resetTouch runs only on this single-button path.
					resetTouch();
				}
			}else {
				// The countdown clamps at 0 so the == 0f gate above can open again.
				pageDismissDelay -= 1f / limeFPSScaleFactor;
				if( pageDismissDelay < 0f ) {
					pageDismissDelay = 0f;
				}
			}
		}

		private void drawInitialLevelDescrAM( float cx, float cy, float w,
											  float h )
		{
			const int gap = 72;
			int i;
			string txt = "ANIMAHJONG";
			DrawFONTOutline( ref Font26, ref txt,
							 cx, cy - h / 2f + 50f, 1f, 1f, ref fadeCol );
			string[] ary = AM_InitlevelDescr;
			i = 0;
			// AM_InitlevelDescr must end with a null entry, or the loop reads past the array.
			while( ary[i] != null ) {
				DrawFONTOutline( ref Font26, ref ary[i],
								 cx, cy - h / 2f + 50 + gap + ( i * 24 ),
								 1f, 1f, ref fadeCol );
				i++;
			}
			drawBigButton( 1, cx, cy + h / 2f, 0, 0 );
			if( limeLastTouchScreenX[0] == -1 && limeLastTouchScreenY[0] == -1 ) {
				if( limeTouchScreenX[0] != -1 ) {
					if( !settings.soundsDisabled ) {
						limePlaySound( ref sfxs[SFX_MENU_CONFIRM],
									   1.0f, 1.0f, 0 );
					}
					hideShop();
					shopNextPage = 0;
					gamePaused = 0;
					resetTouch();
				}
			}
		}

		/// <summary>
		/// This is the same as the Animahjong intro but for Puzzle Quest.
		/// </summary>
		private void drawInitialLevelDescrPQ( float cx, float cy, float w,
											  float h )
		{
			const int gap = 72;
			int i;
			string txt = "PUZZLE QUEST";
			DrawFONTOutline( ref Font26, ref txt, cx,
							 cy - h / 2f + 50f, 1f, 1f, ref fadeCol );
			string[] ary = PQ_InitlevelDescr;
			i = 0;
			while( ary[i] != null ) {
				DrawFONTOutline( ref Font26, ref ary[i],
								 cx, cy - h / 2f + 50 + gap + ( ( i - 1 ) * 24 ),
								 1f, 1f, ref fadeCol );
				i++;
			}
			drawBigButton( 1, cx, cy + h / 2f, 0, 0 );
			if( limeLastTouchScreenX[0] == -1 &&
				limeLastTouchScreenY[0] == -1 ) {
				if( limeTouchScreenX[0] != -1 ) {
					if( !settings.soundsDisabled ) {
						limePlaySound( ref sfxs[SFX_MENU_CONFIRM],
									   1.0f, 1.0f, 0 );
					}
					hideShop();
					shopNextPage = 0;
					gamePaused = 0;
					resetTouch();
				}
			}
		}
	}	//CLASS
}//NAMESPACE
