/*
 * A plain vector of four floats. The four-argument constructor stores r, g, b and a into x, y, z
 * and w, in that order.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;


namespace Sample
{
/// <summary>
	/// Vector 4
	/// </summary>
	public class limeVECTOR4
	{
		public float x;
		public float y;
		public float z;
		public float w;
		
		public limeVECTOR4()
		{			
		}
		
		public limeVECTOR4(float r, float g, float b, float a)
		{
			x = r;
			y = g;
			z = b;
			w = a;
		}
	}
}
