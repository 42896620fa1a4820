/*
 * Runs the zoo screen of the Game class each frame and holds the Animahjong popup helpers.
 * Task_Zoo draws the backdrop and the framed page, shows every unlocked animal in a fixed four-row
 * grid in two passes, and turns a quit press or an animal touch into a fade-out. Once that fade
 * reaches zero it moves to the main menu or the zoo-visit task. The other methods build a small
 * Animahjong grid, draw the "no more moves" and level-summary popups with their buttons (the first
 * can restart the level), and pass modal popup drawing to popupCtrl.
 */
using Sce.PlayStation.Core.Audio;
using System.Runtime.CompilerServices;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

namespace Sample
{
    public partial class Game
    {
        /// <summary>
        /// Called once per frame while this task is current; it both draws the screen and handles
        /// input, so every path through it must finish the frame's drawing.
        /// </summary>
        void Task_Zoo()
        {
            int action = 0;
            int ww = 0;

            // Basic blending covers the grass and page pieces; premultiplied blending is switched
            // on only for the title sprite and then switched back before the animals are drawn.
            limeEnableAlphaBlending_Basic();
            // Cleared at the start of each call, so a nonzero value at the check further down was
            // set during this call.
            zooAnimalTouched = 0;
            drawBackground();

            action = 0;

            // Both coordinates equal to -1 means no finger is on touch slot 0, so the double-tap
            // guard is released only after the screen is let go.
            if ((limeTouchScreenX[0] == -1) && (limeTouchScreenY[0] == -1)) doubleTapProtection = false;

            int x = 18;    // x of zoo info
            int y = 36;    // y of zoo info
            // Three 320-pixel strips at x 0, 320 and 640 lay a 960-pixel-wide band of grass
            // starting at y 416.
            limeDrawSprite(ref grassTexture, 0, 416, 320, 128, 0, 0, 0x0100 / 256f, 0x0100 / 256f, ref fadeCol);
            limeDrawSprite(ref grassTexture, 320, 416, 320, 128, 0, 0.0f, 0x0100 / 256f, 0x0100 / 256f, ref fadeCol);
            limeDrawSprite(ref grassTexture, 640, 416, 320, 128, 0, 0.0f, 0x0100 / 256f, 0x0100 / 256f, ref fadeCol);

            // The four floats select a slice of the page texture in normalized units; times 512
            // they give 432 by 144, the drawn size, so the slice maps 1:1 if the texture is 512
            // pixels square. Each slice is drawn twice side by side, making the page 864 pixels
            // wide from x 18.
            limeDrawSprite(ref zooPageTexture, x, y, 432, 144, 0.015625f, 0.046875f, 0.84375f, 0.28125f, ref fadeCol);
            limeDrawSprite(ref zooPageTexture, x + 432, y, 432, 144, 0.015625f, 0.046875f, 0.84375f, 0.28125f, ref fadeCol);


            // The same 108-pixel middle slice is stacked twice (at y+144 and y+252) to lengthen
            // the page without a taller texture region; the 141-pixel bottom slice then closes it
            // at y+360, for 501 pixels in all.
            limeDrawSprite(ref zooPageTexture, x, y + 144, 432, 108, 0.015625f, 0.39453125f, 0.84375f, 0.2109375f, ref fadeCol);
            limeDrawSprite(ref zooPageTexture, x + 432, y + 144, 432, 108, 0.015625f, 0.39453125f, 0.84375f, 0.2109375f, ref fadeCol);
            limeDrawSprite(ref zooPageTexture, x, y + 144 + 108, 432, 108, 0.015625f, 0.39453125f, 0.84375f, 0.2109375f, ref fadeCol);
            limeDrawSprite(ref zooPageTexture, x + 432, y + 144 + 108, 432, 108, 0.015625f, 0.39453125f, 0.84375f, 0.2109375f, ref fadeCol);

            limeDrawSprite(ref zooPageTexture, x, y + 144 + 216, 432, 141, 0.015625f, 0.6738281f, 0.84375f, 0.27539062f, ref fadeCol);
            limeDrawSprite(ref zooPageTexture, x + 432, y + 144 + 216, 432, 141, 0.015625f, 0.6738281f, 0.84375f, 0.27539062f, ref fadeCol);

            limeEnableAlphaBlending_PreMultiply();
            // Centers the 256-pixel title horizontally; for a screen width of 960 this gives
            // (960-256)>>1 = 352. The -25 lets it overlap the top edge of the page.
            limeDrawSprite(ref meetTheAnimalsTextTexture, (limeScreenWidth - 256) >> 1, -25, 256, 128, 0, 0, 256 / 256f, 256 / 256f, ref fadeCol);
            limeEnableAlphaBlending_Basic();

            // 1
            bool inBackground = false;
            ww = 0;

            // The first argument is the column (0 to 7), the second the animal index, the third
            // the row's y; rows sit at 78, 186, 294 and 402, 108 apart like the middle page
            // slices. Indices 9 to 13, 23, 30 to 32, 39 to 41, 43 and 44 have no slot on this
            // page, so they never appear here even when unlocked.
            if (isAnimalUnlocked(0) != 0) drawZooAnimal(0, 0, 78, inBackground);
            if (isAnimalUnlocked(1) != 0) drawZooAnimal(1, 1, 78, inBackground);
            if (isAnimalUnlocked(2) != 0) drawZooAnimal(2, 2, 78, inBackground);
            if (isAnimalUnlocked(3) != 0) drawZooAnimal(3, 3, 78, inBackground);
            if (isAnimalUnlocked(4) != 0) drawZooAnimal(4, 4, 78, inBackground);
            if (isAnimalUnlocked(5) != 0) drawZooAnimal(5, 5, 78, inBackground);
            if (isAnimalUnlocked(6) != 0) drawZooAnimal(6, 6, 78, inBackground);
            if (isAnimalUnlocked(7) != 0) drawZooAnimal(7, 7, 78, inBackground);

            ww += 72;

            // 2
            if (isAnimalUnlocked(8) != 0) drawZooAnimal(0, 8, 78 + 108, inBackground);
            if (isAnimalUnlocked(14) != 0) drawZooAnimal(1, 14, 78 + 108, inBackground);
            if (isAnimalUnlocked(15) != 0) drawZooAnimal(2, 15, 78 + 108, inBackground);
            if (isAnimalUnlocked(16) != 0) drawZooAnimal(3, 16, 78 + 108, inBackground);
            if (isAnimalUnlocked(17) != 0) drawZooAnimal(4, 17, 78 + 108, inBackground);
            if (isAnimalUnlocked(18) != 0) drawZooAnimal(5, 18, 78 + 108, inBackground);
            if (isAnimalUnlocked(19) != 0) drawZooAnimal(6, 19, 78 + 108, inBackground);
            if (isAnimalUnlocked(20) != 0) drawZooAnimal(7, 20, 78 + 108, inBackground);

            ww += 72;

            // 3
            if (isAnimalUnlocked(21) != 0) drawZooAnimal(0, 21, 78 + (108 * 2), inBackground);
            if (isAnimalUnlocked(22) != 0) drawZooAnimal(1, 22, 78 + (108 * 2), inBackground);
            if (isAnimalUnlocked(24) != 0) drawZooAnimal(2, 24, 78 + (108 * 2), inBackground);
            if (isAnimalUnlocked(25) != 0) drawZooAnimal(3, 25, 78 + (108 * 2), inBackground);
            if (isAnimalUnlocked(26) != 0) drawZooAnimal(4, 26, 78 + (108 * 2), inBackground);
            if (isAnimalUnlocked(27) != 0) drawZooAnimal(5, 27, 78 + (108 * 2), inBackground);
            if (isAnimalUnlocked(28) != 0) drawZooAnimal(6, 28, 78 + (108 * 2), inBackground);
            if (isAnimalUnlocked(29) != 0) drawZooAnimal(7, 29, 78 + (108 * 2), inBackground);

            ww += 72;

            // 4
            if (isAnimalUnlocked(33) != 0) drawZooAnimal(0, 33, 78 + (108 * 3), inBackground);
            if (isAnimalUnlocked(34) != 0) drawZooAnimal(1, 34, 78 + (108 * 3), inBackground);
            if (isAnimalUnlocked(35) != 0) drawZooAnimal(2, 35, 78 + (108 * 3), inBackground);
            if (isAnimalUnlocked(36) != 0) drawZooAnimal(3, 36, 78 + (108 * 3), inBackground);
            if (isAnimalUnlocked(37) != 0) drawZooAnimal(4, 37, 78 + (108 * 3), inBackground);
            if (isAnimalUnlocked(38) != 0) drawZooAnimal(5, 38, 78 + (108 * 3), inBackground);
            if (isAnimalUnlocked(42) != 0) drawZooAnimal(6, 42, 78 + (108 * 3), inBackground);
            if (isAnimalUnlocked(45) != 0) drawZooAnimal(7, 45, 78 + (108 * 3), inBackground);

            ww += 72 + 22;



            ww = 0;
            // The same grid is drawn again with the flag set, so everything from the first pass is
            // already on screen before any second-pass drawing lands over it.
            inBackground = true;

            // 1
            if (isAnimalUnlocked(0) != 0) drawZooAnimal(0, 0, 78, inBackground);
            if (isAnimalUnlocked(1) != 0) drawZooAnimal(1, 1, 78, inBackground);
            if (isAnimalUnlocked(2) != 0) drawZooAnimal(2, 2, 78, inBackground);
            if (isAnimalUnlocked(3) != 0) drawZooAnimal(3, 3, 78, inBackground);
            if (isAnimalUnlocked(4) != 0) drawZooAnimal(4, 4, 78, inBackground);
            if (isAnimalUnlocked(5) != 0) drawZooAnimal(5, 5, 78, inBackground);
            if (isAnimalUnlocked(6) != 0) drawZooAnimal(6, 6, 78, inBackground);
            if (isAnimalUnlocked(7) != 0) drawZooAnimal(7, 7, 78, inBackground);

            ww += 72;

            // 2
            if (isAnimalUnlocked(8) != 0) drawZooAnimal(0, 8, 78 + 108, inBackground);
            if (isAnimalUnlocked(14) != 0) drawZooAnimal(1, 14, 78 + 108, inBackground);
            if (isAnimalUnlocked(15) != 0) drawZooAnimal(2, 15, 78 + 108, inBackground);
            if (isAnimalUnlocked(16) != 0) drawZooAnimal(3, 16, 78 + 108, inBackground);
            if (isAnimalUnlocked(17) != 0) drawZooAnimal(4, 17, 78 + 108, inBackground);
            if (isAnimalUnlocked(18) != 0) drawZooAnimal(5, 18, 78 + 108, inBackground);
            if (isAnimalUnlocked(19) != 0) drawZooAnimal(6, 19, 78 + 108, inBackground);
            if (isAnimalUnlocked(20) != 0) drawZooAnimal(7, 20, 78 + 108, inBackground);

            ww += 72;

            // 3
            if (isAnimalUnlocked(21) != 0) drawZooAnimal(0, 21, 78 + (108 * 2), inBackground);
            if (isAnimalUnlocked(22) != 0) drawZooAnimal(1, 22, 78 + (108 * 2), inBackground);
            if (isAnimalUnlocked(24) != 0) drawZooAnimal(2, 24, 78 + (108 * 2), inBackground);
            if (isAnimalUnlocked(25) != 0) drawZooAnimal(3, 25, 78 + (108 * 2), inBackground);
            if (isAnimalUnlocked(26) != 0) drawZooAnimal(4, 26, 78 + (108 * 2), inBackground);
            if (isAnimalUnlocked(27) != 0) drawZooAnimal(5, 27, 78 + (108 * 2), inBackground);
            if (isAnimalUnlocked(28) != 0) drawZooAnimal(6, 28, 78 + (108 * 2), inBackground);
            if (isAnimalUnlocked(29) != 0) drawZooAnimal(7, 29, 78 + (108 * 2), inBackground);

            ww += 72;

            // 4
            if (isAnimalUnlocked(33) != 0) drawZooAnimal(0, 33, 78 + (108 * 3), inBackground);
            if (isAnimalUnlocked(34) != 0) drawZooAnimal(1, 34, 78 + (108 * 3), inBackground);
            if (isAnimalUnlocked(35) != 0) drawZooAnimal(2, 35, 78 + (108 * 3), inBackground);
            if (isAnimalUnlocked(36) != 0) drawZooAnimal(3, 36, 78 + (108 * 3), inBackground);
            if (isAnimalUnlocked(37) != 0) drawZooAnimal(4, 37, 78 + (108 * 3), inBackground);
            if (isAnimalUnlocked(38) != 0) drawZooAnimal(5, 38, 78 + (108 * 3), inBackground);
            if (isAnimalUnlocked(42) != 0) drawZooAnimal(6, 42, 78 + (108 * 3), inBackground);
            if (isAnimalUnlocked(45) != 0) drawZooAnimal(7, 45, 78 + (108 * 3), inBackground);

            ww += 72 + 22;

            // A quit press clears zooAnimalTouched so the animal-touch branch below cannot
            // override it in the same frame.
            if (drawQuitToMainMenuButton(ref fadeCol))
            {
                action = BUTTON_QUITTOMAIN;
                if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
                zooAnimalTouched = 0;
            }
            if (zooAnimalTouched != 0)
            {
                action = BUTTON_VISITTHEZOO;
                if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
            }
            // Each branch hides the shop and sets targetFade to 0, starting a fade-out; the task
            // itself changes only in the block below once the fade has finished.
            switch (action)
            {
                case 9:
                    hideShop();
                    targetFade = 0.0f;
                    shopNextPage = 0;
                    switchGameState(GAMESTATE_MAINMENU);
                    break;
                case 27:
                    hideShop();
                    targetFade = 0.0f;
                    shopNextPage = 0;
                    switchGameState(GAMESTATE_VISITTHEZOO);
                    break;
            }


            // Only acts once the fade-out has reached zero; since currentFade is 0 here, the inner
            // test means targetFade is also 0, which the branches above set.
            if (currentFade == 0.0f)
            {
                if (currentFade == targetFade)
                {
                    // Re-enters the main-menu state, hands control to its task, unpauses, shows
                    // the animals again and sets targetFade to 1 so the next screen fades in.
                    if (gameState == GAMESTATE_MAINMENU)
                    {
                        switchGameState(GAMESTATE_MAINMENU);
                        CurrentTask = TASK_MAINMENU;
                        targetFade = 1.0f;
                        gamePaused = 0;
                        showAnimals();
                    }

                    if (gameState == GAMESTATE_VISITTHEZOO)
                    {
                        // currentFade is already 0 here; the target of 1 makes the zoo-visit task
                        // fade in from black.
                        currentFade = 0;
                        targetFade = 1;
                        CurrentTask = TASK_VISITTHEZOO;
                    }
                }


            }
        }

        void animahjong_MakeNoMoreMoves()
        {
            // Empties the whole grid first, so afterwards only cells 0 to 5 hold values: three
            // pairs with values 1, 2 and 3.
            animahjong_clearGrid();

            animahjong_currentGrid[0] = 1;
            animahjong_currentGrid[1] = 1;

            animahjong_currentGrid[2] = 2;
            animahjong_currentGrid[3] = 2;

            animahjong_currentGrid[4] = 3;
            animahjong_currentGrid[5] = 3;
        }

        void drawNoMoreMoves(float cx, float cy, float w, float h)
        {
            // Text positions are offsets from the popup center: the heading sits 140 above it, the
            // left caption 210 to the left and the right caption 255 to the right.
            string text = "NO MORE MOVES LEFT!";
            DrawFONTOutline(ref Font54, ref text, cx, cy - 140, 1.0f, 1.0f, ref fadeCol);


            text = "CONTINUE PLAYING";
            DrawFONTOutline(ref Font54, ref text, cx - 210, cy - 50, 1.0f, 1.0f, ref fadeCol);

            text = "AND USE A HELPER";
            DrawFONTOutline(ref Font54, ref text, cx - 210, cy - 00, 1.0f, 1.0f, ref fadeCol);

            text = "RESTART LEVEL";
            DrawFONTOutline(ref Font54, ref text, cx + 210 + 45, cy - 50, 1.0f, 1.0f, ref fadeCol);

            int touchedButton = 0;
            // Both buttons sit at cy + h/2 - 80; the else-if means at most one of them can
            // register per frame, with the left one checked first.
            if (drawBigButton(1, cx - 210, cy + (h / 2) + 30 - 110, 0, 0))
            {
                touchedButton = 1;
            }
            else if (drawBigButton(5, cx + 210 + 30, cy + (h / 2) + 30 - 110, 0, 0))
            {
                touchedButton = 2;
            }

            switch (touchedButton)
            {
                case 1:
                    if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
                    shopNextPage = 0;
                    hideShop();
                    // shopNextPage is set to 0 before hideShop, so the game is unpaused only if it
                    // is still 0 after that call.
                    if (shopNextPage == 0) gamePaused = 0;
                    // Set by both buttons so the "no more moves" popup stays dismissed after the
                    // player answers it.
                    ignoreNoMoreMovesInfo = true;
                    break;
                case 2:
                    {
                        if (!settings.soundsDisabled) limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1, 1, 0);
                        shopNextPage = 0;
                        hideShop();
                        if (shopNextPage == 0) gamePaused = 0;
                        ignoreNoMoreMovesInfo = true;
                        // Restarting the current level: the intro state is entered, the grid
                        // cleared and rebuilt for animahjong_currentLevel, the intro countdown
                        // reset to GO_MESSAGE_DELAY and the puzzle tune restarted unless music is
                        // off.
                        switchGameState(GAMESTATE_ANIMAHJONG_INTRODUCE);
                        animahjong_clearGrid();
                        animahjong_initLevel(animahjong_currentLevel);
                        animahjong_introduceTimeout = GO_MESSAGE_DELAY;
                        if (!settings.musicDisabled) limePlayTune("Puzzle_Zoo_4a.mp3", 100, 1);
                        break;
                    }
            }


        }



        void drawAnimahjongSummary(float cx, float cy, float w, float h, int won)
        {
  
            int ty = -60;
            string score = currentScore.ToString();

            // The 870 by 424 popup is centered on cx and on cy shifted down 5 pixels, and is
            // tinted with tcol rather than fadeCol.
            limeDrawSprite(ref popupTexture, cx - 435, (cy - 212) + 5, 870, 424, 0, 0, 1.0f, 1.0f, ref tcol);

            if (won != 0)
            {
                str = "LEVEL WON!";
                DrawFONTOutline(ref Font54, ref str, cx, cy - 160, 1.0f, 1.0f, ref fadeCol);

                str = "YOUR SCORE IS:";
                DrawFONTOutline(ref Font54, ref str, cx, cy - 90, 1.0f, 1.0f, ref fadeCol);

                DrawFONTOutline(ref Font54, ref score, cx, cy - 40, 1.0f, 1.0f, ref fadeCol);

                // Uses >=, so matching the stored score also shows "NEW HISCORE!" and writes the
                // same value back; the stored score changes the moment the summary is drawn, not
                // when a button is pressed.
                if (currentScore >= animahjong_levelLocks[animahjong_currentLevel].score)
                {
                    str = "NEW HISCORE!";
                    DrawFONTOutline(ref Font54, ref str, cx, cy + 10, 1.0f, 1.0f, ref fadeCol);
                    animahjong_levelLocks[animahjong_currentLevel].score = currentScore;
                }

                // The play button is offered only for levels below 18; the exit button is always
                // drawn, 64 pixels to the right of center.
                if (animahjong_currentLevel < 18)
                    if (drawBigButtonWithColor(BT_PLAY, cx - (32f * 2), 380, 0, ref fadeCol, 0))
                    {

                    }

                if (drawBigButtonWithColor(BT_EXIT, cx + (32f * 2), 380, 0, ref fadeCol, 0))
                {
          
                }
            }
            else
            {
                str = "LEVEL LOST!";
                DrawFONTOutline(ref Font54, ref str, cx, cy - 160, 1.0f, 1.0f, ref fadeCol);

                // On a loss the two buttons sit at y 364 instead of 380, with button 5 (the same
                // id as the "no more moves" restart button) on the left.
                if (drawBigButtonWithColor(5, cx - (32f * 2), 364, 0, ref fadeCol, 0))
                {
       
                }

                if (drawBigButtonWithColor(BT_EXIT, cx + (32f * 2), 364, 0, ref fadeCol, 0))
                {
         
                }
            }
        }

        void drawModalPopup(float cx, float cy, float w, float h)
        {
            // All drawing and input for the modal popup is handled by popupCtrl; the size
            // arguments are passed through unchanged.
            popupCtrl.draw(cx, cy, w, h);
        }
    }
}
