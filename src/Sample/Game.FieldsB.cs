using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;
namespace Sample
{
	public partial class Game
	{
		// the playing state of Treasure Hunt (gameState 3, ENDSHUFFLE), when score notifications can win the level
		private enum GameState
		{
			GAME_STATE_LOGIC = 3
		}

		// special blocks the match checks skip
		private enum ObjectTypes
		{
			TNT = BLOCK_DYNAMITE,
			SingleDinoPart = BLOCK_DINO_STONE	// broken by an axe (BLOCK_DINO_AXE) next to it, see checkDinoVsAxe
		}

		/* COLOURS */
		public limeVECTOR4 tcol = new limeVECTOR4(1,1,1,1);
		public limeVECTOR4 c = new limeVECTOR4(1,1,1,1);
		public limeVECTOR4 color = new limeVECTOR4(1,1,1,1);
		public limeVECTOR4 disabled = new limeVECTOR4(1,1,1,DISABLED);
		public limeVECTOR4 fadeColRGB = new limeVECTOR4(1,1,1,1);
		public limeVECTOR4 fullCol = new limeVECTOR4(1,1,1,1);
		public limeVECTOR4 fadedCol = new limeVECTOR4(1,1,1,0.5f);	// "GET MORE LIVES" while the unlock animation runs
		public limeVECTOR4 inactiveCol = new limeVECTOR4(1,1,1,DISABLED);	// free coin offers already claimed
		public limeVECTOR4 modCol = new limeVECTOR4(1,1,1,1);
		public limeVECTOR4 meterColor = new limeVECTOR4(1,1,1,1);
		public limeVECTOR4 progressColor = new limeVECTOR4(1,1,1,1);

		/* FONTS (loaded by loadEverything) */
		public FT3 Font16;
		public FT3 Font54;

		/* OBJECTS */
		public SOUNDDATA[] sfxs = new SOUNDDATA[SFX_MAX];
		public System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
		public GRID_COORDS gridCoords = new GRID_COORDS(0, 0, 0, 0);
		public BLOCK first = new BLOCK(0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
		public BLOCK temp = new BLOCK(0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
		public BLOCK tempBlock = new BLOCK(0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
		public BLOCK[] pgrid;	// points at grid or originalGrid while renderGrid draws

		// menu animals rising from below the screen (drawAnimals: centre x = 320 + x, top y = y - 113)
		public ANIMAL elephant = new ANIMAL(ANIMAL_ELEPHANT, -190, 700, -190, 400, 0, 0, 0, 0);
		public ANIMAL cat = new ANIMAL(ANIMAL_CAT, 490, 700, 490, 369, 0, 0, 0, 0);	// its grass strip lands on the bottom 128 pixels
		public ANIMAL frog = new ANIMAL(ANIMAL_FROG, -20, 700, -20, 400, 0, 0, 0, 0);
		public ANIMAL keeper = new ANIMAL(ANIMAL_KEEPER, 580, 700, 580, 440, 0, 0, 0, 0);

		// animals walking on the Treasure Hunt map (screen coordinates, from sx,sy to ex,ey)
		public MAP_ANIMAL ma_cow = new MAP_ANIMAL(200, 330, 260, 330, 0, 0.002f, 0);
		public MAP_ANIMAL ma_rhino = new MAP_ANIMAL(640, 430, 700, 430, 0, 0.003f, 0);
		public MAP_ANIMAL ma_hippo = new MAP_ANIMAL(700, 260, 660, 260, 0, 0.003f, 0);
		public MAP_ANIMAL ma_penguin2 = new MAP_ANIMAL(90, 270, 130, 270, 0, 0.004f, 0);
		public MAP_ANIMAL ma_monkey = new MAP_ANIMAL(860, 250, 900, 230, 0, 0.004f, 0);
		public MAP_ANIMAL ma_meerkat2 = new MAP_ANIMAL(850, 430, 850, 430, 0, 0.005f, 0);
		public MAP_ANIMAL ma_alien = new MAP_ANIMAL(640, 40, 640, 40, 0, 0.01f, 0);	// circles by its progress

		/* OBJECT ARRAYS (elements are made in GameCodeInit) */
		public FALLING_OBJECT[] fallingObjects = new FALLING_OBJECT[MAX_FALLINGOBJECTS];
		public BLOCK[] fallingBuffer = new BLOCK[GRIDW];
		public BLOCK[] originalGrid = new BLOCK[GRIDW * GRIDH];
		public BLOCK[] tempGrid = new BLOCK[GRIDW * GRIDH];
		public BLOCK[] shuffledGrid = new BLOCK[GRIDW * GRIDH];
		public LOCK[] levelLocks = new LOCK[5 * 25];
		public SCORE_COORDS[] scoreNotifications = new SCORE_COORDS[5];
		public ANIMAHJONG_LEVEL[] animahjong_levels = new ANIMAHJONG_LEVEL[20];	// filled by animahjong_loadData
		public TEXTURE_HANDLE[] level_images = new TEXTURE_HANDLE[1];

		/* TASKS, MODES AND FADE */
		public int CurrentTask = 0;
		public int gameMode = 0;
		public int gamePaused = 0;
		public float currentFade = 0.0f;
		public int currentWorld = 0;
		public int currentDifficulty = 0;
		public int nextAction = 0;
		public int levelOutcome = 0;
		public int levelOutcomeConfirmed = 0;
		public bool pqLevelOutcomeConfirmed = false;
		public int runLevel = 0;
		public int mapNextState = 0;
		public int enteredFrom = 0;
		public int modeselectCnt = 0;
		public int treasuresState = 0;
		public int nextHiscores = 0;
		public int mainMenuNextMenu = 0;
		public float mainMenuTargetProgress = 0.0f;
		public int safetydelay = 0;
		public int smallGridX = 0;
		public int freeplayBackground = -1;
		public bool doubleTapProtection = false;
		public bool dontShowAMInfo = false;
		public bool ignoreNoMoreMovesInfo = false;
		public int rawTicks = 0;
		public int twiceCheck = 0;
		public int dbgcnt = 0;
		public int soundsInd = 0;
		public int lastShriek = -1;
		public int[] alreadyPlayed = new int[46];
		public long startTime = 0;

		/* SCORES AND SHOP */
		public int currentScore = 0;
		public int totalScore = 0;
		public int replayTotalScore = 0;
		public int freemodeHiscore = 0;
		public float currentCurrency = 0.0f;
		public float currencyCounter = 0.0f;
		public int shopThisPage = 0;
		public int shopWhilePaused = 0;
		public float shopCurrentProgress = 0.0f;
		public float shopTargetProgress = 0.0f;
		public float currentShopProgress = 0.0f;
		public float pageDismissDelay = 0.0f;
		public int itemToUse = ITEM_NONE;
		public int itemToUseAM = ITEM_NONE;
		public int currentMaxHelpers = 0;
		public float[] rechargingItems = new float[ITEM_MAX];
		public float[] maxRechargingItems = new float[ITEM_MAX];
		public int[] lastTreasures = new int[MAX_TREASURES];	// falling object types 7-14

		/* LEVEL SELECT AND MAP */
		public float rightArrowCurrent = 0.0f;
		public float rightArrowTarget = 0.0f;
		public float showMapProgress = 0.0f;
		public float showMapWalkProgress = 0.0f;
		public float mapCloudsProgress2 = 0.0f;
		public int padox = 0;
		public float th_y = 0.0f;
		public float rot = 0.0f;	// the splash planet
		public float debugValRot = 0.002f;	// planet turn per frame (radians)
		public float debugValSpeed = 0.02f;	// how fast the menu animals rise and sink
		public float debugValy = 0.0f;
		// centres of the 20 level buttons (x, y - 30), snaking through the rows of flowers drawFlowerAt draws
		public int[] levelSelectionPositions = new int[]{
			242, 75, 362, 75, 482, 75, 602, 75, 722, 75,
			722, 195, 602, 195, 482, 195, 362, 195, 242, 195,
			242, 315, 362, 315, 482, 315, 602, 315, 722, 315,
			722, 435, 602, 435, 482, 435, 362, 435, 242, 435
		};

		/* PLAY FIELD */
		public float[] cols = new float[GRIDW];
		public int touchPosY = -1;
		public int currentTouchPosY = -1;
		public int deltaX = 0;
		public int swapX1 = -1;
		public int swapY2 = -1;
		public int matchMarkersNum = 0;
		public int theOneMatch = -1;
		public int evaluationHighestX = -1;
		public int evaluationHighestEX = -1;
		public int evaluationHighestAddX = 0;
		public int evaluationHighestEndX = 0;
		public short[] evaluationBlocksToMark = new short[GRIDW * GRIDH];
		public int[] surroundingMines = new int[GRIDW * GRIDH];
		public int[] showSurroundingMines = new int[GRIDW * GRIDH];
		public int minesweeperCobrasFound = 0;
		public int minesweeperOutcome = 0;
		public int comboBlocks = 0;
		public int comboTimer = 0;
		public int spawnUFO = 0;
		public float UFOTimer = 0.0f;
		public int boxGenerated = 0;
		public int dynamiteExploded = 0;
		public int explosionY = 0;
		public float flashScreen = 0.0f;
		public float meterTarget = 0.0f;
		public float currentPercentage = 0.0f;
		public int dinoParts = 0;
		public int dinoPartToGet = 0;
		public int maxDinoMatchingParts = 0;
		// where each dino part (head, ribs, tail, front legs, back legs) flies: its offset from the dino's
		// centre (DINOX, DINOY) in 128ths of DINOSC, less half a DINOSC box since checkDinoVsAxe adds DINOSC/2
		public int[] dinoPartsCoords = new int[]{
			40 - 64, -34 - 64,
			0 - 64, -8 - 64,
			-42 - 64, -2 - 64,
			20 - 64, 30 - 64,
			-20 - 64, 30 - 64
		};
		// frames of each block type ({count, frames...}, frame = column of the sheet, frame/8 = extra rows)
		public short[][] anims = new short[][]{
			anim0, anim1, anim2, anim3, anim4, anim5, anim6, anim7,	// 0-7 animals
			anim8,						// 8 chameleon
			noanim, noanim, noanim,				// 9 empty space, 10 rock, 11 key
			animEgg, animEggCracked,			// 12, 13
			anim0, anim0, anim0, anim0, anim0, anim0, anim0, anim0,	// 14-21 animals
			anim0, anim0, anim0, anim0, anim0, anim0, anim0, anim0,	// 22-29 animals
			animDynamite, animDynamiteExploding, animExplosionSmoke,	// 30-32
			anim0, anim0, anim0, anim0, anim0, anim0,	// 33-38 animals
			noanim, noanim, noanim,				// 39 dino stone, 40 axe, 41 box
			anim0,						// 42 alien
			noanim, noanim,					// 43 hole, 44 diamond
			anim0						// 45 baxter
		};
		// block type -> animal number (extras.unlockedAnimals, the animals/animals2 sheets), UNLOCKEDVAL for no animal;
		// the numbers follow the cells of the animal sheet in getTextureCoordsMTA, the seal (34) takes the free cell 31
		public int[] blocksToAnimalsConversion = new int[]{
			1, 2, 3, 0, 4, 5, 6, 7,
			30, UNLOCKEDVAL, UNLOCKEDVAL, UNLOCKEDVAL, UNLOCKEDVAL, UNLOCKEDVAL, 8, 9,
			10, 11, 12, 13, 14, 15, 16, UNLOCKEDVAL,
			17, 18, 19, 20, 21, 22, UNLOCKEDVAL, UNLOCKEDVAL,
			UNLOCKEDVAL, 23, 31, 24, 25, 26, 27, UNLOCKEDVAL,
			UNLOCKEDVAL, UNLOCKEDVAL, 28, UNLOCKEDVAL, UNLOCKEDVAL, 29
		};

		/* PUZZLE QUEST LEVELS */
		// 3 worlds x 20 levels (currentLevel = level + 20 * world) growing from 3x3 to 6x5 (the grid is centred
		// at x 270, so 6 columns and 5 rows fill the left of the screen); level 19 is played 2x5 (initGrid).
		// FREEPLAY_LEVEL is Treasure Hunt's entry: initGrid/initTime read it, the size comes from the LEVEL_DEF.
		// The other entries stay 0 wide (uninitialised).
		public LEVEL[] levels = makeLevels();
		// the target grid of each level (8 x 8, row major): animals 0-7 counted along the rows, so no row
		// or column repeats an animal and every move of the shuffle shows
		public short[][] loadedGrids = makeLoadedGrids();

		private static LEVEL[] makeLevels()
		{
			LEVEL[] l = new LEVEL[FREEPLAY_LEVEL + 1];
			int i, w, h;
			for (i = 0; i <= FREEPLAY_LEVEL; i++) l[i] = new LEVEL(0, 0, 0, 0, 0);
			for (i = 0; i < 60; i++)
			{
				w = 3 + i / 15;
				h = w < 5 ? w : 5;
				if (i == 19) { w = 2; h = 5; }
				// at least 3 shuffles: shuffle() steps back 2 when the grid came out unchanged
				l[i] = new LEVEL((short)w, (short)h, (short)(3 + i / 3), (short)i, 0);
			}
			l[FREEPLAY_LEVEL] = new LEVEL(GRIDW, GRIDH, 3, 0, 0);
			return l;
		}

		private static short[][] makeLoadedGrids()
		{
			short[][] g = new short[60][];
			int i, x, y;
			for (i = 0; i < 60; i++)
			{
				g[i] = new short[GRIDW * GRIDH];
				for (y = 0; y < GRIDH; y++)
					for (x = 0; x < GRIDW; x++)
						g[i][y * GRIDW + x] = (short)((x + 3 * y + i) % 8);
			}
			return g;
		}

		/* ANIMAHJONG */
		public short[] animahjong_currentGrid = new short[ANIMAHJONG_GRIDW * ANIMAHJONG_GRIDH * 5];
		public int[] tileset = new int[500];
		public int animahjong_currentLevel = 0;
		public int animahjong_maxlevels = 0;
		public int animahjong_winLevel = 0;
		public int animahjong_highlightedTile = -1;
		public int animahjong_reshuffleIndex = -1;	// -1: no reshuffle running
		public float animahjong_introduceTimeout = 0.0f;
		public float animahjong_levelOutcomeTimeout = 0.0f;
		public float animahjong_treeProgress = 0.0f;
		public float animahjong_screenOX = 0.0f;
		public int[] animahjong_highlightItemCnt = new int[ANIMAHJONG_MAXTILETYPES];
		public int[] animahjong_reshuffleCnt = new int[ANIMAHJONG_MAXTILETYPES];
		public int[] animahjong_thisLevelAnimalCount = new int[ANIMAHJONG_MAXTILETYPES];
		public int markedTile = -1;
		public float markedTileY = 0.0f;
		public float tilescale = 1.25f;	// spacing of the 33 x 50 tile steps, so 8 rows fit the screen height

		/* ZOO */
		public int mta_currentAnimal = 0;
		public float mta_currentProgress = 0.0f;
		public int zooFramesTouchedDown = 0;
		public float zooTouchedEndX = 0.0f;
		public float zooTouchedEndY = 0.0f;
		// zoo page order -> animal number (see blocksToAnimalsConversion)
		public int[] mtaAnimalsReorganizeArray = new int[]{
			0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15,
			16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31
		};

		/* LIME DRAWING AND INPUT */
		public float limeFPSScaleFactor = 1.0f;
		public int[] limeTouchScreenX = new int[]{-1};
		public int[] limeTouchScreenY = new int[]{-1};
		public int[] limeLastTouchScreenX = new int[]{-1};
		public int skipTouch = 0;
		public int lastTextureId = -1;
		public int txSwitches = 0;
		public string[] textureNames = new string[2048];
		public float[] gTexcoords = new float[10240 * 2];	// 2 floats per vertex of vertexBufferLists
		public ushort[] gIndices = new ushort[10240];
		public int scissorX = 0;
		public int scissorW = -1;

		/* TEXTS */
		public string[] TMHelp = {
			"TREASURE HUNT HELP",
			"SLIDE A ROW OR A COLUMN TO",
			"LINE UP THREE OR MORE OF THE",
			"SAME ANIMAL AND SEND THEM HOME.",
			"THE CHAMELEON MATCHES ANY",
			"ANIMAL.",
			"REACH THE TARGET SCORE BEFORE",
			"THE TIME RUNS OUT TO FINISH",
			"THE STAGE, AND PICK UP COINS",
			"AND TREASURE ON THE WAY.",
			null
		};

		public string[] PHelp = {
			"PUZZLE QUEST HELP",
			"LOOK CLOSELY: THE ANIMALS",
			"ARE ABOUT TO BE MIXED UP!",
			"SLIDE THE ROWS AND COLUMNS",
			"TO PUT EVERY ANIMAL BACK",
			"WHERE THE SMALL PICTURE",
			"SHOWS IT.",
			"THE FASTER YOU FINISH, THE",
			"MORE POINTS YOU SCORE.",
			null
		};

		public string[] helpTextPuzzleMode = {
			"THE ANIMALS START IN THEIR",
			"PLACES, THEN THEY ARE MIXED",
			"UP BY SLIDING ROWS AND",
			"COLUMNS.",
			"",
			"SLIDE THEM BACK UNTIL THE",
			"BIG GRID MATCHES THE SMALL",
			"PICTURE BESIDE IT.",
			"",
			"THE FASTER YOU ARE, THE MORE",
			"POINTS YOU SCORE.",
			null
		};

		public string[] helpTextAnimahjongMode = {
			"TAP TWO FREE CRATES THAT HOLD",
			"THE SAME ANIMAL TO SET THEM",
			"FREE.",
			"",
			"A CRATE IS FREE WHEN NO CRATE",
			"LIES ON TOP OF IT AND ITS LEFT",
			"OR RIGHT SIDE IS OPEN.",
			"",
			"EVERY PAIR ADDS TIME TO THE",
			"CLOCK. CLEAR THE BOARD BEFORE",
			"THE TIME RUNS OUT!",
			null
		};

		public string[] AM_InitlevelDescr = {
			"",
			"THE ANIMALS ARE PACKED IN",
			"CRATES. TAP TWO FREE CRATES",
			"WITH THE SAME ANIMAL TO LET",
			"THEM OUT.",
			"CLEAR THE BOARD BEFORE THE",
			"TIME RUNS OUT!",
			null
		};
	}
}
