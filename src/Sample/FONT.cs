/*
 * Holds the layout settings for one font, plus flat vertex and UV float buffers that share one
 * write position. Apart from allocating the two buffers, nothing here sets any values.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;

namespace Sample
{
	/// <summary>
	/// FONT structure
	/// </summary>
	public class FONT
	{
		public int justify;
		public int type;
		public int height;
		public int spacing;
		public int spaceWidth;
		public char characterCount;
		public short offsetX;
		public short offsetY;
		public short widths;
		public short kerning;
		public int width;
		public int FitWidth;
		public int FitExtraSpacing;
		public int FitExtraSpacingRemainder;
		public int FitExtraSpacingCount;

		
		// FT3 BITMAP SUPPORT
		public char characters;
		public float tpagew;
		public float tpageh;
		public int texture;
		/// <summary>
		/// Each instance allocates 3072 * 4 = 12288 floats, and UVList has the same length, so one
		/// CurrentListPos can index both lists.
		/// </summary>
		public float[] VertList = new float[3072 * 4];		//3072 verts
		public float[] UVList = new float[3072 * 4];
		public int CurrentListPos;
		
		public FONT ()
		{
		}
	}
}
