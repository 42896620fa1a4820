/*
 * Loads an FT3 font file from the application resources folder into parallel arrays of glyph data.
 * The constructor reads the file in order with a BinaryReader. It reads fixed-size header fields
 * first, then the character count, then each glyph field as one block of FontNumCharacters
 * entries, so the read order must match the file layout exactly. Glyph start X and Y are remapped
 * into 512x512 texture space, using an offset region chosen by the font name. Four pairs of vertex
 * and UV buffers (plain, Im, Bold, ImBold) are then allocated for each texture page and left
 * empty.
 */
using System;
using System.IO;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;

namespace Sample
{
	/// <summary>
	/// FT3 FIle
	/// </summary>
	public class FT3
	{
		// Header
		public byte[] FontHeader = new byte[48];
	    public float FontVersion;
		
		public int FontTpagesUsed;
		public int[] FontTpageW = new int[MAX_TEXTURE_PER_FT3];
		public int[] FontTpageH = new int[MAX_TEXTURE_PER_FT3];
		/// <summary>
		/// The outer array is created here, but the constructor fills each slot, because the inner
		/// arrays start out null.
		/// </summary>
		public byte[][] FontTpageNames = new byte[MAX_TEXTURE_PER_FT3][];
		
		public float FontPointSize;
		public byte[] FontOriginalTTFName = new byte[64];
		public byte[] FontKernPairInfo = new byte[65536];
		
		public int FontNumCharacters;
		public short[] FontFontUnicode;
		
		public float[] FontUnicodeTpageStartX;
		public float[] FontUnicodeTpageStartY;
		public float[] FontUnicodeTpageStartW;
		public float[] FontUnicodeTpageStartH;
		
		public byte[] FontUnicodeW;
		public byte[] FontUnicodeH;
		public byte[] FontUnicodeDrawOffsetX;
		public byte[] FontUnicodeDrawOffsetY;
		public byte[] FontUnicodeKern;
		public byte[] FontUnicodeTpage;
		
		public static int MAX_DEFERRED_FONT_CHARS = 2048;
		public static int MAX_TEXTURE_PER_FONT = 2;
		
		public static int MAX_FONT_CHARS = 1024;
		/// <summary>
		/// This count sizes every per-page array in the class. The constructor also reads exactly
		/// this many width, height and name entries, so changing it shifts every later read from
		/// the file.
		/// </summary>
		public static int MAX_TEXTURE_PER_FT3 = 4;
		
		// New Additions
		public TEXTURE_HANDLE[] textures = new TEXTURE_HANDLE[MAX_TEXTURE_PER_FT3];
		public float[][] VertList = new float[MAX_TEXTURE_PER_FT3][];
		public float[][] UVList = new float[MAX_TEXTURE_PER_FT3][];
		public int[] CurrentListPos = new int[MAX_TEXTURE_PER_FT3];
		
		public float[][] ImVertList = new float[MAX_TEXTURE_PER_FT3][];
		public float[][] ImUVList = new float[MAX_TEXTURE_PER_FT3][];
		public int[] ImCurrentListPos = new int[MAX_TEXTURE_PER_FT3];
		
		public float[][] BoldVertList = new float[MAX_TEXTURE_PER_FT3][];
		public float[][] BoldUVList = new float[MAX_TEXTURE_PER_FT3][];
		public int[] BoldCurrentListPos = new int[MAX_TEXTURE_PER_FT3];
		
		public float[][] ImBoldVertList = new float[MAX_TEXTURE_PER_FT3][];
		public float[][] ImBoldUVList = new float[MAX_TEXTURE_PER_FT3][];
		public int[] ImBoldCurrentListPos = new int[MAX_TEXTURE_PER_FT3];
		
		public float ScaleMod;
		
		///////////////
		public FT3(string fontName)
		{
			int Count;
			string FNAME = "/Application/resources/" + fontName;
			System.Console.WriteLine("Loading font: " + FNAME);
			for(Count = 0; Count < MAX_TEXTURE_PER_FT3; Count++)
			{
				// These 128-byte arrays are replaced by the 64-byte reads further down.
				FontTpageNames[Count] = new byte[128];
			}
			ScaleMod = 1.0f;
			// Nothing is caught here, so a missing file throws out of the constructor.
			FileStream FT3File = System.IO.File.OpenRead(FNAME);
			
            BinaryReader reader = new BinaryReader(FT3File);
            FontHeader = reader.ReadBytes(48);
            FontVersion = reader.ReadSingle();
			FontTpagesUsed = reader.ReadInt32();
			
			for(Count = 0; Count < MAX_TEXTURE_PER_FT3; Count++)
			{
				FontTpageW[Count] = reader.ReadInt32();
				// The width read from the file is overwritten with 512, but the read is still
				// needed to move the stream past this field.
				FontTpageW[Count] = 512;
			}
			
			for(Count = 0; Count < MAX_TEXTURE_PER_FT3; Count++)
			{
				FontTpageH[Count] = reader.ReadInt32();
				FontTpageH[Count] = 512;
			}
			
			// Reads four 64-byte name blocks, one for each page slot, whatever FontTpagesUsed
			// says.
			for(Count = 0; Count < MAX_TEXTURE_PER_FT3; Count++)
				FontTpageNames[Count] = reader.ReadBytes(64);
			
			FontPointSize = reader.ReadSingle();
			
			FontOriginalTTFName = reader.ReadBytes(64);
			// ReadBytes returns a shorter array if the stream ends early, so a truncated file
			// leaves this buffer short.
			FontKernPairInfo = reader.ReadBytes(65536);
			
			// This count from the file sizes every per-glyph array below, and a negative value
			// makes those allocations throw.
			FontNumCharacters = reader.ReadInt32();
			
			FontFontUnicode = new short[FontNumCharacters];
			FontUnicodeTpageStartX = new float[FontNumCharacters];
			FontUnicodeTpageStartY = new float[FontNumCharacters];
			FontUnicodeTpageStartW = new float[FontNumCharacters];
			FontUnicodeTpageStartH = new float[FontNumCharacters];
			
			FontUnicodeW = new byte[FontNumCharacters];
			FontUnicodeH = new byte[FontNumCharacters];
			FontUnicodeDrawOffsetX = new byte[FontNumCharacters];
			FontUnicodeDrawOffsetY = new byte[FontNumCharacters];
			FontUnicodeKern = new byte[FontNumCharacters];
			FontUnicodeTpage = new byte[FontNumCharacters];
			
			float offsetX=0.0f;
			float offsetY=0.0f;
			float sizeX=512.0f;
			float sizeY=512.0f;
			
			// The comparison is exact and case-sensitive, so only this precise file name selects
			// the small-font region at (0, 320), sized 256 by 128.
			if(string.Compare("ZZG16.FT3",fontName) == 0)
			{
				System.Console.WriteLine("Small font load!");
				offsetX = 0.0f;
				offsetY = 320.0f;
				sizeX = 256.0f;
				sizeY = 128.0f;
			}
			
			if(string.Compare("ZZG30.FT3",fontName) == 0)
			{
				System.Console.WriteLine("Med font load!");
				offsetX = 256.0f;
				offsetY = 256.0f;
				sizeX = 256.0f;
				sizeY = 256.0f;
			}
			
			
			for(Count = 0; Count < FontNumCharacters; Count++)
			{
				FontFontUnicode[Count] = reader.ReadInt16();
			}
			for(Count = 0; Count < FontNumCharacters; Count++)
			{
				FontUnicodeTpageStartX[Count] = reader.ReadSingle();
			}
			for(Count = 0; Count < FontNumCharacters; Count++)
			{
				FontUnicodeTpageStartY[Count] = reader.ReadSingle();
			}
			for(Count = 0; Count < FontNumCharacters; Count++)
			{
				FontUnicodeTpageStartW[Count] = reader.ReadSingle();
			}
			for(Count = 0; Count < FontNumCharacters; Count++)
			{
				FontUnicodeTpageStartH[Count] = reader.ReadSingle();
			}
			
			for(Count = 0; Count < FontNumCharacters; Count++)
			{
				// For example, with ZZG16 a raw X of 0.5 becomes (0 + 0.5 * 256) / 512 = 0.25, and
				// a raw Y of 0.5 becomes (320 + 0.5 * 128) / 512 = 0.75. With the default values,
				// 0.5 stays 0.5. W and H are not remapped.
				FontUnicodeTpageStartX[Count] = (offsetX + FontUnicodeTpageStartX[Count] * sizeX) / 512.0f;
				FontUnicodeTpageStartY[Count] = (offsetY + FontUnicodeTpageStartY[Count] * sizeY) / 512.0f;
			}
			
			// These reads replace the arrays allocated above with new arrays returned by the
			// reader.
			FontUnicodeW = reader.ReadBytes(FontNumCharacters);
			FontUnicodeH = reader.ReadBytes(FontNumCharacters);
			FontUnicodeDrawOffsetX = reader.ReadBytes(FontNumCharacters);
			FontUnicodeDrawOffsetY = reader.ReadBytes(FontNumCharacters);
			FontUnicodeKern = reader.ReadBytes(FontNumCharacters);
			FontUnicodeTpage = reader.ReadBytes(FontNumCharacters);
			
			// Closing the reader also closes the FileStream underneath it.
			reader.Close();
			FT3File.Close();
			
			int texCounter=0;
			while(texCounter < FontTpagesUsed)
			{
				texCounter++;
			}
			
			// Prepare font parallel arrays for future use
			for(Count = 0; Count < MAX_TEXTURE_PER_FT3; Count++)
			{
				// Each page gets 2048 * 12 = 24576 floats for the plain and Bold lists, and 1024 *
				// 12 = 12288 floats for the Im and ImBold lists.
				VertList[Count] = new float[MAX_DEFERRED_FONT_CHARS*12];
				UVList[Count] = new float[MAX_DEFERRED_FONT_CHARS*12];
				
				ImVertList[Count] = new float[MAX_FONT_CHARS*12];
				ImUVList[Count] = new float[MAX_FONT_CHARS*12];
				
				BoldVertList[Count] = new float[MAX_DEFERRED_FONT_CHARS*12];
				BoldUVList[Count] = new float[MAX_DEFERRED_FONT_CHARS*12];
				
				ImBoldVertList[Count] = new float[MAX_FONT_CHARS*12];
				ImBoldUVList[Count] = new float[MAX_FONT_CHARS*12];
			}
			System.Console.WriteLine(string.Format("Font {0} loaded",FNAME));
			
		}
		
	}
}
