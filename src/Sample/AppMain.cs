/*
 * Program entry point: it creates a GraphicsContext, hands it to a Game along with the screen
 * size, and then loops forever. Each pass checks system events and renders one frame through fixed
 * calls on the game. Update is empty, so all per-frame work happens in Render.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace Sample
{
	public class AppMain
	{	
		public static Game game;
		public static GraphicsContext graphics;
		
		private static int colorValue = 0;
		
		public static void Main (string[] args)
		{
			Initialize ();

			while (true) {
				SystemEvents.CheckEvents ();
				Update ();
				Render ();
			}
		}

		public static void Initialize ()
		{
			// Set up the graphics system
			graphics = new GraphicsContext (0, 0, PixelFormat.Rgba, PixelFormat.Depth24Stencil8, MultiSampleMode.None);
			
			game = new Game ();
			// The graphics field is passed by ref, so the game can replace the shared static
			// context that the rest of the program reads.
			game.limeInit(ref graphics, graphics.Screen.Width, graphics.Screen.Height);
			game.GameCodeInit();
		}

		public static void Update ()
		{
		}

		public static void Render ()
		{
			// The game calls run in this fixed order every frame, and shop.update runs last, after
			// limeFinish.
			game.limeBegin();
			game.limeUpdate();
			game.GameCodeMain();
			game.limeFinish();
			game.shop.update();
		}
	}
}
