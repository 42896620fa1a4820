/*
 * Defines TEXTURE_HANDLE, which loads a resource image into a Texture2D in one of four pixel
 * formats picked by a numeric code. A failed load is recorded as a null handle, which isSet
 * reports. The file also declares an empty lime class.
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
	////////////////////////////////////////////////////////////////
	/// TEXTURE HANDLE STRUCTURE
	public class TEXTURE_HANDLE
	{
		// Needed for Lime
		public int id;
		/// <summary>
		/// This counter is shared by every instance, and each loading constructor call advances it
		/// by one.
		/// </summary>
		private static int nextId = 1;
		public string Name;
		public string DataName;
		public Texture2D handle;
		public long WantLighting;
		public long width;
		public long height;
		public long bits;
		public long IsFullBright;
		public long Format;
		public long Mipmaps;
		public long Showing;
		public float MipMapBias;
		public float LightmapBrightness;
		public float AAValue;
		public float Anisotropic;
		public float ES1LightmapBrightness;
		
		public TEXTURE_HANDLE()
		{					
		}
		
		public TEXTURE_HANDLE (string fileName, int colourFormat, int useMipmaps, int index)
		{
			string path = "/Application/resources/" + fileName;

			Name = fileName;
			bool mipmaps = false;

			if (useMipmaps != 0) {
				mipmaps = true;	
			}

			// Replace is case-sensitive and changes every "TGA" in the whole path. For example,
			// ".../LOGO.TGA" becomes ".../LOGO.png", but a lowercase ".tga" is left unchanged.
			var newname = path.Replace("TGA", "png");

			// The old counter value is taken before the increment and then wrapped, so the first
			// id is 1 and the 10000th is 0.
			id = nextId++%10000;
			handle = null;
			
			GC.Collect(); // run garbage collector. Only this will release allocated managed memory.
			
			try {
				// Only codes 0, 2, 3 and 5 create a texture. Any other code leaves the handle
				// null, and the constructor then logs that the texture cannot be loaded.
				if(colourFormat==0)
					handle = new Texture2D(newname, mipmaps, PixelFormat.Rgba);
				else if(colourFormat==2)
					handle = new Texture2D(newname, mipmaps, PixelFormat.Rgb565);
				else if(colourFormat==3)
					handle = new Texture2D(newname, mipmaps, PixelFormat.Rgba4444);
				else if(colourFormat==5)
					handle = new Texture2D(newname, mipmaps, PixelFormat.Rgba5551);
			}
			catch (OutOfMemoryException) {
				// Only out-of-memory and missing-file errors are caught, so any other exception
				// from Texture2D leaves the constructor.
				handle = null;
			}
			catch (FileNotFoundException) {
				Console.WriteLine(string.Format("Texture {0} not found!",newname));
				handle = null;
			}
			
			if (handle != null) {
				Console.WriteLine(string.Format("Loaded texture {0}",newname));
			}
			else
				Console.WriteLine(string.Format("Cannot load texture {0}",newname));
		}
		/// <summary>
		/// Returns false whenever the constructor failed to create a texture, and also for handles
		/// built with the empty constructor.
		/// </summary>
		public bool isSet()
		{
			if(handle==null)
				return false;
			
			return true;
		}
	
		
	}
	/// <summary>
	/// This class is used to instance variables from the render engine
	/// </summary>
	public class lime
	{
		public lime ()
		{
		}
	}
}
