// Plain stand-in for the PSM runtime (Sce.PlayStation.Core), not the real SDK.
using System;
using System.Diagnostics;
using System.Threading;
using Sce.PlayStation.Core.Imaging;

namespace Sce.PlayStation.Core.Graphics
{
	/// <summary>
	/// Imitates the PSM graphics types without rendering: a GraphicsContext calls PsmHost.Reset
	/// when built, resource constructors only pass their file names to PsmHost.CheckFile, and
	/// SwapBuffers waits out the rest of each 1/60 s frame before calling PsmHost.Swapped.
	/// </summary>
	public enum PixelFormat { Rgba, Rgb565, Rgba4444, Rgba5551, Depth24Stencil8 }
	public enum MultiSampleMode { None }
	public enum EnableMode { Blend, ScissorTest }
	public enum DrawMode { Triangles, TriangleStrip }
	public enum VertexFormat { Float2, Float3, Float4 }
	public enum BlendFuncMode { Add }
	public enum BlendFuncFactor { SrcAlpha, OneMinusSrcAlpha }

	public struct BlendFunc
	{
		public BlendFuncMode Mode;
		public BlendFuncFactor SrcFactor;
		public BlendFuncFactor DstFactor;

		public BlendFunc(BlendFuncMode mode, BlendFuncFactor srcFactor, BlendFuncFactor dstFactor)
		{
			Mode = mode;
			SrcFactor = srcFactor;
			DstFactor = dstFactor;
		}
	}

	public class FrameBuffer
	{
		public int Width { get { return 960; } }
		public int Height { get { return 544; } }
		public ImageRect Rectangle { get { return new ImageRect(0, 0, Width, Height); } }
	}

	// No renderer: drawing calls do nothing. SwapBuffers paces to 60 frames a second and counts frames.
	public class GraphicsContext
	{
		private static readonly Stopwatch clock = Stopwatch.StartNew();
		private readonly FrameBuffer screen = new FrameBuffer();
		private long lastSwap;

		public GraphicsContext(int width, int height, PixelFormat colorFormat, PixelFormat depthFormat, MultiSampleMode multiSampleMode)
		{
			PsmHost.Reset();
			lastSwap = clock.ElapsedTicks;
		}

		public FrameBuffer Screen { get { return screen; } }

		public void SetClearColor(float r, float g, float b, float a) { }
		public void Clear() { }
		public void Enable(EnableMode mode) { }
		public void Disable(EnableMode mode) { }
		public void SetBlendFunc(BlendFunc func) { }
		public void SetScissor(int x, int y, int w, int h) { }
		public void SetShaderProgram(ShaderProgram program) { }
		public void SetVertexBuffer(int index, VertexBuffer buffer) { }
		public void SetTexture(int index, Texture texture) { }
		public void DrawArrays(DrawMode mode, int first, int count) { }

		public void SwapBuffers()
		{
			long period = Stopwatch.Frequency / 60;
			long due = lastSwap + period;
			long now = clock.ElapsedTicks;
			if (now < due) {
				Thread.Sleep((int)((due - now) * 1000 / Stopwatch.Frequency));
				while (clock.ElapsedTicks < due) Thread.SpinWait(100);
				lastSwap = due;
			} else {
				lastSwap = now;
			}
			PsmHost.Swapped();
		}
	}

	public abstract class Texture
	{
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// Unlike the PSM SDK, which loads the image here, this stub reads no pixel data.
		/// </summary>
		public Texture2D(string fileName, bool mipmap, PixelFormat format)
		{
			PsmHost.CheckFile(fileName);
		}
	}

	public class ShaderProgram
	{
		public ShaderProgram(string fileName)
		{
			PsmHost.CheckFile(fileName);
		}

		public void SetUniformBinding(int index, string name) { }
		public void SetUniformValue(int index, ref Matrix4 value) { }
	}

	public class VertexBuffer
	{
		public VertexBuffer(int vertexCount, int indexCount, params VertexFormat[] formats) { }

		public void SetVertices(int stream, Array vertices, int to, int from, int count) { }
		public void SetIndices(ushort[] indices, int to, int from, int count) { }
	}
}
