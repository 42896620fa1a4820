namespace Sample
{
	public partial class Game
	{
		// TREASURE of the settings submenu: the treasures the player has gained (savegame.treasures), as the
		// end of a stage shows them, one after the other (preinitFallingTreasuresCnt started the row); the home
		// button fades back to the main menu
		private void Task_Treasures()
		{
			string s;

			limeEnableAlphaBlending_Basic();
			drawBackground();

			s = "MY TREASURE";
			DrawFONTOutline(ref Font54, ref s, limeScreenWidth / 2, 40, JUSTIFY_CENTRE, 1, ref fadeCol);

			// two rows of four, 640 x 256, in the middle of the screen
			drawTreasures((limeScreenWidth - 4 * TREASURES_CELLW * 2.0f) / 2, 150, 2.0f);

			// The home button is only handled once the fade-in has fully finished, so a tap during
			// the fade is ignored.
			if (targetFade == 1.0f && drawQuitToMainMenuButton(ref fadeCol))
			{
				if (!settings.soundsDisabled)
					limePlaySound(ref sfxs[SFX_MENU_CONFIRM], 1.0f, 1.0f, 0);
				targetFade = 0;
				switchGameState(GAMESTATE_MAINMENU);
			}

			// When the fade-out completes, the game switches to the main menu task and restores
			// targetFade so that the menu fades in.
			if (currentFade == 0 && currentFade == targetFade)
			{
				CurrentTask = TASK_MAINMENU;
				targetFade = 1.0f;
				gamePaused = 0;
				showAnimals();
			}
		}
	}
}
