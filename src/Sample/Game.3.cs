using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;

namespace Sample
{
    public partial class Game
    {
		public static int[] movements = new int[]{32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64};

		public static short[] noanim = new short[]{9, 0, 0, 0, 0, 0, 0, 0, 0, 0};

		public static short[] anim0 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim1 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim2 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim3 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim4 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim5 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim6 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim7 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim8 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};

		public static short[] animEgg = new short[]{28, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 0};
		public static short[] animEggCracked = new short[]{6, 0, 0, 0, 1, 1, 2};

		public static short[] animDynamiteExploding = new short[]{3, 1, 1, 1};

		public static short[] animDynamite = new short[]{6, 0, 1, 0, 1, 0, 1};
		public static short[] animExplosionSmoke = new short[]{6, 1, 1, 1, 1, 1, 1};

		public static VERTEXBUFFER buffer1 = new VERTEXBUFFER();

		public static ANIMAHJONG_LOCK[] animahjong_levelLocks = new ANIMAHJONG_LOCK[20];

		static string[] levelDescr_1_1 = {
			"",
			"SMALL GRID, BIG WORLD,",
			"WE'LL START YOU OFF",
			"SMALL AND SEE HOW YOU",
			"GET ON.",
			"",
			"MATCH 3 OR MORE ANIMALS",
			"TO SEND THEM HOME.",
			"",
			null
		};

		static string[] levelDescr_1_2 = {
			"",
			"A BIT BIGGER THIS TIME,",
			"YOU'LL BE OK.",
			"",
			"YOU CAN MATCH",
			"THE CHAMELEON WITH ANY",
			"ANIMAL TYPE AND IT'LL",
			"GIVE YOU MORE COINS AND",
			"TREASURE.",
			"",
			null
		};

		static string[] levelDescr_1_3 = {
			"",
			"HELPERS!",
			"BOTTOM RIGHT IS AN ICON,",
			"PRESS THIS TO PULL UP",
			"SOME USEFUL TOOLS TO",
			"HELP YOU IF YOU GET",
			"STUCK.",
			"",
			"",
			null
		};

		static string[] levelDescr_1_4 = {
			"",
			"THE FASTER YOU",
			"REMOVE ANIMALS THE MORE",
			"TIME IS ADDED TO THE",
			"CLOCK.",
			"",
			"IF YOU RUN OUT OF TIME,",
			"YOU CAN RETRY THE LEVEL",
			"AND YOUR PREVIOUS SCORE",
			"WILL BE KEPT MAKING IT",
			"EASIER TO REACH THE",
			"TARGET SCORE",
			"",
			null
		};

		static string[] levelDescr_2_1 = {
			"",
			"IT'S HOTTING UP.",
			"A BRIGHT NEW WORLD AWAITS.",
			"NEW ANIMALS AND A FULL",
			"SIZE GRID. ",
			"",
			"",
			"",
			"",
			null
		};

		static string[] levelDescr_2_2 = {
			"",
			"LOOK OUT FOR ROCKS! YOU",
			"CAN ONLY DROP THEM OFF",
			"THE BOTTOM OF THE SCREEN.",
			"",
			"TIP: THERE'S A NEW HELPER",
			"",
			"",
			"",
			null
		};

		static string[] levelDescr_2_3 = {
			"",
			"YOU START WITH 5 LIVES",
			"IF YOU RUN OUT OF TIME",
			"YOU LOSE A LIFE",
			"YOU CAN BUY MORE",
			"WITH YOUR COINS.",
			"",
			"",
			"",
			null
		};

		static string[] levelDescr_2_4 = {
			"",
			"ARE THOSE ROCKS",
			"GETTING IN THE WAY?",
			"TRY THE DESTROY HELPER.",
			"TO CLEAR THE ANIMALS",
			"BELOW THEM",
			"",
			"",
			"",
			null
		};

		static string[] levelDescr_2_5 = {
			"",
			"RUN OUT OF HELPERS",
			"AND YOU CAN BUY MORE",
			"WITH YOUR COINS",
			"",
			"",
			"",
			"",
			"",
			null
		};

		static string[] levelDescr_3_1 = {
			"",
			"EGGSTATIC, WHAT'S INSIDE",
			"THE EGG? IT COULD BE ANY",
			"ANIMAL, SO TRY THEM ALL",
			"WHEN YOU MATCH THREE OF",
			"THE CORRECT ANIMALS THE",
			"EGG WILL HATCH.",
			"",
			"",
			"",
			null
		};

		static string[] levelDescr_3_2 = {
			"",
			"",
			"",
			"",
			null
		};

		static string[] levelDescr_3_3 = {
			"",
			"",
			"",
			null
		};

		static string[] levelDescr_4_1 = {
			"",
			"PRISON BREAK.",
			"A POOR DEFENSELESS ANIMAL",
			"IS TRAPPED, GET THE CAGE TO",
			"THE KEY OR THE KEY TO THE",
			"CAGE TO FREE HIM.",
			"",
			"",
			null
		};

		static string[] levelDescr_4_x = {
			"",
			"",
			"",
			null
		};

		static string[] levelDescr_5_x = {
			"",
			"",
			"",
			null
		};

		static string[] levelDescr_5_1 = {
			"",
			"DANGER!",
			"THERE'S OLD DYNAMITE",
			"IN THE CAVES, USEFUL",
			"FOR CLEARING OUT LARGE",
			"AREAS OF ANIMALS.",
			"MATCH 3 FOR A BIG",
			"BANG.",
			"",
			"",
			"",
			null
		};

		static string[] levelDescr_5_2 = {
			"",
			"NO ANIMALS WERE HURT",
			"IN THE MAKING OF THESE",
			"LEVELS",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			null
		};

		static string[] levelDescr_6_x = {
			"",
			"",
			"",
			null
		};

		static string[] levelDescr_6_1 = {
			"",
			"ZERO GRAVITY RULES MAN!",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			null
		};

		static string[] levelDescr_pick3 = {
			"",
			"BONUS TIME!",
			"CRACK OPEN 3 EGGS, IF YOU",
			"FIND THE EAGLE YOU'LL WIN",
			"SOME TREASURE, IF YOU FIND",
			"THE COBRA HE'LL STEAL SOME",
			"SO CHOOSE CAREFULLY!",
			null
		};

		static string[] levelDescr_pick6 = {
			"",
			"BONUS TIME!",
			"CRACK OPEN 6 EGGS, IF YOU",
			"FIND THE EAGLE YOU'LL WIN",
			"SOME TREASURE, IF YOU FIND",
			"THE COBRA HE'LL STEAL SOME",
			"SO CHOOSE CAREFULLY!",
			null
		};

		static string[] levelDescr_pick9 = {
			"",
			"BONUS TIME!",
			"CRACK OPEN 9 EGGS, IF YOU",
			"FIND THE EAGLE YOU'LL WIN",
			"SOME TREASURE, IF YOU FIND",
			"THE COBRA HE'LL STEAL SOME",
			"SO CHOOSE CAREFULLY!",
			null
		};

		static string[] levelDescr_minesweeper = {
			"HIDDEN INSIDE 3 EGGS ARE",
			"3 KING COBRAS, YOU MAY",
			"REMEMBER THEY ARE THE ONES",
			"THAT STEAL YOUR TREASURE?",
			"OPEN ALL GOOD EGGS TO GET",
			"BONUS COINS. WHEN YOU OPEN",
			"AN EGG YOU'LL SEE A",
			"CAUTION SYMBOL IF THERE'S",
			"A COBRA IN ANY EGG CLOSE",
			"TO IT.",
			"USE THESE SYMBOLS",
			"TO HELP DECIDE WHICH EGGS",
			"TO OPEN. DON'T RUN OUT OF",
			"TIME!",
			null
		};

		static float limeScreenWidth = CENTERGRIDX;
		static float limeScreenHeight = SCREENOFFSETX;
		static float limeDeviceWidth = CENTERGRIDX;
		static float limeDeviceHeight = SCREENOFFSETX;

		static float objRot = 0.0f;

		static int[] standardAnimals = new int[]{38, 42, 37, 35, 36, -1};
		static int[] testHelpers = new int[]{0, 1, 5, 4, -1};
		static int[] level1Helpers = new int[]{0, 1, 2, 4, -1};
		static int[] level2Helpers = new int[]{0, 1, 3, 5, -1};
		static int[] rockLevelHelpers = new int[]{0, 1, 2, 5, -1};
		static int[] noHelpers = new int[]{-1};

		static int[] testAnimals = new int[]{14, 21, 35, 34, 33, 26, 8, -1};
		static int[] easyAnimals = new int[]{15, 27, 28, 3, 15, 45, -1};
		static int[] easyAnimalsChameleon = new int[]{3, 15, 27, 28, 45, 8, -1};
		static int[] mediumAnimals = new int[]{15, 27, 28, 3, 45, 8, -1};
		static int[] arcticAnimals = new int[]{14, 21, 35, 34, 33, 26, 8, -1};
		static int[] desertAnimals = new int[]{6, 20, 22, 17, 29, 25, 8, -1};
		static int[] jungleAnimals = new int[]{7, 1, 19, 16, 18, 4, 0, 8, -1};
		static int[] cavesAnimals = new int[]{5, 2, 38, 36, 24, 37, 8, -1};
		static int[] moonAnimals = new int[]{42, 27, 28, 45, 15, 8, -1};

		static LEVEL_DEF[] world1 = new LEVEL_DEF[]{
			new LEVEL_DEF(6, 6, 4, 0, 0, 0, 0, 0,16000, ref levelDescr_1_1,0,5400,0,0,0,0,0,0, ref easyAnimals, ref noHelpers), 
			new LEVEL_DEF(6, 6, 4, 0, 0, 0,0,0, 20000, ref levelDescr_1_2,0,5400,0,0,0,0,0,0, ref easyAnimals, ref noHelpers),    
			new LEVEL_DEF(6, 6, 5, 0, 0, 0,0,0, 25000, ref levelDescr_1_3,0,5400,0,0,0,0,0,0, ref mediumAnimals, ref noHelpers),    
			new LEVEL_DEF(6, 6, 5, 0, 0, 0,0,0, 25000, ref levelDescr_1_3,0,5400,0,0,0,0,0,0, ref mediumAnimals, ref noHelpers),    
			new LEVEL_DEF(6, 6, 6, 0, 0, 0,0,0, INITIALSCORETIER, ref levelDescr_1_3,0,5400,0,0,0,0,0,1, ref mediumAnimals, ref noHelpers),    
			new LEVEL_DEF(4, 4, 4, 0, 0, 0,0,0, INITIALSCORETIER, ref levelDescr_pick3,1,5400,0,3,0,0,0,0, ref mediumAnimals, ref noHelpers),    
			new LEVEL_DEF(-1, -1, -1, -1,-1,-1,0,-1, 0, ref levelDescr_pick3,5400,0,0,0,0,0,0,0, ref easyAnimals, ref noHelpers),
			};
		static LEVEL_DEF[] world3 = new LEVEL_DEF[]{
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 0, 0, SCORETIERPERLEVEL_GRASS, ref levelDescr_3_1,0,5400,0,0,1,1,8,0, ref arcticAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 6, 0, SCORETIERPERLEVEL_GRASS, ref levelDescr_3_2,0,5400,0,0,1,1,16,0, ref arcticAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 9, 0, SCORETIERPERLEVEL_GRASS, ref levelDescr_3_3,0,5400,0,0,1,1,2,2, ref arcticAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 12, 0, 50000, ref levelDescr_3_3,0,5400,0,0,1,1,4,0, ref arcticAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 18, 0, 50000, ref levelDescr_3_3,0,5400,0,0,1,1,1,0, ref arcticAnimals, ref level1Helpers), 
			new LEVEL_DEF(4, 4, 4, 0, 0, 0, 0, 0, 50000, ref levelDescr_pick6,1,5400,0,3,0,0,0,0, ref arcticAnimals, ref level1Helpers), 
			new LEVEL_DEF(-1, -1, -1, -1, -1, -1, 0, -1, 0, ref levelDescr_pick3,5400,0,0,0,0,0,0,0, ref easyAnimals, ref noHelpers),
		};
		static LEVEL_DEF[] world2 = new LEVEL_DEF[]{
			new LEVEL_DEF(6, 6, 7, 0, 0, 0, 0, 0, SCORETIERPERLEVEL, ref levelDescr_2_1,0,5400,0,0,0,0,0,0, ref desertAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 1, 0, 0, 0, 0, SCORETIERPERLEVEL, ref levelDescr_2_2,0,5400,0,0,0,0,0,0, ref desertAnimals, ref rockLevelHelpers), 
			new LEVEL_DEF(6, 6, 9, 1, 0, 0, 0, 0, 70000, ref levelDescr_2_3,0,5400,0,0,0,0,0,4, ref desertAnimals, ref rockLevelHelpers), 
			new LEVEL_DEF(6, 6, 9, 1, 0, 0, 0, 0, 70000, ref levelDescr_2_4,0,5400,0,0,0,0,0,0, ref desertAnimals, ref rockLevelHelpers), 
			new LEVEL_DEF(6, 6, 9, 2, 0, 0, 0, 0, 80000, ref levelDescr_2_5,0,5400,0,0,0,0,0,0, ref desertAnimals, ref rockLevelHelpers), 
			new LEVEL_DEF(6, 6, 4, 0, 0, 0, 0, 0, 80000, ref levelDescr_minesweeper,2,10800,3,0,0,0,0,0, ref desertAnimals, ref level1Helpers), 
			new LEVEL_DEF(-1, -1, -1, -1, -1, -1, 0, -1, 0, ref levelDescr_pick3,5400,0,0,0,0,0,0,0, ref easyAnimals, ref noHelpers),
		};
		static LEVEL_DEF[] world4 = new LEVEL_DEF[]{
			new LEVEL_DEF(6, 6, 9, 0, 1, 1, 0, 0, SCORETIERPERLEVEL, ref levelDescr_4_1,0,5400,0,0,0,0,0,0, ref jungleAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 1, 1, 0, 0, SCORETIERPERLEVEL, ref levelDescr_4_x,0,5400,0,0,0,0,0,0, ref jungleAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 1, 1, 0, 0, 70000, ref levelDescr_4_x,0,5400,0,0,0,0,0,8, ref jungleAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 1, 1, 0, 0, 70000, ref levelDescr_4_x,0,5400,0,0,0,0,0,0, ref jungleAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 2, 2, 0, 0, 80000, ref levelDescr_4_x,0,5400,0,0,0,0,0,0, ref jungleAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 4, 0, 0, 0, 0, 0, 80000, ref levelDescr_minesweeper,2,10800,3,0,0,0,0,0, ref jungleAnimals, ref level1Helpers), 
			new LEVEL_DEF(-1, -1, -1, -1, -1, -1, 0, -1, 0, ref levelDescr_pick3,5400,0,0,0,0,0,0,0, ref easyAnimals, ref noHelpers),
		};
		static LEVEL_DEF[] world5 = new LEVEL_DEF[]{
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 0, 1, SCORETIERPERLEVEL, ref levelDescr_5_1,0,5400,0,0,0,0,0,0, ref cavesAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 0, 1, SCORETIERPERLEVEL, ref levelDescr_5_2,0,5400,0,0,0,0,0,0, ref cavesAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 0, 1, 70000, ref levelDescr_5_x,0,5400,0,0,0,0,0,16, ref cavesAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 0, 1, 70000, ref levelDescr_5_x,0,5400,0,0,0,0,0,0, ref cavesAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 0, 1, 80000, ref levelDescr_5_x,0,5400,0,0,0,0,0,0, ref cavesAnimals, ref level1Helpers), 
			new LEVEL_DEF(4, 4, 4, 0, 0, 0, 0, 0, 80000, ref levelDescr_pick9,1,5400,0,3,0,0,0,0, ref cavesAnimals, ref level1Helpers), 
			new LEVEL_DEF(-1, -1, -1, -1, -1, -1, 0, -1, 0, ref levelDescr_pick3,5400,0,0,0,0,0,0,0, ref easyAnimals, ref noHelpers),
		};
		static LEVEL_DEF[] world6 = new LEVEL_DEF[]{
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 0, 0, 50, ref levelDescr_6_1,4,10800,0,0,0,0,0,0, ref moonAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 0, 0, 75, ref levelDescr_6_x,4,10800,0,0,0,0,0,0, ref moonAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 0, 0, MONEYEY, ref levelDescr_6_x,4,10800,0,0,0,0,0,32, ref moonAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 0, 0, ANIMAHJONG_MAXINTRODUCETIMEOUT, ref levelDescr_6_x,4,10800,0,0,0,0,0,0, ref moonAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 0, 0, 200, ref levelDescr_6_x,4,10800,0,0,0,0,0,0, ref moonAnimals, ref level1Helpers), 
			new LEVEL_DEF(4, 4, 4, 0, 0, 0, 0, 0, 200, ref levelDescr_minesweeper,2,7200,3,0,0,0,0,0, ref moonAnimals, ref level1Helpers), 
			new LEVEL_DEF(-1, -1, -1, -1, -1, -1, 0, -1, 0, ref levelDescr_pick3,5400,0,0,0,0,0,0,0, ref easyAnimals, ref noHelpers),
		};


		public static WORLD_DEF[] worlds = new WORLD_DEF[]{
			new WORLD_DEF("BIRDIES BACKYARD", 6, 0, INITIALSCORETIER, 10000, ref world1),
			new WORLD_DEF("RATTY ROCK", 6, 2, SCORETIERPERLEVEL, 10000, ref world3),
			new WORLD_DEF("PANDA SANDS", 6, 1, 90000, 10000, ref world2),
			new WORLD_DEF("JUNGLE", 6, 3, 120000, 10000, ref world4),
			new WORLD_DEF("CAVES", 6, 4, INITIALSCORETIER2, 10000, ref world5),
			new WORLD_DEF("MOON", 5, 5, 180000, 10000, ref world6)
		};

		const float MONEYEY = (ANIMAHJONG_MAXINTRODUCETIMEOUT * 2.0f);


		public static limeVECTOR4 fullWhite = new limeVECTOR4(1.0f, 1.0f, 1.0f, 1.0f);

		static string[] AM_levelDescr_1 = {
			"",
			"THOSE PESKY BANDITS HAVE",
			"STOLEN ALL THE ANIMALS!",
			"",
			"THEY ARE PACKED INTO CRATES",
			"AND LOADED ONTO A TRAIN.",
			"",
			"GET TO THE HEAD OF THE",
			"TRAIN BEFORE IT REACHES",
			"IT'S DESTINATION!",
			null,
		};
		static string[] AM_levelDescr_2 = {
			"",
			"LEVEL 2",
			null,
		};
		static string[] AM_levelDescr_3 = {
			"",
			"LEVEL 3",
			null,
		};
		static string[] AM_levelDescr_4 = {
			"",
			"LEVEL 4",
			null,
		};
		static string[] AM_levelDescr_5 = {
			"",
			"LEVEL 5",
			null,
		};
		static string[] AM_levelDescr_6 = {
			"",
			"LEVEL 6",
			null,
		};
		static string[] AM_levelDescr_7 = {
			"",
			"LEVEL 7",
			null,
		};
		static string[] AM_levelDescr_8 = {
			"",
			"LEVEL 8",
			null,
		};
		static string[] AM_levelDescr_9 = {
			"",
			"LEVEL 9",
			null,
		};
		static string[] AM_levelDescr_10 = {
			"",
			"LEVEL 10",
			null,
		};
		static string[] AM_levelDescr_11 = {
			"",
			"LEVEL 11",
			null,
		};
		static string[] AM_levelDescr_12 = {
			"",
			"LEVEL 12",
			null,
		};
		static string[] AM_levelDescr_13 = {
			"",
			"LEVEL 13",
			null,
		};
		static string[] AM_levelDescr_14 = {
			"",
			"LEVEL 14",
			null,
		};
		static string[] AM_levelDescr_15 = {
			"",
			"LEVEL 15",
			null,
		};
		static string[] AM_levelDescr_16 = {
			"",
			"LEVEL 16",
			null,
		};
		static string[] AM_levelDescr_17 = {
			"",
			"LEVEL 17",
			null,
		};
		static string[] AM_levelDescr_18 = {
			"",
			"LEVEL 18",
			null,
		};
		static string[] AM_levelDescr_19 = {
			"",
			"LEVEL 19",
			null,
		};
		static string[][] AM_levelDescriptions = {
			AM_levelDescr_1, 
			AM_levelDescr_2,
			AM_levelDescr_3,
			AM_levelDescr_4,
			AM_levelDescr_5,
			AM_levelDescr_6,
			AM_levelDescr_7,
			AM_levelDescr_8,
			AM_levelDescr_9,
			AM_levelDescr_10,
			AM_levelDescr_11,
			AM_levelDescr_12,
			AM_levelDescr_13,
			AM_levelDescr_14,
			AM_levelDescr_15,
			AM_levelDescr_16,
			AM_levelDescr_17,
			AM_levelDescr_18,
			AM_levelDescr_19,
		};

		static CLOUD cloud1 = new CLOUD(0, 200.0f, 10.0f, 30, 10.0f, 0.075f);
		static CLOUD cloud2 = new CLOUD(1, 600.0f, 70.0f, 30, 70.0f, 0.075f);
		static CLOUD cloud3 = new CLOUD(1, 60.0f, 210.0f, 30, 210.0f, 0.075f);
		static CLOUD cloud4 = new CLOUD(0, 850.0f, 280.0f, 30, 280.0f, 0.075f);
		static CLOUD cloud5 = new CLOUD(1, 500.0f, GO_MESSAGE_DELAY, 30, GO_MESSAGE_DELAY, 0.075f);

		static float[] nodes0 = new float[]{
			// t1 (-70, 480) centre (89, 419) r=126 onetime
			-70.0f, 480.0f, 89.0f, 419.0f, 126.0f, 126.0f, 0.004f, 9.0f, 1.0f, -1, -1, -1, -1, -1, -1, -1, -1
		};

		static float[] nodes1 = new float[]{
			// t1 (89, 419) centre (110, 405) r=126 
			89.0f, 419.0f, 110.0f, 405.0f, 126.0f, 110.0f, LEVELSELECT_SCROLLSPEED, 9.0f, 1.0f, 
			// t1 (110, 405) centre (81, 415) r=110 
			110.0f, 405.0f, 81.0f, 415.0f, 110.0f, 110.0f, LEVELSELECT_SCROLLSPEED, 7.0f, 1.0f, 
			// t1 (81, 415) centre (56, 380) r=110 
			81.0f, 415.0f, 56.0f, 380.0f, 110.0f, 110.0f, 0.008f, 7.0f, 1.0f, 
			// t1 (56, 380) centre (173, 330) r=110 
			56.0f, 380.0f, 173.0f, 330.0f, 110.0f, 105.0f, 0.004f, 7.0f, 1.0f, 
			// t1 (173, 330) centre (114, 260) r=105 
			173.0f, 330.0f, 114.0f, 260.0f, 105.0f, 95.0f, 0.004f, 7.0f, 1.0f, 
			-1, -1, -1, -1, -1, -1, -1, -1
		};

		static float[] nodes2 = new float[]{
			 //t1 (114, 260) centre (171, 317) r=95
			114.0f, 260.0f, 171.0f, 317.0f, 95.0f, 105.0f, 0.004f, 7.0f, 1.0f, 
			//t1 (171, 317) centre (136, 348) r=105
			171.0f, 317.0f, 136.0f, 348.0f, 105.0f, 105.0f, 0.008f, 7.0f, 1.0f, 
			//t1 (136, 348) centre (204, 355) r=105
			136.0f, 348.0f, 204.0f, 355.0f, 105.0f, 105.0f, 0.008f, 7.0f, 1.0f, 
			-1, -1, -1, -1, -1, -1, -1, -1, -1
		};

		static float[] nodes3 = new float[]{
			//t1 (204, 355) centre (136, 348) r=105
			204.0f, 355.0f, 136.0f, 348.0f, 105.0f, 105.0f, 0.008f, 7.0f, 1.0f, 
			//t1 (136, 348) centre (237, 260) r=105
			136.0f, 348.0f, 237.0f, 260.0f, 105.0f, 90.0f, 0.002f, 6.0f, 1.0f, 
			-1, -1, -1, -1, -1, -1, -1, -1
		};

		static float[] nodes4 = new float[]{
			237.0f, 260.0f, SMALL_GRID_DELAY, 210.0f, 90.0f, 85.0f, 0.004f, 6.0f, 1.0f, 
			SMALL_GRID_DELAY, 210.0f, 170.0f, 175.0f, 85.0f, 80.0f, 0.004f, 4.0f, 1.0f, 
			//	t1 (170, 175) centre (105, 145) r=80
			170.0f, 175.0f, 105.0f, 145.0f, 80.0f, 75.0f, 0.004f, 4.0f, 1.0f, 
			-1, -1, -1, -1, -1, -1, -1, -1
		};

		static float[] nodes5 = new float[]{
			//	t1 (105, 145) centre (170, 175) r=75
			105.0f, 145.0f, 170.0f, 175.0f, 75.0f, 80.0f, 0.004f, 3.0f, 1.0f, 
			//	t1 (170, 175) centre (265, 90) r=80
			170.0f, 175.0f, 265.0f, 90.0f, 80.0f, 70.0f, 0.004f, 3.0f, 1.0f, 
			//	t1 (265, 90) centre (263, 70) r=70
			265.0f, 90.0f, 263.0f, 70.0f, 70.0f, 55.0f, 0.004f, 3.0f, 1.0f, 
			-1, -1, -1, -1, -1, -1, -1, -1
		};

		static float[][] nodes = new float[][]{
			nodes0, nodes1, nodes2, nodes3, nodes4, nodes5
		};


		static string[] stateNames = new string[]{
			"GAMESTATE_INITSHUFFLE", "GAMESTATE_MAINMENU", "GAMESTATE_SHUFFLE", "GAMESTATE_ENDSHUFFLE", "GAMESTATE_LEVELWON", "GAMESTATE_LEVELLOSE", 
			"GAMESTATE_PRESENTSCORE", "GAMESTATE_GRIDS_SLIDEIN" , "GAMESTATE_GRIDS_SLIDEOUT", "GAMESTATE_LEVELSELECT", "GAMESTATE_HISCORES", "GAMESTATE_HELP", 
			"GAMESTATE_CREDITS", "GAMESTATE_MODESELECT", "GAMESTATE_OPTIONS", "GAMESTATE_EXTRAS", "GAMESTATE_TREASURES", "GAMESTATE_GRIDS_SLIDEIN2", 
			"GAMESTATE_ANIMAHJONG", "GAMESTATE_ANIMAHJONG_LEVEL_SELECT", "GAMESTATE_ANIMAHJONG_INTRODUCE", "GAMESTATE_ANIMAHJONG_PLAY", "GAMESTATE_ANIMAHJONG_LEVEL_WON",
			"GAMESTATE_ANIMAHJONG_LEVEL_WON_SUMMARY", "GAMESTATE_ANIMAHJONG_LEVEL_LOST", "GAMESTATE_ANIMAHJONG_LEVEL_LOST_SUMMARY", "GAMESTATE_VISITTHEZOO",
			"GAMESTATE_SHOWMAP", "GAMESTATE_ZOO"
		};
    }
}
