using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;
namespace Sample
{
	public partial class Game
	{
		/* CONSTANT DEFINITION*/
		public const int TEXTURE_FORMAT_DEFAULT = 0;
		public const int TEXTURE_FORMAT_8888= 1;
		public const int TEXTURE_FORMAT_4444= 2;
		public const int TEXTURE_FORMAT_565 = 3;
		public const int TEXTURE_FORMAT_ALPHA8 = 4;
		public const int TEXTURE_FORMAT_5551 = 5;
		public const int JUSTIFY_LEFT = 0;			
		public const int JUSTIFY_CENTRE = 1;
		public const int JUSTIFY_RIGHT = 2;
		public const int JUSTIFY_FITWIDTH = 3;								
		private const int FLOWER_RED = 0;	
		private const int FLOWER_YELLOW = 1;	
		private const int FLOWER_BLUE = 2;
		private const int FLOWER_VIOLET = 3;	
		public const int POPUP_TYPE_OK = 1;
		public const int POPUP_TYPE_OKCANCEL = 2;	
		public const int POPUP_ANSWER_NONE = 0;
		public const int POPUP_ANSWER_ANSWERED = 1;
		public const int POPUP_ANSWER_OK = 2;
		public const int POPUP_ANSWER_CANCEL = 4;					
		private const int LOCK_AXIS_X = 1;	
		private const int LOCK_AXIS_Y = 2;	
		private const int FLAG_BOTTOM = 1;
		private const int FLAG_RIGHT = 2;
		private const int FLAG_CENTREX = 4;
		private const int FLAG_CENTREY = 8;
		
		private const int MAP_ANIMAL_COW = 0;
		private const int MAP_ANIMAL_RHINO = 1;
		private const int MAP_ANIMAL_SEAL = 2;
		private const int MAP_ANIMAL_HIPPO = 3;
		private const int MAP_ANIMAL_BEAR = 4;
		private const int MAP_ANIMAL_MEERKAT1 = 5;
		private const int MAP_ANIMAL_MEERKAT2 = 6;
		private const int MAP_ANIMAL_MEERKAT3 = 7;
		private const int MAP_ANIMAL_PENGUIN1 = 8;
		private const int MAP_ANIMAL_PENGUIN2 = 9;
		private const int MAP_ANIMAL_PENGUIN3 = 10;
		private const int MAP_ANIMAL_MONKEY = 11;
		private const int MAP_ANIMAL_ALIEN = 12;
		
		private const int ANIMAHJONG_LEVEL_LOST_NO_MORE_TILES = 0;	
		private const int ANIMAHJONG_LEVEL_LOST_OUT_OF_TIME = 1;	
		
		private const int ANIMAHJONG_TYPE_WOOD = 1;	
		private const int ANIMAHJONG_TYPE_ANIMAL = 2;	
		private const int ANIMAHJONG_TYPE_STAR = 3;	
		private const int ANIMAHJONG_TYPE_ICE = 4;	
			
		private static GamePadData limeKeys;
		private static float objRot = 0.0f;
		static limeVECTOR4 fullWhite = new limeVECTOR4(1,1,1,1);	
		
		private const int BUTTON_RESTART = 1;
		private const int BUTTON_PLAY = 2;
		private const int BUTTON_OPTIONS = 3;
		private const int BUTTON_CREDITS = 4;
		private const int BUTTON_FLASHDIFFS = 5;
		private const int BUTTON_SKIPLEVEL = 6;
		private const int BUTTON_NEXT = 7;
		private const int BUTTON_PREV = 8;
		private const int BUTTON_QUITTOMAIN = 9;
		private const int BUTTON_RESUME = 10;
		private const int BUTTON_RESUMEFREEPLAY = 11;
		private const int BUTTON_HELP = 12;
		private const int BUTTON_LEVELSELECT = 13;
		private const int BUTTON_PAUSE = 14;
		private const int BUTTON_FREEMODE = 15;
		private const int BUTTON_CLEAR = 16;
		private const int BUTTON_HISCORES = 17;
		private const int BUTTON_PLAYAGAIN = 18;
		private const int BUTTON_GMG = 19;
		private const int BUTTON_UNLOCKALLBUTTWO = 20;
		private const int BUTTON_REMOVEADS = 21;
		private const int BUTTON_EXTRAS = 22;
		private const int BUTTON_TREASURES = 23;
		private const int BUTTON_BACK = 24;		
		private const int BUTTON_PLAYNEXT = 25;
		private const int BUTTON_ANIMAHJONG = 26;	
		private const int BUTTON_VISITTHEZOO = 27;
		
		private const int BUTTON_QUITTOMAIN_WON = 28;
		private const int BUTTON_COINS = 29;
		private const int BUTTON_LEVELSELECT_FREEPLAY = 30;
		private const int BUTTON_ZOO = 31;
		private const int BUTTON_DUMMY = 32;
		
		private const int TREASURE_GREENGEM = 0;
		private const int TREASURE_BLUEGEM = 1;
		private const int TREASURE_CURRENCY = 2;
		private const int TREASURE_REDGEM = 3;
		private const int TREASURE_WHITEGEM = 4;
		private const int TREASURE_ELEPHANT = 5;
		private const int TREASURE_PARROT = 6;
		private const int TREASURE_MONKEY = 7;
		private const int TREASURE_CURRENCY2 = 8;
		public const int TREASURE_MAX = 9;
		
		private const float PIXELW = (1.0f/512.0f);
			
		private const int ASSETS_MENUS = 0;
		private const int ASSETS_GAME = 1;
		private const int ASSETS_GAME_TH = 2;			
		
		public const int BT_TICK = 0;
		public const int BT_PLAY = 1;
		public const int BT_PAUSE = 2;			
		public const int BT_USE = 3;
		public const int BT_EXIT = 4;
		public const int BT_AGAIN = 5;
		public const int BT_HELP = 6;
		public const int BT_LEVEL = 7;
		public const int BT_EXTRAS = 8;
		public const int BT_OPTIONS = 9;
		public const int BT_MEETTHEANIMALS = 10;
		public const int BT_HISCORES = 11;
		public const int BT_TREASURE = 12;
		public const int BT_SOUND = 13;
		public const int BT_GETMORE = 14;
		public const int BT_MUSIC = 15;
		public const int BT_OFF = 16;
		public const int BT_RESET = 17;
		public const int BT_COINS = 18;
		public const int BT_FACEBOOK = 19;
		public const int BT_OPENFEINT = 20;
		public const int BT_MAIL = 21;

		public const int PAGE_NONE = 0;
		private const int PAGE_SHOP = 1;
		private const int PAGE_BUYMORE = 2;
		private const int PAGE_HELPTREASURE = 3;
		private const int PAGE_HELPMAHJONG = 4;
		private const int PAGE_HELPPUZZLE = 5;
		private const int PAGE_LEVELDESCR = 6;
		private const int PAGE_ITEMSELECTHELP = 7;
		private const int PAGE_ITEMSELECTHELP2 = 8;	
		private const int PAGE_BUYMOREHELP = 9;
		private const int PAGE_SHOP_AM = 10;		
		private const int PAGE_LEVELDESCR_AM = 11;	
		private const int PAGE_HISCORES1 = 12;
		private const int PAGE_HISCORES2 = 13;
		private const int PAGE_HISCORES3 = 14;
		private const int PAGE_HISCORES4 = 15;
		private const int PAGE_HISCORES5 = 16;	
		private const int PAGE_HELP1 = 17;
		private const int PAGE_HELP2 = 18;
		private const int PAGE_HELP3 = 19;
		private const int PAGE_HELP4 = 20;		
		private const int PAGE_BUYMOREITEMS = 21;
		private const int PAGE_AMLOCKED = 22;
		private const int PAGE_ITEMSELECTHELPAM = 23;
		private const int PAGE_BUYMOREAM = 24;
		
		private const int PAGE_PMLOCKED = 25;
		private const int PAGE_THLOCKED = 26;
		private const int PAGE_TH_END = 27;
		private const int PAGE_GETFREECOINS = 28;
		private const int PAGE_NEXTLEVELBAR = 29;
		private const int PAGE_FINDELEHEAD = 30;
		private const int PAGE_DINO = 31;
		
		private const int PAGE_HELPER_ADD25SECS = 32;
		private const int PAGE_HELPER_REFILLGRID = 33;
		private const int PAGE_HELPER_SHOWMOVE = 34;
		private const int PAGE_HELPER_MORECHAMELEONS = 35;
		private const int PAGE_HELPER_STOPSNAPBACK = 36;
		private const int PAGE_HELPER_REMOVEBLOCKS = 37;
		private const int PAGE_MAINMENU_LEFT = 38;
		private const int PAGE_INITIAL_INFO_AM = 39;
		private const int PAGE_WARNING2 = 40;
		private const int PAGE_SHOWMOVE_AM = 41;
		private const int PAGE_REMOVE_ANY_PAIR_AM = 42;
		private const int PAGE_RESHUFFLE_BOARD_AM = 43;
		private const int PAGE_INITIAL_INFO_PQ = 44;
		private const int PAGE_SHOP_BUY_COINS = 45;
		private const int PAGE_SHOP_NO_LIVES = 46;	
		private const int PAGE_SHOP_BUY_ITEMS = 47;	
		private const int PAGE_RECEIVED_COINS = 48;
		private const int PAGE_UNLOCK_WORLD = 49;		
		private const int PAGE_CONFIRM_FREEPLAY = 50;
		private const int PAGE_MONKEY_FOUND = 51;
		private const int PAGE_MONKEY_FOUND2 = 52;
		private const int PAGE_PARROT_FOUND = 53;
		private const int PAGE_ELEPHANT_FOUND = 54;
		private const int PAGE_ELEPHANT_FOUND2 = 55;
		private const int PAGE_REMINDER = 56;
		
		private const int PAGE_AMSUMMARY = 57;
		private const int PAGE_AMSUMMARYLOST = 58;
		private const int PAGE_ROCKBOTTOM = 59;
		private const int PAGE_RESCUEALIENS = 60;
		private const int PAGE_CONGRATULATIONS_TH = 61;
		private const int PAGE_CONGRATULATIONS_PQ = 62;
		private const int PAGE_CONGRATULATIONS_AM = 63;
		
		public const int PAGE_MODAL_POPUP = 64;
		
		private const int TASK_LOADSPLASHSCREEN = 0;
		private const int TASK_LOADGENERALDATA = 1;
		private const int TASK_MAIN = 2;
		private const int TASK_SPLASH = 3;
		private const int TASK_MAINMENU = 4;
		private const int TASK_HISCORES	= 5;
		private const int TASK_HELP = 6;
		private const int TASK_CREDITS = 7;
		private const int TASK_MODESELECT = 8;
		private const int TASK_OPTIONS = 9;
		private const int TASK_EXTRAS = 10;
		private const int TASK_TREASURES = 11;
		private const int TASK_VISITTHEZOO = 12;
		private const int TASK_ZOO = 13;
		private const int TASK_MAX = 14;
		
		private const int PARTICLE_STAR = 1;	
		private const int PARTICLE_FIREWORK = 2;	

		public static int limeScreenWidth;
		public static int limeScreenHeight;
		public static int limeDeviceWidth;
		public static int limeDeviceHeight;

		public static ShaderProgram shaderProgram;
		public GraphicsContext graphics;
		public VertexBuffer vertexBuffer;
		public VertexBuffer vertexBufferLists;
		public float frames;
		public float lastFPS;

		private const int BOXID_1 = 1;	
		private const int BOXID_2 = 2;	
		private const int BOXID_3 = 4;	
		private const int BOXID_4 = 8;	
		private const int BOXID_5 = 16;	
		private const int BOXID_6 = 32;	
		private const int BOXID_7 = 64;	
		private const int BOXID_8 = 128;	
		
		private const int NO_DINO = 0;	
		private const int ONE_DINO = 1;	
		
		private const int DINO_HEAD = 1;
		private const int DINO_RIBS = 2;
		private const int DINO_TAIL = 4;
		private const int DINO_FRONTLEGS = 8;
		private const int DINO_BACKLEGS = 16;
		private const int DINO_FULL = 31;
		
		private const int TYPE_PICK3BONUS = 1;	
		private const int TYPE_MINESWEEPERBONUS = 2;	
		private const int TYPE_UFOLEVEL = 4;	
		private const int ITEM_STOPTHECLOCK = 0;	
		private const int ITEM_CLEARTHETABLE = 1;	
		private const int ITEM_AUTOHELP = 2;	
		private const int ITEM_INCREASECHAMELEONS = 3;	
		private const int ITEM_NOSNAP = 4;	
		private const int ITEM_REMOVEBLOCKS = 5;	
		private const int ITEM_SWAPTILES = 6;	
		private const int ITEM_MOVETWOROWS = 7;	
		private const int ITEM_MAX = 8;
		
		
		private const int AMITEM_HIGHLIGHT_PAIR = 0;
		private const int AMITEM_ADDTIME = 1;
		private const int AMITEM_RESHUFFLE_BOARD = 2;
		private const int AMITEM_REMOVE_ANY = 3;
		
		private const int MODE_NORMAL = 0;	
		private const int MODE_FREEPLAY = 1;	
		private const int MODE_ANIMAHJONG = 2;
		
		private const int DIFFICULTY_EASY = 0;
		private const int DIFFICULTY_MEDIUM = 1;
		private const int DIFFICULTY_HARD = 2;	
		private const int DIFFICULTY_MAX = 3;
		
		public const int SFX_ALIEN=0;
   		public const int SFX_ARCTIC_FOX=1;
		public const int SFX_BAT=2;	
		public const int SFX_BEAR=3;
		public const int SFX_CAT=4;
		public const int SFX_CHAMELEON=5;
		public const int SFX_CHICK=6;
		public const int SFX_COBRA=7;
		public const int SFX_COW=8;
		public const int SFX_DOG=9;
		public const int SFX_EAGLE=10;
		public const int SFX_ELEPHANT=11;
		public const int SFX_FROG=12;
		public const int SFX_HIPPO=13;
		public const int SFX_LION=14;
		public const int SFX_MEERKAT=15;
		public const int SFX_MONKEY=16;
		public const int SFX_MOUSE=17;
		public const int SFX_PANDA=18;
		public const int SFX_PARROT=19;
		public const int SFX_PENGUIN=20;
		public const int SFX_PIG=21;
		public const int SFX_POLAR_BEAR=22;
		public const int SFX_RHINO=23;
		public const int SFX_SEAL=24;
		public const int SFX_SHEEP=25;
		public const int SFX_WALRUS=26;
		public const int SFX_WHALE=27;
		public const int SFX_WOLF=28;
		public const int SFX_ZEBRA=29;
		
		public const int SFX_MENU_NAV=30;
		public const int SFX_MENU_CONFIRM=31;
		public const int SFX_TREASURE=32;
						
		public const int SFX_CROCODILE=33;
	
		public const int SFX_DYNAMITE=34;
		public const int SFX_EGGCRACK=35;
		public const int SFX_FIREWORK=36;
		public const int SFX_PADLOCK1=37;
		public const int SFX_PADLOCK2=38;
		public const int SFX_SPACESHIP_LOOP=39;
		public const int SFX_TRAINHOOT=40;
		public const int SFX_STAGECOMPLETE=41;
		public const int SFX_STAGEFAILED=42;
		public const int SFX_ZOO=43;
		public const int SFX_GO=44;
		public const int SFX_COINS=45;
		
		public const int SFX_MAX=46;
		
		private const int GAMESTATE_INITSHUFFLE = 0;
		private const int GAMESTATE_MAINMENU = 1;
		private const int GAMESTATE_SHUFFLE = 2;
		private const int GAMESTATE_ENDSHUFFLE = 3;
		private const int GAMESTATE_LEVELWON = 4;
		private const int GAMESTATE_LEVELLOSE = 5;	
		private const int GAMESTATE_PRESENTSCORE = 6;	
		private const int GAMESTATE_GRIDS_SLIDEIN = 7;
		private const int GAMESTATE_GRIDS_SLIDEOUT = 8;
		private const int GAMESTATE_LEVELSELECT = 9;	
		private const int GAMESTATE_HISCORES = 10;	
		private const int GAMESTATE_HELP = 11;	
		private const int GAMESTATE_CREDITS = 12;	
		private const int GAMESTATE_MODESELECT = 13;	
		private const int GAMESTATE_OPTIONS = 14;	
		private const int GAMESTATE_EXTRAS = 15;	
		private const int GAMESTATE_TREASURES = 16;	
		private const int GAMESTATE_GRIDS_SLIDEIN2 = 17;
		
		private const int GAMESTATE_ANIMAHJONG	= 18;	
		private const int GAMESTATE_ANIMAHJONG_LEVEL_SELECT	= 19;	
		private const int GAMESTATE_ANIMAHJONG_INTRODUCE = 20;	
		private const int GAMESTATE_ANIMAHJONG_PLAY = 21;	
		private const int GAMESTATE_ANIMAHJONG_LEVEL_WON = 22;	
		private const int GAMESTATE_ANIMAHJONG_LEVEL_WON_SUMMARY = 23;	
		private const int GAMESTATE_ANIMAHJONG_LEVEL_LOST = 24;	
		private const int GAMESTATE_ANIMAHJONG_LEVEL_LOST_SUMMARY = 25;	
		
		private const int GAMESTATE_VISITTHEZOO = 26;	
		private const int GAMESTATE_SHOWMAP = 27;
		private const int GAMESTATE_ZOO = 28;
		
		private const int HINT_DUMMY = 0;	
		private const int HINT_DRAGTOSWIPE = 1;
		private const int HINT_NEXTLEVELBAR = 2;
		private const int HINT_LIVES = 3;
		private const int HINT_CHAMELEON = 4;
		private const int HINT_FIND_ELEPHANT_HEAD = 5;
		private const int HINT_OPEN3EGGS = 6;
		private const int HINT_DINO = 7;
		private const int HINT_MATCHEGGS = 8;
		private const int HINT_HELPERS = 9;
		private const int HINT_ADD25SECS = 10;
		private const int HINT_REFILLGRID = 11;
		private const int HINT_SHOWMOVE = 12;
		private const int HINT_MORECHAMELEONS = 13;
		private const int HINT_STOPSNAPBACK = 14;
		private const int HINT_REMOVEBLOCKS = 15;
		private const int HINT_WARNING1 = 16;
		private const int HINT_WARNING2 = 17;
		private const int HINT_SHOWMOVE_AM = 18;
		private const int HINT_REMOVE_ANY_PAIR_AM = 19;
		private const int HINT_RESHUFFLE_BOARD_AM = 20;
		private const int HINT_ROCKBOTTOM = 21;
		private const int HINT_RESCUEALIENS = 22;
		public const int HINT_MAX = 23;
		
		private const int BLOCK0 = 0;	
		private const int BLOCK1 = 1;	
		private const int BLOCK2 = 2;	
		private const int BLOCK3 = 3;	
		private const int BLOCK4 = 4;	
		private const int BLOCK5 = 5;	
		private const int BLOCK6 = 6;	
		private const int BLOCK7 = 7;	
		private const int BLOCK_CHAMELEON = 8;	
		private const int BLOCK_EMPTYSPACE = 9;	
		
		private const int BLOCK_ROCK = 10;	
		private const int BLOCK_KEY = 11;	
		private const int BLOCK_EGG = 12;	
		private const int BLOCK_EGG_CRACKED = 13;	
		private const int BLOCK_PENGUIN = 14;	
		private const int BLOCK_PIG = 15;	
		private const int BLOCK_CROCODILE = 16;	
		private const int BLOCK_EAGLE = 17;	
		private const int BLOCK_HIPPO = 18;	
		private const int BLOCK_COBRA = 19;	
		
		private const int BLOCK_ZEBRA = 20;	
		private const int BLOCK_WHITE_BEAR = 21;	
		private const int BLOCK_LION = 22;	
		private const int BLOCK_BLOWFISH = 23;	
		private const int BLOCK_BAT = 24;	
		private const int BLOCK_MEERKAT = 25;	
		private const int BLOCK_WALRUS = 26;	
		private const int BLOCK_COW = 27;	
		private const int BLOCK_SHEEP = 28;	
		private const int BLOCK_RHINO = 29;	
		
		private const int BLOCK_DYNAMITE = 30;	
		private const int BLOCK_DYNAMITE_EXPLODING = 31;	
		private const int BLOCK_EXPLOSION_SMOKE = 32;	
		private const int BLOCK_SNOWFOX = 33;	
		private const int BLOCK_SEAL = 34;	
		private const int BLOCK_ORCA = 35;	
		private const int BLOCK_BEAR = 36;	
		private const int BLOCK_SPIDER = 37;	
		private const int BLOCK_WOLF = 38;	
		private const int BLOCK_DINO_STONE = 39;	
		
		private const int BLOCK_DINO_AXE = 40;	
		private const int BLOCK_BOX = 41;	
		private const int BLOCK_ALIEN_GREEN = 42;
		private const int BLOCK_HOLE = 43;	
		private const int BLOCK_DIAMOND = 44;	
		private const int BLOCK_BAXTER = 45;	
		private const int BLOCK_MAX = 46;			
		
		public const int CENTERGRIDX = 480;
		private const int PAUSEMENU_Y = 200;
		private const int ANIMALS_OFFSETY = 65;
		private const int SCREENOFFSETX = 320;
		
		private const float ENABLED = 1.0f;
		private const float DISABLED = 0.2f;

		private const int MOVE_HORIZONTAL=32;
		private const int MOVE_VERTICAL=64;
		private const int NORMAL_LEVEL_SELECT_Y_OFF = 30;
		private const int DYNAMITE_TIMER = 3000;
		private const int UFO_TIMER = 3600;
		
		private const float NEWLEVELDESCRW = 528.0f;
		private const float NEWLEVELDESCRH = 400.0f;
		private const float NEWLEVELDESCRTPAGEW = 2048.0f;
		private const float NEWLEVELDESCRTPAGEH = 2048.0f;
		private const float NEWLEVELDESCRGRIDW = NEWLEVELDESCRW / NEWLEVELDESCRTPAGEW;
		private const float NEWLEVELDESCRGRIDH = NEWLEVELDESCRH / NEWLEVELDESCRTPAGEH;
		
		private const int WORLD_ICE = 2;
		private const int MAXREMINDER=4;
	
		private const int MAX_LOCKS = 125;
		public const int MAX_SHOPARTICLES = 6;
		private const int MAX_AMSHOPARTICLES = 4;

		private const int UNLOCKEDVAL = 666;
		private const int COMBO_DELAY = 120;	

		private const int LEVELS_PER_TIER = 20;		
		private const int TICKSPERSEC = 60;
		private const int SHIFT = 2;
		private const float SPLASHDELAY = 5.0f*TICKSPERSEC;	
		private const int SCROLLSPEED = 8;
		private const int SHUFFLESPEED = 3;
		private const float LEVELSELECT_SCROLLSPEED = 0.02f;
		private const int FLASHSPEED = 4;	
		private const int FLASHDELAY = 512;	
			
		private const int SCREEN_BLOCK_W = 90;	
		private const int SCREEN_BLOCK_H = 90;
		private const float APPEAR_BLOCKS_DELAY = 2;
		private const float APPEAR_BLOCKS_SPEED = 0.2f;
		private const float APPEAR_LIMIT = 4;	
		private const float SMALL_GRID_DELAY = 100;
		private const float GO_MESSAGE_DELAY = 150;

		private const int FALLING_SPEED = 16;	
		private const int REWIND_SPEED = 32;
		private const int NOANIMDELAY = 200;
		private const int SCREEN_BLOCK_PADDING = 0;				
		private const int MAX_ANIMALS = 9;

		private const int BLOCKSIZE = 128;
		private const int MAX_CLEARS = 3;
		public const int GRIDW = 8;	
		public const int GRIDH = 8;
		private const int PRESS_DELAY = 10;	
		private const int TOUCH_SENSITIVITY = 3;
		private const int MAX_SCORE_SLOTS = 5;
		private const int SCORE_PER_BLOCK = 50;
		private const int MAXBUTTONS = 12;

		private const float EXPLODING_MAX_PROGRESS = 5.0f;
		private const int FREEPLAY_LEVEL = 124;
		private const int CHAMELEON = 8;
		private const float ANIMALS_VERT = 8;
		private const float ANIMALS_HORIZ = 8;

		private const int ANIMAHJONG_ERASER = 255;	
		private const int ANIMAHJONG_GRIDW = 9;
		private const int ANIMAHJONG_GRIDH = 9;
		private const int ANIMAHJONG_MAXDEPTH = 5;
		public const int ANIMAHJONG_MAXTILETYPES = 32;
		private const int ANIMAHJONG_MAXFALLINGOBJECTS = 512;
		public const int ANIMAHJONG_LEVELS_PER_TIER = 20;	
		private const int ANIMAHJONG_SWITCH_TILE_MAX = 2;
		
		private const int MAXPARTICLES = 256;	
		
		private const int MONEYEX = 725;
		private const int MONEYEY = 100;	
		private const int AMMONEYEY = 10;	
		
		private const int NEWMENU_OFFY = 45;
		private const int EVERYTHING_OFFY = 50;
		private const int NORMAL_LEVEL_SELECT_OFFY = 30;

		private const int BIG_GRIDD_OFFSETX = 22;
		private const int BIG_GRIDD_OFFSETY = -7;
			
		private const int SMALL_GRIDD_OFFSETX = 505;
		private const int SMALL_GRIDD_OFFSETY = 0;
		private const int BOTTOM_TIME_Y = 170;	
			
		private const int DELAY_STOPTHECLOCK	= 30;	
		private const int DELAY_AUTOHELP	= 30;	
		private const int DELAY_INCREASECHAMELEONS	= 30;		
		private const int DELAY_MOVETWOROWS	= 30;	
		private const int DELAY_NOSNAP	= 45;	
		private const int DELAY_SWAPTILES	= 30;		
		private const int DELAY_REMOVEBLOCKS	= 5;	
		

		private const int RECHARGING_STOPTHECLOCK	= 1;	
		private const int RECHARGING_CLEARTHETABLE	= 1;	//for the latest version bc the levels don't have as many blocks per group	
		private const int RECHARGING_STANDARD	= 45;
		private const int RECHARGING_NOSNAP = 2 * RECHARGING_STANDARD;
		private const int RECHARGING_SWAPTILES = 30;
		private const int RECHARGING_REMOVEBLOCKS = 15;

		private const int AMRECHARGING_HIGHLIGHTPAIR	= 5;	//for the latest version bc the levels don't have as many blocks per group	
		private const int AMRECHARGING_STANDARD	= 5;
		private const int MAX_WORLDS=6;
		
		private const int DEBUG_SCORES = 0;
		private const int MENUTEXTURE = 0;		
		private const int INITIALSCORETIER = 30000;
		private const int SCORETIERPERLEVEL = 60000;
		private const int SCORETIERPERLEVEL_GRASS = 40000;
		private const int INITIALSCORETIER2 = 150000;
		private const int INITIALSCORETIER3 = 450000;
		private const int INITIALSCORETIER4 = 750000;
		private const int INITIALSCORETIER5 = 1050000;	
		private const int INITIALSCORETIER6 = 1350000;	

		private const int MAX_FALLINGOBJECTS = 96;
		private const float ACCY = 0.1f;
		private const float TRAILDIV1 = 0.25f;
		private const float TRAILDIV2 = 0.5f;
		private const float TRAILDIV3 = 0.75f;
		private const int GEMSIZE = 24;
		private const int MAXCLOUDS = 5;

		private const int ANIMAL_OY = 128;
		
		private const int DELAY_ELEPHANT = 10*TICKSPERSEC;				
			
		private const int ANIMALS_EXTRADIST = 30;
	
		private const int MODEHELPLINEH = 16;
		
		private const int MODESELECT_DISTBETWEEN = 130;

		private const int MODESELECT_UNLOCKED = 0;

		private const int HELPLINEH = 25;
		
		private const int BOFFSETY=30;
		private const int BOFFSETY2=(BOFFSETY>>1);

		private const int BUYCOINS_OY = 30;

		private const int NOLIVES_OY = 30;

		private const int BUYITEMS_OY = 30;
		
		private const int CREDITS_LINEH = 20;
		private const int CREDITS_OFFSET = 40;
		private const float CREDITS_SCALE = 1.0f;
		
		private const int STARSIZE = 32;
		private const int TRW = 218;
		private const int TRH = 230;
		private const int MAX_TREASURE_STARS = 4;
		private const int TRM = 1;
		
		private const int TREASURES_OFFX = -25;
		private const int TREASURES_OFFY = 20;
		private const int TREASURES_LH = 48;

		private const int MM_PLAY_X = 272;
		private const int MM_PLAY_Y = 45;
		
		private const int MM_EXTRAS_X = 40;
		private const int MM_EXTRAS_Y = 448;
		
		private const int MM_OPTIONS_X = 280;
		private const int MM_OPTIONS_Y = 448;
		
		private const int ROY = 25;

		private const int MM_EXTRAS1_X = 80;
		private const int MM_EXTRAS1_Y = 89;
		
		private const int MM_EXTRAS5_X = 160;
		private const int MM_EXTRAS5_Y = 89;
		
		private const int MM_EXTRAS2_X = 240;
		private const int MM_EXTRAS2_Y = 89;
		
		private const int MM_EXTRAS3_X = 120;
		private const int MM_EXTRAS3_Y = 153;
		
		private const int MM_EXTRAS4_X = 200;
		private const int MM_EXTRAS4_Y = 153;
		
		private const int MM_OPTIONS1_X = 80;
		private const int MM_OPTIONS1_Y = 89;
		
		private const int MM_OPTIONS2_X = 160;
		private const int MM_OPTIONS2_Y = 89;
		
		private const int MM_OPTIONS3_X = 240;
		private const int MM_OPTIONS3_Y = 89;
		
		private const int MTA_MAXANIMALS = 32;
		private const int MTA_MAXSPRITES = 512;
		private const int MTA_ROWHEIGHT1 = 0;
		private const int MTA_ROWHEIGHT2 = +26;
		
		private const int MTA_Y1 = 40;
		private const int MTA_Y2 = 162;
		
		private const int REMTILE = 1;

		private const int LEVELSELECTION_RADIUS = 30;
		private const int LSW = 15;
		private const int LSH = 30;
		private const int LSWAM = (0);
		private const int LSHAM = (0);		
		
		private const int ANIMAHJONG_MAXINTRODUCETIMEOUT = 150;
		private const int ANIMAHJONG_MAXLEVELSELECTTIMEOUT = 60;
		private const int ANIMAHJONG_MAXPLAYAGAINTIMEOUT = 60;
		private const int ANIMAHJONG_MAXLEVELOUTCOMETIMEOUT = 180;


		private const int MULTIPLIER_BLOCKS = 10;		
		
		private const int MONKEY_UNLOCK = 4;		
		private const int PARROT_UNLOCK = 10;		
		private const int ELEPHANT_UNLOCK = 10;		
		private const int DATA_PER_NODE = 9;		
		private const int DEBUG_DRAW_ZOOMASTER = 0;

		private const int MAPBUTTONSIZE=50;
		private const int HUD_OFFSETX=5;
		private const int HUD_OFFSETY=5;
		private const float HUD_FONTSCALE = 0.65f;
			
		private const int PQOFFY = 383;
		private const int SCORE_FP_POSX=140;

		private const int AM_TIMEOFFY = 65;
		
		private const int BUTOX = -10;
		private const int BUTOY = 10;
				
		
		private const int MAX_TREASURES = 8;
		
		private const int STOPY= 80;
		
		private const int SNOWFLAKE_MAX = 15;
	
		private const int MAX_CURRENCY = 64;	
	
		private const int TIMEWARNINGX = 720;
	
		private const int MAX_ACTIVE_SIMULTANEOUSLY = 2;
		
		private const int FCOY = -10;
	
		private const int AY = 420;	//Animahjong logo y position
		private const int A1X = 45;	//Normal
		private const int A2X = (700 - 425);	//Freeplay
		
		private const int VZOFFY=20;	//Visit The Zoo subpage offset

		private static string[] stateNames ={
			"INITSHUFFLE"
			,"MAINMENU"
			,"SHUFFLE"
			,"ENDSHUFFLE"
			,"LEVELWON"
			,"LEVELLOSE"
			,"PRESENTSCORE"
			,"GRIDS_SLIDEIN"
			,"GRIDS_SLIDEOUT"
			,"LEVELSELECT"
			,"HISCORES"
			,"HELP"
			,"CREDITS"
			,"MODESELECT"
			,"OPTIONS"
			,"EXTRAS"
			,"TREASURES"
			,"GRIDS_SLIDEIN2"
			,"ANIMAHJONG"
			,"ANIMAHJONG_LEVEL_SELECT"
			,"ANIMAHJONG_INTRODUCE"
			,"ANIMAHJONG_PLAY"
			,"ANIMAHJONG_LEVEL_WON"
			,"ANIMAHJONG_LEVEL_WON_SUMMARY"
			,"ANIMAHJONG_LEVEL_LOST"
			,"ANIMAHJONG_LEVEL_LOST_SUMMARY"
			,"VISITTHEZOO"
			,"SHOWMAP"
			,"ZOO"};
		
		private static VERTEXBUFFER buffer1;
		private float CueFade;

		private static int[] movements;

		private string str;
		private FONT MyFont;

		/* NEXT STATE INFORMATION*/
		private short currentShuffle = 0;
		private short currentLevel = 0;
		private short currentWidth = GRIDW;
		private short currentHeight = GRIDH;
		private int currentMaxTime=0;
		private float currentTime=0.0f;
		private short currentAnimSlots;
	
			/*Animation Blocks*/
		static short[] noanim = {BLOCK0,BLOCK0,BLOCK0,BLOCK0};
		static short[] anim0 = {BLOCK0,BLOCK2,BLOCK4,BLOCK7};
		static short[] anim1 = {BLOCK1,BLOCK3,BLOCK5,BLOCK6};
		static short[] anim2 = {BLOCK2,BLOCK5,BLOCK7,BLOCK0};
		static short[] anim3 = {BLOCK3,BLOCK4,BLOCK0,BLOCK1};
		static short[] anim4 = {BLOCK4,BLOCK7,BLOCK1,BLOCK2};
		static short[] anim5 = {BLOCK5,BLOCK0,BLOCK2,BLOCK4};
		static short[] anim6 = {BLOCK6,BLOCK1,BLOCK3,BLOCK5};
		static short[] anim7 = {BLOCK7,BLOCK2,BLOCK4,BLOCK6};
		static short[] anim8 = {BLOCK_CHAMELEON,BLOCK_CHAMELEON,BLOCK_CHAMELEON,BLOCK_CHAMELEON};
		static short[] animEgg = {BLOCK_EGG, BLOCK_EGG};
		static short[] animEggCracked = {BLOCK_EGG_CRACKED, BLOCK_EGG_CRACKED};
		static short[] animDynamiteExploding = {BLOCK_DYNAMITE_EXPLODING, BLOCK_DYNAMITE_EXPLODING};
		static short[] animDynamite = {BLOCK_DYNAMITE, BLOCK_DYNAMITE};
		static short[] animExplosionSmoke = {BLOCK_EXPLOSION_SMOKE,BLOCK_EXPLOSION_SMOKE,BLOCK_EXPLOSION_SMOKE,BLOCK_EXPLOSION_SMOKE};

		private static ANIMAHJONG_LOCK[] animahjong_levelLocks;

		/*Level Description Strings*/
		private static string[] levelDescr_1_1 = {
		  "Welcome to Animal Shuffle, the task in levels 1-1 to 1-7 is to shuffle the animals in the grid into their rows and columns.",
		  "Grab the animal by dragging a line starting on the animal through the one behind it until you get to the correct way of shuffling it."
		};				

		private static string[] levelDescr_1_x = {
			"Different animals are mixed between where they should be.",		//lv1_2
			"Swap the pairs of animals from one row to another to get all the animals in their correct row.",
			"Choose the right direction to push the animals so they end up in the correct column.",
			"There are moving animals in this level. Wherever they are in the movement cycle is where you can pick up and shuffle them.",
			"When you see two of the same animal in a row, it's easier to match the single animal to the two rather than vice versa.",
			"Animal pairs may not always appear neatly one above the other. Don't forget you can rotate the pair to make them sit together.",
			"Spotted a pair of animals in the wrong column? Use a single animal to push them out the way and make them face the right direction."			
		};	
					
		private static string[] levelDescr_1_2 = {
		  "Different animals are mixed between where they should be.",		//lv1_2
		  "Swap the pairs of animals from one row to another to get all the animals in their correct row."
		};	

		private static string[] levelDescr_1_3 = {
		  "Different animals are mixed between where they should be.",		//lv1_2
		  "Choose the right direction to push the animals so they end up in the correct column."
		};	


		private static string[] levelDescr_1_4 = {		   
		  "There are moving animals in this level. Wherever they are in the movement cycle is where you can pick up and shuffle them."
		};		
		   													
		private static string[] levelDescr_2_1 = {
		  "Get the pair of zebras into the correct column - only one animal is needed to push them."
		};	

		private static string[] levelDescr_2_2 = {
		  "Get the pair of hippos into the correct column - again, only one animal is needed to push them."
		};	
			
		private static string[] levelDescr_2_3 = {
			"Joining pairs of animals is sometimes easier. Try splitting the white bears apart and matching them up with the worrying monkeys."
		};	
		
		private static string[] levelDescr_2_4 = {
			"Joining pairs of animals is sometimes easier. Try splitting the white bears apart and matching them up with the worrying monkeys.",
			"You don't always have to match animals on the opposite side of a pair. The shuffle the meerkats to get some crocodiles."
		};	
		
		private static string[] levelDescr_2_5 = {
			"You don't always have to match animals on the opposite side of a pair. The shuffle the meerkats to get some crocodiles."
		};	
			
		private static string[] levelDescr_3_1 = {
			"This level starts off with a row blocked with rocks. To move the animals you'll need to shuffle the rows round first."
		};	

		private static string[] levelDescr_3_2 = {
			"This level starts off with a row blocked with rocks. To move the animals you'll need to shuffle the rows round first.",
			"Spare a thought for Basil the bear - with only a three column space he can only reach half the arctic animals."
		};	

		private static string[] levelDescr_3_3 = {
			"This level starts off with a row blocked with rocks. To move the animals you'll need to shuffle the rows round first.",
			"Spare a thought for Basil the bear - with only a three column space he can only reach half the arctic animals.",
			"This level has no animals of its own, but the penguins are looking for their eggs. You have to find them."
		};	
										
		private static string[] levelDescr_4_1 = {
			"This level starts off with a row filled with rocks. To move the animals you'll need to shuffle the rows round first.",
			"Ronnie the rhinoceros has become stuck while shuffling some rocks. Help him out will you?",
			"Stick in the middle of the arctic? Try picking on your friend instead!"
		};	
		
		private static string[] levelDescr_4_x = {
		  "Ronnie the rhinoceros has become stuck while shuffling some rocks. Help him out will you?",
		  "Stick in the middle of the arctic? Try picking on your friend instead!"
		};	
		
		
		private static string[] levelDescr_5_x = {
			"This level is a lot like the arctic in that you can isolate penguins and desert animals.",
			"Dare you enter the dragon's lair?",
			"Egg brick!",
			"Will you finally hatch into something?",
			"It's all about the axe on this level! It crushes rocks and boxes!"
		};	
		
		private static string[] levelDescr_5_1 = {
			"This level is a lot like the arctic in that you can isolate penguins and desert animals.",
			"Dare you enter the dragon's lair?"
		};	
		
		private static string[] levelDescr_5_2 = {
			"Egg brick!",
			"Will you finally hatch into something?",
			"It's all about the axe on this level! It crushes rocks and boxes!"
		};	
		
		private static string[] levelDescr_6_x = {
			"Did you pick up what the helper item did a few levels back?",
			"The Monkey and Moonie guide you through this maze of red planets.",
			"Yellow planets take two moves to destroy.",
			"The shifters require some extra thought. Where has your helper item gone?"
		};	
		
		private static string[] levelDescr_6_1 = {
			"Did you pick up what the helper item did a few levels back?",
			"The Monkey and Moonie guide you through this maze of red planets."
		};	
		
		private static string[] levelDescr_pick3 = {
		  "Find the winning prime number combination by swapping the tiles in each row and column."
		};		
		
		private static string[] levelDescr_pick6 = {
		  "Find the winning prime number combination by swapping the tiles in each row and column."
		};	
		
		private static string[] levelDescr_pick9 = {
		  "Find the winning prime number combination by swapping the tiles in each row and column."
		};	
		
		private static string[] levelDescr_minesweeper = {
		  "Clear the planets from the field in as little time as possible using the rider's position as a guide."
		};	
		
			/*Animal Configurations*/		
		private static int[] standardAnimals = {BLOCK0,BLOCK1,BLOCK2,BLOCK3,BLOCK4,BLOCK5,BLOCK6,BLOCK7};	

		private static int[] testHelpers = {ITEM_STOPTHECLOCK,ITEM_CLEARTHETABLE,ITEM_AUTOHELP,ITEM_INCREASECHAMELEONS,ITEM_NOSNAP,ITEM_REMOVEBLOCKS, ITEM_SWAPTILES, ITEM_MOVETWOROWS};
		private static int[] level1Helpers = {ITEM_STOPTHECLOCK,ITEM_CLEARTHETABLE,ITEM_AUTOHELP};
		private static int[] level2Helpers = {ITEM_STOPTHECLOCK,ITEM_CLEARTHETABLE,ITEM_AUTOHELP, ITEM_MOVETWOROWS};
		private static int[] rockLevelHelpers = {ITEM_REMOVEBLOCKS};
		private static int[] noHelpers = null;
		
		private static int[] testAnimals = {
		  BLOCK_MEERKAT,
		  BLOCK_MEERKAT,
		  BLOCK_MEERKAT,
  			
		  BLOCK6,
		  BLOCK7,
		  BLOCK0,
		  BLOCK1,
		  BLOCK3,
		  BLOCK4,
		  
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE
		};
		private static int[] easyAnimals = {
		  BLOCK1,BLOCK5,
		  BLOCK2,
		  BLOCK4,
		  BLOCK3,
		  BLOCK7,
		  BLOCK0,
		  BLOCK6,
		   
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE
		};	

		private static int[] easyAnimalsChameleon = {
		  BLOCK1,BLOCK5,BLOCK_CHAMELEON,
		  BLOCK2,
		  BLOCK4,
		  BLOCK3,
		  BLOCK7,
		  BLOCK0,
		  BLOCK6,
		   
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE
		};			

		private static int[] mediumAnimals = {
		  BLOCK1,BLOCK5,
		  BLOCK_WHITE_BEAR,
		  BLOCK6,
		  BLOCK4,
		  BLOCK_MEERKAT,
		  BLOCK7,
		  BLOCK0,
		  BLOCK3,
		  BLOCK2,
  	
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE,
		  BLOCK_EMPTYSPACE

		};		
			
		private static int[] arcticAnimals = {
		  BLOCK_WHITE_BEAR,
		  BLOCK2,
		  BLOCK3,
		  BLOCK4,
		  BLOCK1,
		  BLOCK0,
		  BLOCK5,
		  BLOCK7,
		  BLOCK6,
		  BLOCK7, 
  	
		  BLOCK_WHITE_BEAR,
		  BLOCK3,
		  BLOCK4,
		  BLOCK4,
		  BLOCK2,
		  BLOCK_MEERKAT,
		  BLOCK_MEERKAT,
		  BLOCK5,
		  BLOCK0,
		  BLOCK1
		};
		
		private static int[] desertAnimals = {
			BLOCK_PENGUIN,	
			BLOCK_PENGUIN,
			BLOCK_PENGUIN,
			BLOCK_CROCODILE,
			BLOCK_CROCODILE,
			BLOCK_CROCODILE,
			BLOCK_WHITE_BEAR,
			BLOCK_BLOWFISH,
			BLOCK_BAT,
			BLOCK_MEERKAT,
  			
			BLOCK_WALRUS,
			BLOCK_COW,
			BLOCK_SHEEP,
			BLOCK_RHINO,
			BLOCK_COW,
			BLOCK_SHEEP,
			BLOCK_RHINO,
			BLOCK_HIPPO,
			BLOCK_EAGLE,
			BLOCK_BLOWFISH
		};		
		
		private static int[] jungleAnimals = {
			BLOCK_DINO_STONE,
			BLOCK_DINO_STONE,
			BLOCK_DINO_STONE,
			BLOCK_DINO_AXE,
			BLOCK_DINO_AXE,
			BLOCK_DINO_AXE,
			BLOCK_KEY,
			BLOCK_BOX,
			BLOCK_BOX,
			BLOCK_BOX,
  			
			BLOCK_WALRUS,
			BLOCK_WALRUS,
			BLOCK_WALRUS,
			BLOCK_WALRUS,
			BLOCK_WALRUS,
			BLOCK_WALRUS,
			BLOCK_WALRUS,
			BLOCK_WALRUS,
			BLOCK_WALRUS,
			BLOCK_WALRUS
		};
		
		private static int[] cavesAnimals = {
		  BLOCK_PENGUIN,
		  BLOCK_COBRA,
		  BLOCK_COBRA,
		  BLOCK_CROCODILE,
		  BLOCK_KEY,
		  BLOCK_DYNAMITE,
		  BLOCK_BAT,
		  BLOCK_BAT,
		  BLOCK_ZEBRA,
		  BLOCK_ZEBRA,
  	
		  BLOCK_LION,
		  BLOCK_LION,
		  BLOCK_LION,
		  BLOCK_LION,
		  BLOCK_LION,
		  BLOCK_LION,
		  BLOCK_LION,
		  BLOCK_LION,
		  BLOCK_COW,
		  BLOCK_COW


		};		
		
		private static int[] moonAnimals = {
		  BLOCK_COW,
		  BLOCK_COW,
		  BLOCK_COW,
		  BLOCK_ALIEN_GREEN,
		  BLOCK_ALIEN_GREEN,
		  BLOCK_ALIEN_GREEN,
		  BLOCK_SNOWFOX,
		  BLOCK_SEAL,
		  BLOCK_ORCA,
		  BLOCK_BEAR,
  	
		  BLOCK_ALIEN_GREEN,
		  BLOCK_ALIEN_GREEN,
		  BLOCK_ALIEN_GREEN,
		  BLOCK_SPIDER,
		  BLOCK_SPIDER,
		  BLOCK_SPIDER,
		  BLOCK_WOLF,
		  BLOCK_SNOWFOX,
		  BLOCK_SEAL,
		  BLOCK_ORCA 
		};
		
		/*Level Configurations*/	
		private static LEVEL_DEF[] world1 = {
		  new LEVEL_DEF(testAnimals,noHelpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_1, "WORLD 1-1", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(testAnimals,noHelpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_1, "WORLD 1-2", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(testAnimals,noHelpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_1, "WORLD 1-3", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(testAnimals,noHelpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_1, "WORLD 1-4", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(testAnimals,noHelpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_1, "WORLD 1-5", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(testAnimals,noHelpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_1, "WORLD 1-6", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(testAnimals,noHelpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_1, "WORLD 1-7", TYPE_PICK3BONUS, 0, 0),
		  			
		  new LEVEL_DEF(easyAnimals, level1Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_2,"WORLD 1-8", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(easyAnimals, level1Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_2,"WORLD 1-9", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(easyAnimals, level1Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_2,"WORLD 1-10", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(easyAnimals, level1Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_2,"WORLD 1-11", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(easyAnimals, level1Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_2,"WORLD 1-12", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(easyAnimalsChameleon, level1Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_3,"WORLD 1-13", TYPE_PICK3BONUS, 0, 0),
		  
		  new LEVEL_DEF(easyAnimals, level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_x,"WORLD 1-14", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(testAnimals, level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_1,"WORLD 1-15", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(easyAnimals, level1Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_3,"WORLD 1-16", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(easyAnimals, level1Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_3, "WORLD 1-17", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(easyAnimals, level1Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_3,"WORLD 1-18", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(mediumAnimals, level1Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_1_4,"WORLD 1-19", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(easyAnimals, level1Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_minesweeper,"WORLD 1-20", TYPE_MINESWEEPERBONUS, 0, 0)
		};

		private static LEVEL_DEF[] world3 = {

		  			
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, (levelDescr_1_x[0]+"   "+levelDescr_1_x[1]),"WORLD 3-1", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, (levelDescr_1_x[0]+"   "+levelDescr_1_x[2]),"WORLD 3-2", TYPE_PICK3BONUS, 0, DINO_HEAD),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, (levelDescr_1_x[0]+"   "+levelDescr_1_x[2]),"WORLD 3-3", TYPE_PICK3BONUS, 0, DINO_HEAD),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, levelDescr_1_x[0],"WORLD 3-4", TYPE_PICK3BONUS, 0, DINO_RIBS),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, (levelDescr_1_x[0]+"   "+levelDescr_1_x[2]),"WORLD 3-5", TYPE_PICK3BONUS, 0, DINO_TAIL),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, (levelDescr_1_x[0]+"   "+levelDescr_1_x[1]),"WORLD 3-6", TYPE_PICK3BONUS, 0, DINO_TAIL),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, levelDescr_1_x[0],"WORLD 3-7", TYPE_PICK3BONUS, 0, DINO_TAIL),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, (levelDescr_1_x[0]+"   "+levelDescr_1_x[2]),"WORLD 3-8", TYPE_PICK3BONUS, 0, DINO_TAIL),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, levelDescr_1_x[0],"WORLD 3-9", TYPE_PICK3BONUS, 0, DINO_FRONTLEGS),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, (levelDescr_1_x[0]+"   "+levelDescr_1_x[2]),"WORLD 3-10", TYPE_PICK3BONUS, 0, DINO_BACKLEGS),
  			
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, levelDescr_1_x[0],"WORLD 3-11", TYPE_PICK3BONUS, 0, DINO_FRONTLEGS),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, (levelDescr_1_x[1]),"WORLD 3-12", TYPE_PICK3BONUS, 0, DINO_FRONTLEGS),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, (levelDescr_1_x[0]+"   "+levelDescr_1_x[2]),"WORLD 3-13", TYPE_PICK3BONUS, 0, DINO_RIBS),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, levelDescr_1_x[0],"WORLD 3-14", TYPE_PICK3BONUS, 0, DINO_RIBS),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, (levelDescr_1_x[0]+"   "+levelDescr_1_x[2]),"WORLD 3-15", TYPE_PICK3BONUS, 0, DINO_BACKLEGS),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, levelDescr_1_x[0],"WORLD 3-16", TYPE_PICK3BONUS, 0, DINO_BACKLEGS),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, (levelDescr_1_x[0]+"   "+levelDescr_1_x[2]),"WORLD 3-17", TYPE_PICK3BONUS, 0, DINO_FULL),
			new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, levelDescr_1_x[0],"WORLD 3-18", TYPE_PICK3BONUS, 0, DINO_FULL),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, (levelDescr_1_x[0]+"   "+levelDescr_1_x[2]),"WORLD 3-19", TYPE_PICK3BONUS, 0, DINO_FULL),
		  new LEVEL_DEF(standardAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX, levelDescr_1_x[0], "WORLD 3-20", TYPE_MINESWEEPERBONUS, 0, DINO_HEAD)
		};
		
		private static LEVEL_DEF[] world2 = {
			new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_1, "WORLD 2-1", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_2,"WORLD 2-2", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_3,"WORLD 2-3", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_4,"WORLD 2-4", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_5,"WORLD 2-5", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_1, "WORLD 2-6", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_2,"WORLD 2-7", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_3,"WORLD 2-8", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_4,"WORLD 2-9", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_5,"WORLD 2-10", TYPE_PICK3BONUS, 0, 0),
  			
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_1,"WORLD 2-11", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_2,"WORLD 2-12", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_3,"WORLD 2-13", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_4,"WORLD 2-14", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_5,"WORLD 2-15", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_1, "WORLD 2-16", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_2,"WORLD 2-17", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_3,"WORLD 2-18", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_2_4,"WORLD 2-19", TYPE_PICK3BONUS, 0, 0),
		  new LEVEL_DEF(arcticAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_minesweeper, "WORLD 2-20", TYPE_MINESWEEPERBONUS, 0, 0)

		};
		
		private static LEVEL_DEF[] world4 = {
			new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,levelDescr_3_1, "WORLD 4-1", TYPE_PICK3BONUS, 3, 0),
			new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,(levelDescr_3_2[0]+"   "+levelDescr_3_2[1]), "WORLD 4-2", TYPE_PICK3BONUS, 3, 0),
			new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,(levelDescr_3_3[0]+"   "+levelDescr_3_3[1]+"   "+levelDescr_3_3[2]), "WORLD 4-3", TYPE_PICK3BONUS, 3, 0),
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,levelDescr_4_1, "WORLD 4-4", TYPE_PICK3BONUS, 3, 0),
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,(levelDescr_4_x[0]), "WORLD 4-5", TYPE_PICK3BONUS, 3, 0),
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,levelDescr_4_x[1], "WORLD 4-6", TYPE_PICK3BONUS, 3, 0),
  			
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,levelDescr_3_1, "WORLD 4-7", TYPE_PICK3BONUS, 3, 0),
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,(levelDescr_4_x[0]), "WORLD 4-8", TYPE_PICK3BONUS, 3, 0),
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,levelDescr_4_x[1], "WORLD 4-9", TYPE_PICK3BONUS, 3, 0),
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,levelDescr_3_1, "WORLD 4-10", TYPE_PICK3BONUS, 3, 0),
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,(levelDescr_4_x[0]), "WORLD 4-11", TYPE_PICK3BONUS, 3, 0),
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,levelDescr_4_x[1], "WORLD 4-12", TYPE_PICK3BONUS, 3, 0),
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,levelDescr_3_1, "WORLD 4-13", TYPE_PICK3BONUS, 3, 0),
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,(levelDescr_4_x[0]), "WORLD 4-14", TYPE_PICK3BONUS, 3, 0),
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,levelDescr_4_x[1], "WORLD 4-15", TYPE_PICK3BONUS, 3, 0),
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,(levelDescr_3_1[0]+"   "+levelDescr_4_1[1]), "WORLD 4-16", TYPE_PICK3BONUS, 3, 0),
			new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,levelDescr_4_x[0], "WORLD 4-17", TYPE_PICK3BONUS, 3, 0),
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,levelDescr_4_x[1], "WORLD 4-18", TYPE_PICK3BONUS, 3, 0),
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,(levelDescr_3_1[0]+"   "+levelDescr_4_1[1]), "WORLD 4-19", TYPE_PICK3BONUS, 3, 0),
		  new LEVEL_DEF(arcticAnimals,rockLevelHelpers,LSW,LSH-3,SCREENOFFSETX,levelDescr_minesweeper[0], "WORLD 4-20", TYPE_MINESWEEPERBONUS, 3, 0)
		      
		};
		
		private static LEVEL_DEF[] world5 = {
			new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_5_x[0], "WORLD 5-1", TYPE_PICK3BONUS, 0, 0),
			new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_5_x[0], "WORLD 5-2", TYPE_PICK3BONUS, 0, 0),
			new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_5_2[0]), "WORLD 5-3", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_5_2[0]+"   "+levelDescr_5_2[1]), "WORLD 5-4", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_5_2[2], "WORLD 5-5", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_5_1[0]), "WORLD 5-6", TYPE_PICK3BONUS, 0, 0),
  			
	  	new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_5_1[0]+"   "+levelDescr_5_1[1]), "WORLD 5-7", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_5_2[0]), "WORLD 5-8", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_5_2[0]+"   "+levelDescr_5_2[1]), "WORLD 5-9", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_5_2[2], "WORLD 5-10", TYPE_PICK3BONUS, 0, 0),
			new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_5_1[0]), "WORLD 5-11", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_5_1[0]+"   "+levelDescr_5_1[1]), "WORLD 5-12", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_5_2[0]), "WORLD 5-13", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_5_2[0]+"   "+levelDescr_5_2[1]), "WORLD 5-14", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_5_2[2], "WORLD 5-15", TYPE_PICK3BONUS, 0, 0),
			new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_5_1[0]), "WORLD 5-16", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_5_1[0]+"   "+levelDescr_5_1[1]), "WORLD 5-17", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_5_2[0]), "WORLD 5-18", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_5_2[0]+"   "+levelDescr_5_2[1]), "WORLD 5-19", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(desertAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_5_2[2], "WORLD 5-20", TYPE_PICK3BONUS, 0, 0)

		};
		
		private static LEVEL_DEF[] world6 = {
			new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_6_x[0], "WORLD 6-1", TYPE_PICK3BONUS, 0, 0),
			new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_x[0]+"   "+levelDescr_6_x[1]), "WORLD 6-2", TYPE_PICK3BONUS, 0, 0),
			new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_1[0]), "WORLD 6-3", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_1[0]+"   "+levelDescr_6_1[1]), "WORLD 6-4", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_x[0]), "WORLD 6-5", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_1[0]), "WORLD 6-6", TYPE_PICK3BONUS, 0, 0),
  			
	  	new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_1[0]+"   "+levelDescr_6_1[1]), "WORLD 6-7", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_x[3]), "WORLD 6-8", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_x[0]+"   "+levelDescr_6_x[1]), "WORLD 6-9", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_x[0]+"   "+levelDescr_6_x[1]), "WORLD 6-10", TYPE_PICK3BONUS, 0, 0),
			new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_1[0]), "WORLD 6-11", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_1[0]+"   "+levelDescr_6_1[1]), "WORLD 6-12", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_x[3]), "WORLD 6-13", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_x[0]+"   "+levelDescr_6_x[1]), "WORLD 6-14", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_x[0]+"   "+levelDescr_6_x[1]), "WORLD 6-15", TYPE_PICK3BONUS, 0, 0),
			new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_1[0]), "WORLD 6-16", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_1[0]+"   "+levelDescr_6_1[1]), "WORLD 6-17", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_x[3]), "WORLD 6-18", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,(levelDescr_6_x[0]+"   "+levelDescr_6_x[1]), "WORLD 6-19", TYPE_PICK3BONUS, 0, 0),
	  	new LEVEL_DEF(jungleAnimals,level2Helpers,LSW,LSH,SCREENOFFSETX,levelDescr_minesweeper[0], "WORLD 6-20", TYPE_PICK3BONUS, 0, 0)

		};
		

		private static WORLD_DEF[] worlds =  {
			new WORLD_DEF(world1,standardAnimals),
			new WORLD_DEF(world2,arcticAnimals),
			new WORLD_DEF(world4,arcticAnimals),
			new WORLD_DEF(world3,standardAnimals),
			new WORLD_DEF(world5,desertAnimals),
			new WORLD_DEF(world6,jungleAnimals)
		};

		private static string[] AM_levelDescr_1 = {"Get ready to shuffle, there's not much time left",};
		
		private static string[] AM_levelDescr_2 = {
		  "You arrive at the level to find the animals mixed up.",	
		  "You arrive at a new habitat but the animals are mixed up.",
		  "As you set off for your next animal friends the ground begins to shake.",
		  "You arrive at a new habitat but the animals are mixed up.",
		  "As you continue your adventure the ground begins to shake.",
		  "You arrive at the new habitat and quickly begin to round up the animals.",
		  "As you start rearranging the animals, the ground shakes strangely.",
		  "As you continue your adventure the ground begins to shake.",
		  "You arrive at the level to find the animals mixed up. Look out as the ground begins to shake.",
		  "You arrive at a new habitat but the animals are mixed up."
		};
		
		private static string[] AM_levelDescr_3 = {
		  "The time fills you with anxiety.",	
		  "Shuffling makes you break out in a cold sweat.",
		  "The chance of not shuffling is quite low!",
		  "Anxiety can never happen when you're moving.",
		  "20,000 steps is the minimum advice regarding shuffling.",
		  "If you're not shuffling you're not living!",
		  "Sometimes only shuffling can be the answer.",
		  "You said you'd love a chance to shuffle but you need an animal shuffle habitat.",
		  "How are the phrases easy like sunday morning? It's not easy like sunday morning you have to arrange the animals.",
		  "Now is the time for shuffling."
		};
		
		private static string[] AM_levelDescr_4 = {
		  "Find your way quickly to the next animal friend...", 
		  "Your friend is trapped in the middle of the habitat wall, clear a path.",
		  "Get on the way to your friend and make sure the right animal is behind the stuck animal.",
		  "You've escaped the volcano and are now stuck behind boulders rearrange them to free an animal."  ,
		  "Destroy the lego in order to free the animals it is holding.",
		  "You've reached the escape pod but it is blocked by animal crates, shuffle the animals out of the way.",
		  "Your friend is trapped up a tree surrounded by animal crates. Shuffle them away and free your pal!",
		  "Another platform is trapping some animals, destroy it and then shuffle the animals away as you set off to the next animal.",
		  "Shuffle the animals to free Ronnie, the rhinoceros from the volcano cave.",
		  "Find your way quickly to the next animal friend..."
		};
		
		private static string[] AM_levelDescr_5 = {"Find your way quickly to the next animal friend...", };
		
		private static string[] AM_levelDescr_6 = {"Cusp your shuffle to get to them, on time.", };
		
		private static string[] AM_levelDescr_7 = {
		  "Hop to it and free the animals from the secret compound.",
		  "Leap to it and free the animals from the secret compound.",
		  "Get to it and free the animals from the secret compound.",
		  "Run to it and free the animals from the secret compound.",
		  "Bound to it and free the animals from the secret compound.",
		  "Lope to it and free the animals from the secret compound.",
		  "Hustle to it and free the animals from the secret compound.",
		  "Amble to it and free the animals from the secret compound.",
		  "Do good, and do it now, free the animals from the secret compound.",
		  "Go quickly and free the animals from the secret compound.",
		  "Do it now, free the animals from the secret compound."
		};
		
		private static string[] AM_levelDescr_8 = {
		  "You need to shuffle your paw in order to release me.",
		  "I've been taken prisoner by the guard.",
		  "Shuffle your paw in order to release me.",
		  "You need to move your paw in order to free me.",
		  "Swap the animals with your paw in order to let me go.",
		  "Get your paw on the crates to free my arctic pal.",
		  "I've been taken prisoner, help me out by swapping the animals with your paw.",
		  "Move your paw on the arctic animals in order to free bruno the polar bear.",
		  "Only paw power will free me from captivity.",
		  "Help me out why don't you, by swapping the animals out of the way.",
		  "Writing 'help' on the snow, try giving me a little 'shuffle'."
		};
		
		private static string[] AM_levelDescr_9 = {
		  "You need to paw me to get out of the mist.",
		  "You'll have to shuffle me out of the mist!",
		  "You need to move animals to get out of the mist.",
		  "Shuffle the animals in the mist in order to free me.",
		  "Get my animal friends out of the way to befriend me.",
		  "This mist will clear only if you make your way through the animals.", 
		  "Shift the animals to your paw's content.",
		  "Helpless calls no longer help, swapping animals is the answer!" ,
		  "See you can help me out why don't you, by swapping the animals out of the way.",
		  "If I'm friends with the animals I need you to block the mist up."
		};		
		
		private static string[] AM_levelDescr_10 = {"You need to shuffle the animals through the darkness.", "Darkness won't be afraid if you're shuffling.", "Darkness will fade away when we see where we're going." };		
		private static string[] AM_levelDescr_11 = {"Dinosaur Training Game. I don't know why, but you'll find out later...", "Yeehaaah, it's the Jungle Jump!", "You clever girl, Charlotte Raptor will Jump on the animal spot!" };
		private static string[] AM_levelDescr_12 = {"You need to shuffle them, on time.", "Animals... on... time.", "Shuffling left and right.", "Cusp the shuffle and you're on the shuffle right." }; 
		private static string[] AM_levelDescr_13 = {"The Church warned it's time for a Mother Shuffle Upper!", "You're trapped in an office with the animals in the incorrect order, shuffle them up with enough time to get them to their CEO friend.", "Wake up Il Capo your jaws needs power!" };
		private static string[] AM_levelDescr_14 = {"Use your shuffle skills cusp the shuffle and slam the places!", "Shuffling animals to squelch groans of agony." };
		private static string[] AM_levelDescr_15 = {"Shuffling is a great help to feeling better.", "Shift the shuffle and you can slap their places.", "If you want an arctic assistant in your life, get shuffling." };
		private static string[] AM_levelDescr_16 = {"We hunt they shuffle, they shuffle, we all shuffle for gems.", "I nod my head as I live, I nod my head as I shuffle the animals in glee." };
		private static string[] AM_levelDescr_17 = {"You need to move the animals to the right places, or the train is gonna blow!"};
		private static string[] AM_levelDescr_18 = {"For you take the animals 12 mile railway track of the wild places."};
		private static string[] AM_levelDescr_19 = {"A statistical anomaly has hit the shuffling planet, the end of the shuffle is near.", "Escape from the Shuffle Planet by getting the animals where they belong!", "Get off the shuffle planet by placing the animals in the right order, at the right time - or all be lost in space!", "Space the final shuffle!", "You've conquered the Shuffle Planet, but there's more left to achieve..."};
		
		private static string[][] AM_levelDescriptions = {
			AM_levelDescr_1, AM_levelDescr_2, AM_levelDescr_3, AM_levelDescr_4, AM_levelDescr_5,
			AM_levelDescr_6, AM_levelDescr_7, AM_levelDescr_8, AM_levelDescr_9, AM_levelDescr_10,
			AM_levelDescr_11, AM_levelDescr_12, AM_levelDescr_13, AM_levelDescr_14, AM_levelDescr_15,
			AM_levelDescr_16, AM_levelDescr_17, AM_levelDescr_18, AM_levelDescr_19
		};
	
		private static CLOUD cloud1;
		private static CLOUD cloud2;
		private static CLOUD cloud3;
		private static CLOUD cloud4;
		private static CLOUD cloud5;
		
		private static float[] nodes0 = {1, 2, 9, 10, 17, 18, 25, 26, 33  
						   ,2, 3, 10, 11, 18, 19, 26, 27, 34
						   ,1,0, 9,8, 17,16, 25,24, 33,32
						   ,2,1, 10,9, 18,17, 26,25, 34,33
						   ,3,4, 11,12, 19,20, 27,28, 35,36
						   ,4,5, 12,13, 20,21, 28,29, 36,37 }; 

		private static float[] nodes1 = {1, 2, 9, 10, 17, 18, 25, 26, 33
						   ,2, 3, 10, 11, 18, 19, 26, 27, 34
						   ,3, 4, 11, 12, 19, 20, 27, 28, 35
						   ,1, 0, 9, 8, 17, 16, 25, 24, 33
						   ,2, 1, 10, 9, 18, 17, 26, 25, 34
						   ,3, 2, 11, 10, 19, 18, 27, 26, 35 }; 

		private static float[] nodes2 = {65,66,73,74, 81,82, 89,90, 97
						   ,66,67,74,75, 82,83, 90,91, 98
						   ,67,68,75,76, 83,84, 91,92, 99
						   ,65,64,73,72, 81,80, 89,88, 97
						   ,66,65,74,73, 82,81, 90,89, 98
						   ,67,66,75,74, 83,82, 91,90, 99    
						   ,33,34,41,42, 49,50, 57,58, 65
						   ,34,35,42,43, 50,51, 58,59, 66
						   ,35,36,43,44, 51,52, 59,60, 67
						   ,33,32,41,40, 49,48, 57,56, 65
						   ,34,33,42,41, 50,49, 58,57, 66 		
						   ,35,34,43,42, 51,50, 59,58, 67}; 
						   
		private static float[] nodes3 = {33,34,41,42, 49,50, 57,58, 65
						   ,34,35,42,43, 50,51, 58,59, 66
						   ,35,36,43,44, 51,52, 59,60, 67
						   ,33,32,41,40, 49,48, 57,56, 65
						   ,34,33,42,41, 50,49, 58,57, 66 
						   ,35,34,43,42, 51,50, 59,58, 67    
						   ,65,66,73,74, 81,82, 89,90, 97
						   ,66,67,74,75, 82,83, 90,91, 98
						   ,67,68,75,76, 83,84, 91,92, 99
						   ,65,64,73,72, 81,80, 89,88, 97
						   ,66,65,74,73, 82,81, 90,89, 98		
						   ,67,66,75,74, 83,82, 91,90, 99}; 
						   
		private static float[] nodes4 = {1, 2, 9, 10, 17, 18, 25, 26, 33 
						   ,2, 3, 10, 11, 18, 19, 26, 27, 34
						   ,3, 4, 11, 12, 19, 20, 27, 28, 35
						   ,4, 0, 12, 8, 20, 16, 28, 24, 36
						   ,1, 0, 9, 8, 17, 16, 25, 24, 33
						   ,2, 1, 10, 9, 18, 17, 26, 25, 34
						   ,3, 2, 11, 10, 19, 18, 27, 26, 35 
						   ,4, 3, 12, 11, 20, 19, 28, 27, 36 
						   ,1, 9, 8, 25, 2, 17, 18, 28, 0
						   ,1, 25, 8, 33, 2, 26, 18, 36, 0}; 
						
		private static float[] nodes5 = {33,34,41,42, 49,50, 57,58, 65
						   ,34,35,42,43, 50,51, 58,59, 66
						   ,35,36,43,44, 51,52, 59,60, 67
						   ,36,32,44,40, 52,48, 60,56, 68
						   ,33,32,41,40, 49,48, 57,56, 65
						   ,34,33,42,41, 50,49, 58,57, 66
						   ,35,34,43,42, 51,50, 59,58, 67    
						   ,36,35,44,43, 52,51, 60,59, 68    
						   ,33,41,40,57, 34,49,50,59, 32    
						   ,33,57,40,65, 34,58,50,68, 32}; 						   
						   
		private static float[][] nodes = {nodes0, nodes1, nodes2, nodes3, nodes4, nodes5};

		public limeShop shop;
	}
}
