/*
 * Names the codes, layout offsets, timings and static content tables that the partial Game class
 * works from. The codes come in families (game states, tasks, pages, buttons, block kinds, sounds,
 * helper items). Most families are numbered from 0 or 1 with no gaps, and several end in a *_MAX
 * value one past their last code. The bit-flag families use powers of two, so members can be OR'd
 * together and tested with a mask. The static tables (description lines, animal and helper lists,
 * level and world definitions, path nodes, clouds) are built once when the type initializes and
 * are shared by every Game instance. Their order and their terminators (-1 entries, null lines, -1
 * rows) matter to any code that walks them.
 */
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
		/// <summary>
		/// The texture format codes run 0 to 5, with 0 as the default choice. They are sequential
		/// values, not bit flags: 8888 | 4444 gives 3, which is the 565 code, so two formats cannot
		/// be OR'd into one value.
		/// </summary>
		public const int TEXTURE_FORMAT_8888= 1;
		public const int TEXTURE_FORMAT_4444= 2;
		public const int TEXTURE_FORMAT_565 = 3;
		public const int TEXTURE_FORMAT_ALPHA8 = 4;
		public const int TEXTURE_FORMAT_5551 = 5;
		/// <summary>
		/// The justification codes are sequential 0 to 3, not flags. CENTRE | RIGHT gives 3, which
		/// is FITWIDTH, so exactly one of these values must be passed.
		/// </summary>
		public const int JUSTIFY_LEFT = 0;			
		public const int JUSTIFY_CENTRE = 1;
		public const int JUSTIFY_RIGHT = 2;
		public const int JUSTIFY_FITWIDTH = 3;								
		/// <summary>
		/// The flower colour indices are 0 to 3 with no gaps and are private to Game.
		/// </summary>
		private const int FLOWER_RED = 0;	
		private const int FLOWER_YELLOW = 1;	
		private const int FLOWER_BLUE = 2;
		private const int FLOWER_VIOLET = 3;	
		/// <summary>
		/// The popup kinds start at 1, so no kind uses 0. The answer codes below are distinct bits
		/// (1, 2, 4) with NONE at 0. ANSWERED can therefore be combined with OK or CANCEL: ANSWERED
		/// | OK = 3 and ANSWERED | CANCEL = 5, and a mask test such as answer &amp; POPUP_ANSWER_OK
		/// isolates one bit.
		/// </summary>
		public const int POPUP_TYPE_OK = 1;
		public const int POPUP_TYPE_OKCANCEL = 2;	
		public const int POPUP_ANSWER_NONE = 0;
		public const int POPUP_ANSWER_ANSWERED = 1;
		public const int POPUP_ANSWER_OK = 2;
		public const int POPUP_ANSWER_CANCEL = 4;					
		/// <summary>
		/// The axis lock values are single bits, X = 1 and Y = 2, so locking both axes gives 3.
		/// </summary>
		private const int LOCK_AXIS_X = 1;	
		private const int LOCK_AXIS_Y = 2;	
		/// <summary>
		/// The position flags are powers of two (1, 2, 4, 8), so they can be OR'd. For example,
		/// FLAG_BOTTOM | FLAG_CENTREX = 5, and value &amp; FLAG_CENTREY is non-zero only when bit 8
		/// is set.
		/// </summary>
		private const int FLAG_BOTTOM = 1;
		private const int FLAG_RIGHT = 2;
		private const int FLAG_CENTREX = 4;
		private const int FLAG_CENTREY = 8;
		
		/// <summary>
		/// The map animal indices run 0 to 12 with no gaps. The three meerkats take 5 to 7 and the
		/// three penguins take 8 to 10, so a base code plus 0, 1 or 2 selects one of each trio.
		/// </summary>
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
		
		/// <summary>
		/// There are two loss-reason codes, 0 and 1, kept apart from the tile kind codes that
		/// follow.
		/// </summary>
		private const int ANIMAHJONG_LEVEL_LOST_NO_MORE_TILES = 0;	
		private const int ANIMAHJONG_LEVEL_LOST_OUT_OF_TIME = 1;	
		
		/// <summary>
		/// The Animahjong tile kinds start at 1, so no kind takes the value 0.
		/// </summary>
		private const int ANIMAHJONG_TYPE_WOOD = 1;	
		private const int ANIMAHJONG_TYPE_ANIMAL = 2;	
		private const int ANIMAHJONG_TYPE_STAR = 3;	
		private const int ANIMAHJONG_TYPE_ICE = 4;	
			
		/// <summary>
		/// Pad state is kept in a static field, so it is one value shared by all Game instances,
		/// not one per object.
		/// </summary>
		private static GamePadData limeKeys;
		/// <summary>
		/// The rotation starts at zero and, like limeKeys, is static and shared across instances.
		/// </summary>
		private static float objRot = 0.0f;
		/// <summary>
		/// This colour has all four components at 1. It is a single static shared value, so any
		/// code that writes to its components changes what every other reader of fullWhite sees.
		/// </summary>
		static limeVECTOR4 fullWhite = new limeVECTOR4(1,1,1,1);	
		
		/// <summary>
		/// The button identifiers run 1 to 32 with no gaps, so no button takes 0. BUTTON_DUMMY
		/// holds the last value, and BUTTON_QUITTOMAIN_WON onward (28 to 32) continue the sequence
		/// after BUTTON_VISITTHEZOO (27).
		/// </summary>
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
		
		/// <summary>
		/// The treasure kinds are 0 to 8. The two currency kinds sit at 2 and 8, not side by side,
		/// so a range test on the kind number cannot select them together.
		/// </summary>
		private const int TREASURE_GREENGEM = 0;
		private const int TREASURE_BLUEGEM = 1;
		private const int TREASURE_CURRENCY = 2;
		private const int TREASURE_REDGEM = 3;
		private const int TREASURE_WHITEGEM = 4;
		private const int TREASURE_ELEPHANT = 5;
		private const int TREASURE_PARROT = 6;
		private const int TREASURE_MONKEY = 7;
		private const int TREASURE_CURRENCY2 = 8;
		/// <summary>
		/// TREASURE_MAX is one past the last treasure kind (8 + 1 = 9). It is public, unlike the
		/// kinds themselves, so code outside Game can read the count.
		/// </summary>
		public const int TREASURE_MAX = 9;
		
		/// <summary>
		/// This is one 512th, 0.001953125. Multiplying a pixel count by it maps onto a 0 to 1 range
		/// over 512 units, for example 64 * PIXELW = 0.125 and 512 * PIXELW = 1.0.
		/// </summary>
		private const float PIXELW = (1.0f/512.0f);
			
		/// <summary>
		/// The asset set indices are 0 to 2.
		/// </summary>
		private const int ASSETS_MENUS = 0;
		private const int ASSETS_GAME = 1;
		private const int ASSETS_GAME_TH = 2;			
		
		/// <summary>
		/// The BT_ codes run 0 to 21 with no gaps and are public. They are a numbering separate
		/// from the private BUTTON_ codes, so a BT_ value and a BUTTON_ value that happen to be
		/// equal (for example BT_PLAY and BUTTON_RESTART, both 1) are unrelated.
		/// </summary>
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

		/// <summary>
		/// The page codes run 0 to 64 with no gaps. Only PAGE_NONE and PAGE_MODAL_POPUP are public,
		/// and PAGE_NOMOREMOVES near the end of the class carries the same sequence on to 65.
		/// </summary>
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
		
		/// <summary>
		/// Together with PAGE_NONE, this is the only page code visible outside Game.
		/// </summary>
		public const int PAGE_MODAL_POPUP = 64;
		
		/// <summary>
		/// The task codes run 0 to 13, and TASK_MAX (14) is one past the last. TASK_GOTOLEVELSELECT
		/// and its neighbours near the end reuse the values 1 to 3 for a separate purpose, so the
		/// two sets must not be compared with each other.
		/// </summary>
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

		/// <summary>
		/// These four sizes are public statics shared by all instances. As static ints they read 0
		/// until something assigns them, so any division by them before that point would divide by
		/// zero.
		/// </summary>
		public static int limeScreenWidth;
		public static int limeScreenHeight;
		public static int limeDeviceWidth;
		public static int limeDeviceHeight;

		/// <summary>
		/// The shader program is static and shared, while the graphics context and both vertex
		/// buffers are per-instance fields. All of them are reference fields that stay null until
		/// assigned.
		/// </summary>
		public static ShaderProgram shaderProgram;
		public GraphicsContext graphics;
		public VertexBuffer vertexBuffer;
		public VertexBuffer vertexBufferLists;
		/// <summary>
		/// The frame counter and last frames-per-second value are floats that start at 0.
		/// </summary>
		public float frames;
		public float lastFPS;

		/// <summary>
		/// The eight box ids are single bits from 1 to 128, so any set of boxes fits in one byte.
		/// For example, BOXID_1 | BOXID_4 | BOXID_8 = 1 + 8 + 128 = 137, and value &amp; BOXID_4
		/// tests just the fourth.
		/// </summary>
		private const int BOXID_1 = 1;	
		private const int BOXID_2 = 2;	
		private const int BOXID_3 = 4;	
		private const int BOXID_4 = 8;	
		private const int BOXID_5 = 16;	
		private const int BOXID_6 = 32;	
		private const int BOXID_7 = 64;	
		private const int BOXID_8 = 128;	
		
		/// <summary>
		/// These are plain counts, 0 and 1, not bit flags like the DINO_ parts below.
		/// </summary>
		private const int NO_DINO = 0;	
		private const int ONE_DINO = 1;	
		
		/// <summary>
		/// The dinosaur parts are single bits, and DINO_FULL is their OR: 1 + 2 + 4 + 8 + 16 = 31.
		/// A mask equal to DINO_FULL has every part set, and DINO_FULL &amp; ~mask leaves the parts
		/// still missing.
		/// </summary>
		private const int DINO_HEAD = 1;
		private const int DINO_RIBS = 2;
		private const int DINO_TAIL = 4;
		private const int DINO_FRONTLEGS = 8;
		private const int DINO_BACKLEGS = 16;
		private const int DINO_FULL = 31;
		
		/// <summary>
		/// The level type values are bits 1, 2 and 4, so they can be combined. For example,
		/// PICK3BONUS | UFOLEVEL = 5.
		/// </summary>
		private const int TYPE_PICK3BONUS = 1;	
		private const int TYPE_MINESWEEPERBONUS = 2;	
		private const int TYPE_UFOLEVEL = 4;	
		/// <summary>
		/// The helper item indices run 0 to 7, with ITEM_MAX (8) as the count. ITEM_NONE, defined
		/// later as -1, lies outside this range.
		/// </summary>
		private const int ITEM_STOPTHECLOCK = 0;	
		private const int ITEM_CLEARTHETABLE = 1;	
		private const int ITEM_AUTOHELP = 2;	
		private const int ITEM_INCREASECHAMELEONS = 3;	
		private const int ITEM_NOSNAP = 4;	
		private const int ITEM_REMOVEBLOCKS = 5;	
		private const int ITEM_SWAPTILES = 6;	
		private const int ITEM_MOVETWOROWS = 7;	
		private const int ITEM_MAX = 8;
		
		
		/// <summary>
		/// The Animahjong helper indices are 0 to 3. They are numbered independently of the ITEM_
		/// codes, so equal values in the two sets name different helpers.
		/// </summary>
		private const int AMITEM_HIGHLIGHT_PAIR = 0;
		private const int AMITEM_ADDTIME = 1;
		private const int AMITEM_RESHUFFLE_BOARD = 2;
		private const int AMITEM_REMOVE_ANY = 3;
		
		/// <summary>
		/// The play mode codes are 0 to 2.
		/// </summary>
		private const int MODE_NORMAL = 0;	
		private const int MODE_FREEPLAY = 1;	
		private const int MODE_ANIMAHJONG = 2;
		
		/// <summary>
		/// The difficulty tiers are 0 to 2, with DIFFICULTY_MAX (3) as the count. MAXLEVELS further
		/// down multiplies this count by LEVELS_PER_TIER.
		/// </summary>
		private const int DIFFICULTY_EASY = 0;
		private const int DIFFICULTY_MEDIUM = 1;
		private const int DIFFICULTY_HARD = 2;	
		private const int DIFFICULTY_MAX = 3;
		
		/// <summary>
		/// The sound effect indices run 0 to 45 with no gaps and are all public. The animal sounds
		/// fill 0 to 29, the menu and treasure sounds take 30 to 32, and the rest continue from 33.
		/// SFX_MAX (46) is one past SFX_COINS.
		/// </summary>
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
		
		/// <summary>
		/// The game state codes run 0 to 28 with no gaps. stateNames further down holds one string
		/// per code in the same order, so adding or reordering a state here needs the same change
		/// there to keep stateNames[state] matching.
		/// </summary>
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
		
		/// <summary>
		/// The hint codes run 0 to 22. HINT_MAX (23) is one past HINT_RESCUEALIENS and, being
		/// public, can be read outside Game.
		/// </summary>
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
		
		/// <summary>
		/// The block kinds run 0 to 45, with BLOCK_MAX (46) one past BLOCK_BAXTER. BLOCK0 to BLOCK7
		/// are 0 to 7, BLOCK_CHAMELEON is 8 (the same value as CHAMELEON below), BLOCK_EMPTYSPACE
		/// is 9, and the named animals and objects continue from 10.
		/// </summary>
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
		
		/// <summary>
		/// These are float factors, 1.0 and 0.2. A value multiplied by DISABLED keeps one fifth of
		/// its size, for example 1.0 * 0.2 = 0.2.
		/// </summary>
		private const float ENABLED = 1.0f;
		private const float DISABLED = 0.2f;

		/// <summary>
		/// These two values, 32 and 64, are the only numbers that appear in the movements table
		/// further down.
		/// </summary>
		private const int MOVE_HORIZONTAL=32;
		private const int MOVE_VERTICAL=64;
		private const int NORMAL_LEVEL_SELECT_Y_OFF = 30;
		private const int DYNAMITE_TIMER = 3000;
		private const int UFO_TIMER = 3600;
		
		private const float NEWLEVELDESCRW = 528.0f;
		private const float NEWLEVELDESCRH = 400.0f;
		private const float NEWLEVELDESCRTPAGEW = 2048.0f;
		private const float NEWLEVELDESCRTPAGEH = 2048.0f;
		/// <summary>
		/// Both are fractions of the 2048-unit page: 528 / 2048 = 0.2578125 and 400 / 2048 =
		/// 0.1953125. Changing the page size or the description size rescales these values at
		/// compile time.
		/// </summary>
		private const float NEWLEVELDESCRGRIDW = NEWLEVELDESCRW / NEWLEVELDESCRTPAGEW;
		private const float NEWLEVELDESCRGRIDH = NEWLEVELDESCRH / NEWLEVELDESCRTPAGEH;
		
		private const int WORLD_ICE = 2;
		private const int MAXREMINDER=4;
	
		private const int MAX_LOCKS = 125;
		public const int MAX_SHOPARTICLES = 6;
		private const int MAX_AMSHOPARTICLES = 4;

		private const int UNLOCKEDVAL = 666;
		private const int COMBO_DELAY = 120;	

		/// <summary>
		/// The tier length of 20 feeds NUMLEVELS (21) and MAXLEVELS (61) near the end of the class.
		/// </summary>
		private const int LEVELS_PER_TIER = 20;		
		private const int TICKSPERSEC = 60;
		private const int SHIFT = 2;
		/// <summary>
		/// This delay is computed in ticks: 5.0f * 60 = 300.0f. The 5.0f factor makes the result a
		/// float even though TICKSPERSEC is an int.
		/// </summary>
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
		/// <summary>
		/// These fix an 8 by 8 grid. MAX_LEVEL_X and MAX_LEVEL_Y and the starting currentWidth and
		/// currentHeight all take their values from here, so changing them changes the grid stride
		/// everywhere those names are used.
		/// </summary>
		public const int GRIDW = 8;	
		public const int GRIDH = 8;
		private const int PRESS_DELAY = 10;	
		private const int TOUCH_SENSITIVITY = 3;
		private const int MAX_SCORE_SLOTS = 5;
		private const int SCORE_PER_BLOCK = 50;
		private const int MAXBUTTONS = 12;

		private const float EXPLODING_MAX_PROGRESS = 5.0f;
		/// <summary>
		/// MAX_LOCKS (125) is exactly FREEPLAY_LEVEL + 1.
		/// </summary>
		private const int FREEPLAY_LEVEL = 124;
		/// <summary>
		/// This has the same value as BLOCK_CHAMELEON (8) but is a separate constant, so changing
		/// one does not change the other.
		/// </summary>
		private const int CHAMELEON = 8;
		private const float ANIMALS_VERT = 8;
		private const float ANIMALS_HORIZ = 8;

		/// <summary>
		/// The eraser value, 255, is the largest value a byte can hold. The Animahjong grid is 9 by
		/// 9 with up to 5 layers, which gives 9 * 9 * 5 = 405 positions.
		/// </summary>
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
		/// <summary>
		/// This is derived from the standard recharge: 2 * 45 = 90.
		/// </summary>
		private const int RECHARGING_NOSNAP = 2 * RECHARGING_STANDARD;
		private const int RECHARGING_SWAPTILES = 30;
		private const int RECHARGING_REMOVEBLOCKS = 15;

		private const int AMRECHARGING_HIGHLIGHTPAIR	= 5;	//for the latest version bc the levels don't have as many blocks per group	
		private const int AMRECHARGING_STANDARD	= 5;
		private const int MAX_WORLDS=6;
		
		private const int DEBUG_SCORES = 0;
		private const int MENUTEXTURE = 0;		
		/// <summary>
		/// The score tiers step as follows: tier one is 30000, then 150000, 450000, 750000, 1050000
		/// and 1350000. From the second tier on, each is 300000 above the one before.
		/// </summary>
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
		
		/// <summary>
		/// This is counted in ticks: 10 * 60 = 600.
		/// </summary>
		private const int DELAY_ELEPHANT = 10*TICKSPERSEC;				
			
		private const int ANIMALS_EXTRADIST = 30;
	
		private const int MODEHELPLINEH = 16;
		
		private const int MODESELECT_DISTBETWEEN = 130;

		private const int MODESELECT_UNLOCKED = 0;

		private const int HELPLINEH = 25;
		
		private const int BOFFSETY=30;
		/// <summary>
		/// This halves BOFFSETY by a right shift: 30 &gt;&gt; 1 = 15. Shifting drops any remainder,
		/// so an odd BOFFSETY such as 31 would give 15 as well.
		/// </summary>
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
		/// <summary>
		/// Both of these evaluate to 0.
		/// </summary>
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
		/// <summary>
		/// This evaluates to 700 - 425 = 275.
		/// </summary>
		private const int A2X = (700 - 425);	//Freeplay
		
		private const int VZOFFY=20;	//Visit The Zoo subpage offset

		/// <summary>
		/// There is one entry per GAMESTATE_ code from 0 to 28, so stateNames[GAMESTATE_SHUFFLE] is
		/// "SHUFFLE". Each string is the state constant's name without its GAMESTATE_ prefix.
		/// </summary>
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
		
		/// <summary>
		/// This buffer is created during type initialization and is static, so every Game instance
		/// shares the same object.
		/// </summary>
		public static VERTEXBUFFER buffer1 = new VERTEXBUFFER();
		private float CueFade;

		/// <summary>
		/// The entries alternate 32 and 64 (MOVE_HORIZONTAL and MOVE_VERTICAL), starting with 32
		/// and ending with 64. Every even index holds the horizontal value and every odd index the
		/// vertical one.
		/// </summary>
		public static int[] movements = new int[]{32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64, 32, 64};

		private string str;
		private FONT MyFont;

		/* NEXT STATE INFORMATION*/
		private short currentShuffle = 0;
		/// <summary>
		/// The level and shuffle counters are shorts. currentWidth and currentHeight start at GRIDW
		/// and GRIDH (8), which C# allows as an implicit constant conversion to short because 8
		/// fits. The time fields start at zero.
		/// </summary>
		private short currentLevel = 0;
		private short currentWidth = GRIDW;
		private short currentHeight = GRIDH;
		private int currentMaxTime=0;
		private float currentTime=0.0f;
		private short currentAnimSlots;
	
			/*Animation Blocks*/
		public static short[] noanim = new short[]{9, 0, 0, 0, 0, 0, 0, 0, 0, 0};
		/// <summary>
		/// In each animation array, the first entry equals the number of entries after it. For
		/// example, anim0 is 9 followed by nine values (0, 0, 1 to 7), and noanim is 9 followed by
		/// nine zeros. anim0 to anim8 have identical contents but are separate arrays, so editing
		/// one leaves the others unchanged.
		/// </summary>
		public static short[] anim0 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim1 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim2 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim3 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim4 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim5 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim6 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim7 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		public static short[] anim8 = new short[]{9, 0, 0, 1, 2, 3, 4, 5, 6, 7};
		/// <summary>
		/// The leading count holds here too. animEgg is 28, then 0, 0, 1 to 12 (14 entries), then 0
		/// to 12 (13 entries), then a final 0, which makes 28. animEggCracked is 6 then six
		/// entries, and animDynamiteExploding is 3 then three.
		/// </summary>
		public static short[] animEgg = new short[]{28, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 0};
		public static short[] animEggCracked = new short[]{6, 0, 0, 0, 1, 1, 2};
		public static short[] animDynamiteExploding = new short[]{3, 1, 1, 1};
		public static short[] animDynamite = new short[]{6, 0, 1, 0, 1, 0, 1};
		public static short[] animExplosionSmoke = new short[]{6, 1, 1, 1, 1, 1, 1};

		/// <summary>
		/// This has twenty slots, the same as ALL_LEVELS and ANIMAHJONG_LEVELS_PER_TIER. Each slot
		/// holds its type's default value until it is filled.
		/// </summary>
		public static ANIMAHJONG_LOCK[] animahjong_levelLocks = new ANIMAHJONG_LOCK[20];

		/*Level Description Strings*/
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

		/// <summary>
		/// This array holds seven full sentences. Unlike the line arrays around it, it has no null
		/// as its last entry, so its end is given by its Length.
		/// </summary>
		private static string[] levelDescr_1_x = {
			"Different animals are mixed between where they should be.",		//lv1_2
			"Swap the pairs of animals from one row to another to get all the animals in their correct row.",
			"Choose the right direction to push the animals so they end up in the correct column.",
			"There are moving animals in this level. Wherever they are in the movement cycle is where you can pick up and shuffle them.",
			"When you see two of the same animal in a row, it's easier to match the single animal to the two rather than vice versa.",
			"Animal pairs may not always appear neatly one above the other. Don't forget you can rotate the pair to make them sit together.",
			"Spotted a pair of animals in the wrong column? Use a single animal to push them out the way and make them face the right direction."			
		};	
					
		/// <summary>
		/// Each description array holds one display line per entry. Empty strings produce blank
		/// lines, and a null as the last entry marks where the lines stop.
		/// </summary>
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
		
		/// <summary>
		/// The pick3, pick6 and pick9 texts differ only in the egg count on their third line.
		/// </summary>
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
		
		/// <summary>
		/// This description has no leading empty line, unlike most of the others. It runs fourteen
		/// lines before its closing null.
		/// </summary>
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
		
			/*Animal Configurations*/		
		static int[] standardAnimals = new int[]{38, 42, 37, 35, 36, -1};

		/// <summary>
		/// Each helper list ends in -1. noHelpers holds only that terminator, so a loop that stops
		/// at -1 reads no entries from it.
		/// </summary>
		static int[] testHelpers = new int[]{0, 1, 5, 4, -1};
		static int[] level1Helpers = new int[]{0, 1, 2, 4, -1};
		static int[] level2Helpers = new int[]{0, 1, 3, 5, -1};
		static int[] rockLevelHelpers = new int[]{0, 1, 2, 5, -1};
		static int[] noHelpers = new int[]{-1};
		
		/// <summary>
		/// The animal lists also end in -1 and vary in length. For example, jungleAnimals has eight
		/// entries before the terminator and moonAnimals has six.
		/// </summary>
		static int[] testAnimals = new int[]{14, 21, 35, 34, 33, 26, 8, -1};
		static int[] easyAnimals = new int[]{15, 27, 28, 3, 15, 45, -1};

		static int[] easyAnimalsChameleon = new int[]{3, 15, 27, 28, 45, 8, -1};

		static int[] mediumAnimals = new int[]{15, 27, 28, 3, 45, 8, -1};
			
		static int[] arcticAnimals = new int[]{14, 21, 35, 34, 33, 26, 8, -1};
		
		static int[] desertAnimals = new int[]{6, 20, 22, 17, 29, 25, 8, -1};
		
		static int[] jungleAnimals = new int[]{7, 1, 19, 16, 18, 4, 0, 8, -1};
		
		static int[] cavesAnimals = new int[]{5, 2, 38, 36, 24, 37, 8, -1};
		
		static int[] moonAnimals = new int[]{42, 27, 28, 45, 15, 8, -1};
		
		/*Level Configurations*/	
		static LEVEL_DEF[] world1 = new LEVEL_DEF[]{
			new LEVEL_DEF(6, 6, 4, 0, 0, 0, 0, 0,16000, ref levelDescr_1_1,0,5400,0,0,0,0,0,0, ref easyAnimals, ref noHelpers), 
			new LEVEL_DEF(6, 6, 4, 0, 0, 0,0,0, 20000, ref levelDescr_1_2,0,5400,0,0,0,0,0,0, ref easyAnimals, ref noHelpers),    
			new LEVEL_DEF(6, 6, 5, 0, 0, 0,0,0, 25000, ref levelDescr_1_3,0,5400,0,0,0,0,0,0, ref mediumAnimals, ref noHelpers),    
			new LEVEL_DEF(6, 6, 5, 0, 0, 0,0,0, 25000, ref levelDescr_1_3,0,5400,0,0,0,0,0,0, ref mediumAnimals, ref noHelpers),    
			new LEVEL_DEF(6, 6, 6, 0, 0, 0,0,0, INITIALSCORETIER, ref levelDescr_1_3,0,5400,0,0,0,0,0,1, ref mediumAnimals, ref noHelpers),    
			new LEVEL_DEF(4, 4, 4, 0, 0, 0,0,0, INITIALSCORETIER, ref levelDescr_pick3,1,5400,0,3,0,0,0,0, ref mediumAnimals, ref noHelpers),    
			new LEVEL_DEF(-1, -1, -1, -1,-1,-1,0,-1, 0, ref levelDescr_pick3,5400,0,0,0,0,0,0,0, ref easyAnimals, ref noHelpers),
			};

		/// <summary>
		/// Every world table ends with a row whose first six values are -1 and whose later values
		/// differ from a playable row. world1 to world6 all close this way. world3 is declared
		/// before world2, but declaration order has no effect on play order, which the worlds array
		/// sets.
		/// </summary>
		static LEVEL_DEF[] world3 = new LEVEL_DEF[]{
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 0, 0, SCORETIERPERLEVEL_GRASS, ref levelDescr_3_1,0,5400,0,0,1,1,8,0, ref arcticAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 6, 0, SCORETIERPERLEVEL_GRASS, ref levelDescr_3_2,0,5400,0,0,1,1,16,0, ref arcticAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 9, 0, SCORETIERPERLEVEL_GRASS, ref levelDescr_3_3,0,5400,0,0,1,1,2,2, ref arcticAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 12, 0, 50000, ref levelDescr_3_3,0,5400,0,0,1,1,4,0, ref arcticAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 18, 0, 50000, ref levelDescr_3_3,0,5400,0,0,1,1,1,0, ref arcticAnimals, ref level1Helpers), 
			new LEVEL_DEF(4, 4, 4, 0, 0, 0, 0, 0, 50000, ref levelDescr_pick6,1,5400,0,3,0,0,0,0, ref arcticAnimals, ref level1Helpers), 
			new LEVEL_DEF(-1, -1, -1, -1, -1, -1, 0, -1, 0, ref levelDescr_pick3,5400,0,0,0,0,0,0,0, ref easyAnimals, ref noHelpers),
		};
		
		/// <summary>
		/// Each level row passes its description lines and its animal and helper lists with ref. It
		/// therefore names the static fields declared above, and those fields are already
		/// initialized because static initializers run in textual order.
		/// </summary>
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
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 0, 0, 100, ref levelDescr_6_x,4,10800,0,0,0,0,0,32, ref moonAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 0, 0, 150, ref levelDescr_6_x,4,10800,0,0,0,0,0,0, ref moonAnimals, ref level1Helpers), 
			new LEVEL_DEF(6, 6, 9, 0, 0, 0, 0, 0, 200, ref levelDescr_6_x,4,10800,0,0,0,0,0,0, ref moonAnimals, ref level1Helpers), 
			new LEVEL_DEF(4, 4, 4, 0, 0, 0, 0, 0, 200, ref levelDescr_minesweeper,2,7200,3,0,0,0,0,0, ref moonAnimals, ref level1Helpers), 
			new LEVEL_DEF(-1, -1, -1, -1, -1, -1, 0, -1, 0, ref levelDescr_pick3,5400,0,0,0,0,0,0,0, ref easyAnimals, ref noHelpers),
		};
		

		/// <summary>
		/// In the worlds array, position 1 holds world3 ("RATTY ROCK") and position 2 holds world2,
		/// so the digit in a table's name is not its index here. The fourth value climbs by 30000
		/// per world, from INITIALSCORETIER (30000) to 180000. Because this is declared after
		/// world1 to world6, their arrays already exist when it is built.
		/// </summary>
		public static WORLD_DEF[] worlds = new WORLD_DEF[]{
			new WORLD_DEF("BIRDIES BACKYARD", 6, 0, INITIALSCORETIER, 10000, ref world1),
			new WORLD_DEF("RATTY ROCK", 6, 2, 60000, 10000, ref world3),
			new WORLD_DEF("PANDA SANDS", 6, 1, 90000, 10000, ref world2),
			new WORLD_DEF("JUNGLE", 6, 3, 120000, 10000, ref world4),
			new WORLD_DEF("CAVES", 6, 4, 150000, 10000, ref world5),
			new WORLD_DEF("MOON", 5, 5, 180000, 10000, ref world6)
		};

		/// <summary>
		/// Only the first Animahjong description has real text. Descriptions 2 to 19 each hold a
		/// blank line and a level label. The comma after each closing null adds no element.
		/// </summary>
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
		
		/// <summary>
		/// There are 19 entries, and entry k holds AM_levelDescr_(k+1). For example, index 0 is
		/// AM_levelDescr_1 and index 18 is AM_levelDescr_19.
		/// </summary>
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
	
		/// <summary>
		/// Each cloud repeats its y value as its fifth argument (10, 70, 210, 280, 150), and all
		/// five use 30 and 0.075. There are five clouds, matching MAXCLOUDS.
		/// </summary>
		static CLOUD cloud1 = new CLOUD(0, 200.0f, 10.0f, 30, 10.0f, 0.075f);
		static CLOUD cloud2 = new CLOUD(1, 600.0f, 70.0f, 30, 70.0f, 0.075f);
		static CLOUD cloud3 = new CLOUD(1, 60.0f, 210.0f, 30, 210.0f, 0.075f);
		static CLOUD cloud4 = new CLOUD(0, 850.0f, 280.0f, 30, 280.0f, 0.075f);
		static CLOUD cloud5 = new CLOUD(1, 500.0f, 150.0f, 30, 150.0f, 0.075f);
		
		/// <summary>
		/// Each path node is DATA_PER_NODE (9) floats, and a run of -1 closes each node array. The
		/// chain carries on across arrays: nodes0 ends at (89, 419), which is where nodes1 starts,
		/// and the last centre in nodes1, (114, 260), is the first point in nodes2.
		/// </summary>
		static float[] nodes0 = new float[]{
			// t1 (-70, 480) centre (89, 419) r=126 onetime
			-70.0f, 480.0f, 89.0f, 419.0f, 126.0f, 126.0f, 0.004f, 9.0f, 1.0f, -1, -1, -1, -1, -1, -1, -1, -1
		};

		/// <summary>
		/// Within a chain, the second point of one node is the first point of the next; for
		/// example, (110, 405) ends the first node and starts the second. Likewise, the sixth value
		/// becomes the next node's fifth: 126 then 110, 110 then 110, 110 then 105, and 105 then
		/// 95.
		/// </summary>
		static float[] nodes1 = new float[]{
			// t1 (89, 419) centre (110, 405) r=126 
			89.0f, 419.0f, 110.0f, 405.0f, 126.0f, 110.0f, 0.02f, 9.0f, 1.0f, 
			// t1 (110, 405) centre (81, 415) r=110 
			110.0f, 405.0f, 81.0f, 415.0f, 110.0f, 110.0f, 0.02f, 7.0f, 1.0f, 
			// t1 (81, 415) centre (56, 380) r=110 
			81.0f, 415.0f, 56.0f, 380.0f, 110.0f, 110.0f, 0.008f, 7.0f, 1.0f, 
			// t1 (56, 380) centre (173, 330) r=110 
			56.0f, 380.0f, 173.0f, 330.0f, 110.0f, 105.0f, 0.004f, 7.0f, 1.0f, 
			// t1 (173, 330) centre (114, 260) r=105 
			173.0f, 330.0f, 114.0f, 260.0f, 105.0f, 95.0f, 0.004f, 7.0f, 1.0f, 
			-1, -1, -1, -1, -1, -1, -1, -1
		};

		/// <summary>
		/// The continuity holds here as well: (204, 355) closes nodes2 and opens nodes3, and the
		/// last sixth value, 105, becomes nodes3's first fifth value.
		/// </summary>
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
			237.0f, 260.0f, 100.0f, 210.0f, 90.0f, 85.0f, 0.004f, 6.0f, 1.0f, 
			100.0f, 210.0f, 170.0f, 175.0f, 85.0f, 80.0f, 0.004f, 4.0f, 1.0f, 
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
						   
		/// <summary>
		/// nodes[i] is nodes0 to nodes5 in order, which gives six path arrays. Its index follows
		/// the same continuity, so nodes[i] begins where nodes[i - 1] ends.
		/// </summary>
		static float[][] nodes = new float[][]{
			nodes0, nodes1, nodes2, nodes3, nodes4, nodes5
		};

		/// <summary>
		/// This is a per-instance reference that stays null until assigned.
		/// </summary>
		public limeShop shop;

		// blocks2.png: 8 rows of tiles
		private const float TILESPERBLOCKS2 = 8.0f;

		// row stride of grid / pgrid / blocksToRemove (8 * 8 cells)
		private const int MAX_LEVEL_X = GRIDW;
		private const int MAX_LEVEL_Y = GRIDH;

		private const int NUMLEVELS = LEVELS_PER_TIER + 1;		// loops run NUMLEVELS-1 = 20 levels a tier
		/// <summary>
		/// MAXLEVELS evaluates to 3 * 20 + 1 = 61, and NUMLEVELS above evaluates to 20 + 1 = 21.
		/// </summary>
		private const int MAXLEVELS = DIFFICULTY_MAX * LEVELS_PER_TIER + 1;		// same +1 convention: 3 puzzle tiers x 20 levels
		private const int ALL_LEVELS = 20;		// animahjong_levelLocks
		private const int NUMWORLDS = 7;		// 6 worlds; currentWorld 6 = all done -> coming soon
		private const int NUM_FREEPLAY_BACKGROUND = 3;

		private const float PI = 3.14159265f;

		private const int MODESELECT_CENTERY = 272;	// limeScreenHeight/2
		private const float HELPERTOUCHSCALE = 1.0f;
		private const int HELMETYOFF = 18;

		private const int DINOX = 850;
		private const int DINOY = 420;
		private const int DINOSC = 128;

		private const int AMOFFX = 165;
		private const int AMOFFY = 15;

		private const float DEBUG_FALLINGSPEED = 0.02f;

		// level descriptions: their hintsDisplayed slots
		private const int NEWLEVELDESCR_TH01 = 1;
		/// <summary>
		/// The slot numbers are not in name order: PQ02 takes 8 while PQ01 takes 9. A slot must be
		/// looked up by its constant, not inferred from its suffix.
		/// </summary>
		private const int NEWLEVELDESCR_TH02 = 3;
		private const int NEWLEVELDESCR_TH03 = 4;
		private const int NEWLEVELDESCR_TH06 = 6;
		private const int NEWLEVELDESCR_PQ02 = 8;
		private const int NEWLEVELDESCR_PQ01 = 9;
		private const int NEWLEVELDESCR_PQ06 = 16;
		private const int NEWLEVELDESCR_AM01 = 22;

		/// <summary>
		/// This is -1, which lies outside the ITEM_ range of 0 to 7.
		/// </summary>
		private const int ITEM_NONE = -1;

		/// <summary>
		/// This continues the page numbering directly after PAGE_MODAL_POPUP (64), so every page
		/// code stays unique.
		/// </summary>
		private const int PAGE_NOMOREMOVES = 65;

		/// <summary>
		/// These animal codes, 0 to 7, are separate from the BLOCK_ and MAP_ANIMAL_ numbers. For
		/// example, ANIMAL_MONKEY is 4, while MAP_ANIMAL_MONKEY is 11.
		/// </summary>
		private const int ANIMAL_ELEPHANT = 0;
		private const int ANIMAL_CAT = 1;
		private const int ANIMAL_CHICKEN = 2;
		private const int ANIMAL_FROG = 3;
		private const int ANIMAL_MONKEY = 4;
		private const int ANIMAL_KEEPER = 5;
		private const int ANIMAL_SIGN = 6;
		private const int ANIMAL_POLE = 7;

		/// <summary>
		/// The cloud type codes are 0 and 1.
		/// </summary>
		private const int CLOUD_TYPE1 = 0;
		private const int CLOUD_TYPE2 = 1;

		// Task_ModeSelect local codes
		private const int ACTION_NONE = 0;
		/// <summary>
		/// ACTION_QUITPRESSED and TASK_GOTOLEVELSELECT are both 1. They belong to different sets
		/// and must not be compared with each other or with the TASK_ codes near the top.
		/// </summary>
		private const int ACTION_QUITPRESSED = 1;
		private const int TASK_GOTOLEVELSELECT = 1;
		private const int TASK_GOTOPUZZLESELECT = 2;
		private const int TASK_GOTOANIMAHJONGSELECT = 3;
		/// <summary>
		/// This is 1, so it can be told apart from a zero value.
		/// </summary>
		private const int NEXTGAME_COMING_SOON = 1;
		// the fade out of the menu before the Animahjong level select, which then takes GAMESTATE_ANIMAHJONG_LEVEL_SELECT
		private const int GAMESTATE_ANIMAHJONGLEVELSELECT = 29;
	}
}
