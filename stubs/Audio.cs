// Plain stand-in for the PSM runtime (Sce.PlayStation.Core), not the real SDK.
using System;
using System.IO;

namespace Sce.PlayStation.Core.Audio
{
	public enum SoundStatus { Stopped, Playing }

	// Nothing is heard. A sound counts as playing, after Play(), for the length of its WAV data
	// (in frames of 1/60 s, by the SwapBuffers count), or until Stop() when looping.
	public class Sound : IDisposable
	{
		internal readonly long LengthInFrames;

		public Sound(string filename)
		{
			PsmHost.CheckFile(filename);
			LengthInFrames = WavFrames(filename);
		}

		public SoundPlayer CreatePlayer()
		{
			return new SoundPlayer(this);
		}

		public void Dispose() { }

		// Length of a RIFF/WAVE file's "data" chunk, in 1/60 s frames (at least 1); 1 if unreadable.
		private static long WavFrames(string filename)
		{
			try {
				using (var r = new BinaryReader(File.OpenRead(filename))) {
					if (new string(r.ReadChars(4)) != "RIFF") return 1;
					r.ReadInt32();
					if (new string(r.ReadChars(4)) != "WAVE") return 1;
					long byteRate = 0;
					while (r.BaseStream.Position + 8 <= r.BaseStream.Length) {
						string id = new string(r.ReadChars(4));
						long size = r.ReadUInt32();
						long next = r.BaseStream.Position + size + (size & 1);
						if (id == "fmt " && size >= 12) {
							r.ReadInt16();
							r.ReadInt16();
							r.ReadInt32();
							byteRate = r.ReadInt32();
						} else if (id == "data" && byteRate > 0) {
							return Math.Max(1, (long)Math.Ceiling(size * 60.0 / byteRate));
						}
						r.BaseStream.Position = next;
					}
				}
			} catch (Exception) {
			}
			return 1;
		}
	}

	public class SoundPlayer : IDisposable
	{
		private readonly Sound sound;
		private bool playing;
		private long startSwap;

		internal SoundPlayer(Sound sound)
		{
			this.sound = sound;
			Volume = 1.0f;
		}

		public float Volume { get; set; }
		public bool Loop { get; set; }

		public SoundStatus Status
		{
			get {
				if (playing && !Loop && PsmHost.TotalSwaps - startSwap >= sound.LengthInFrames) playing = false;
				return playing ? SoundStatus.Playing : SoundStatus.Stopped;
			}
		}

		public void Play()
		{
			playing = true;
			startSwap = PsmHost.TotalSwaps;
		}

		public void Stop()
		{
			playing = false;
		}

		public void Dispose()
		{
			playing = false;
		}
	}

	public class Bgm : IDisposable
	{
		public Bgm(string filename)
		{
			PsmHost.CheckFile(filename);
		}

		public BgmPlayer CreatePlayer()
		{
			return new BgmPlayer();
		}

		public void Dispose() { }
	}

	public class BgmPlayer : IDisposable
	{
		internal BgmPlayer() { }

		public bool Loop { get; set; }

		public void Play() { }
		public void Stop() { }
		public void Dispose() { }
	}
}
