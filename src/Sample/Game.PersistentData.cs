/*
 * Saves and loads two binary records at fixed paths under /Documents: the extras record (unlock
 * flags, per-animal unlocks, claimed items, per-world progress) and the sound and music settings.
 * The files have no header or field tags, so each loader must read values in exactly the order its
 * save method writes them. When a file is missing, the loader calls the matching save, which
 * creates the file from the values already in memory and leaves them unchanged. unlockGame changes
 * a flag and writes straight away.
 */
using System;
using System.IO;

namespace Sample
{
	public partial class Game
	{
		/// <summary>
		/// Saves right after setting the flag so the unlock is on disk without waiting for another
		/// save.
		/// </summary>
		private void unlockGame(){
			extras.unlocked = UNLOCKEDVAL;
			saveExtras();
		}
		
		/// <summary>
		/// Clears only the in-memory record; the file keeps its old contents until saveExtras runs.
		/// </summary>
		private void resetExtras(){
			extras.clear();
		}
		
		private void saveExtras(){
			int i;
			FileStream stream;
			string fileName = "/Documents/extras.dat";
			stream = File.OpenWrite(fileName);
			BinaryWriter recordFile = new BinaryWriter(stream);
			// Layout: 16 data1 values, four unlock flags, 64 animal entries, four claimed-item
			// flags, six worldsProgress, six worldsFinished, then getFeatured; loadExtras reads
			// these back as 32-bit integers in this order.
			for(i=0;i<16;i++)
			{
				recordFile.Write(extras.data1[i]);
			}
			recordFile.Write(extras.unlocked);
			recordFile.Write(extras.unlockedAnimahong);
			recordFile.Write(extras.unlockedPuzzleMode);
			recordFile.Write(extras.unlockAll);

		        for(i=0;i<64;i++)
			{
				recordFile.Write(extras.unlockedAnimals[i]);
			}

			recordFile.Write(extras.claimedItems.rateMe);
			recordFile.Write(extras.claimedItems.sendToFriend);
			recordFile.Write(extras.claimedItems.likeUs);
			recordFile.Write(extras.claimedItems.checkOpenfeint);

			for(i=0;i<6;i++)
			{
				recordFile.Write(extras.worldsProgress[i]);
			}

		        for(i=0;i<6;i++)
			{
				recordFile.Write(extras.worldsFinished[i]);
			}


			recordFile.Write(extras.getFeatured);
			// Closing the writer first flushes its buffered bytes into the stream.
			recordFile.Close();
			stream.Close();
			Console.WriteLine("saved EXTRAS file!");
		}
		
		private void loadExtras(){
			int i;
			Console.WriteLine("Trying to load extras");
			
			FileStream stream;
			string fileName = "/Documents/extras.dat";
			// Only FileNotFoundException is handled; the save then writes the current extras so
			// later loads find a file.
			try{
				stream = File.OpenRead(fileName);
	        }
	        catch (FileNotFoundException ex)
	        {
				Console.WriteLine("EXTRAS file not found!");
				saveExtras();
				return;
	        }
			BinaryReader rdr = new BinaryReader(stream);
			for(i=0;i<16;i++)
			{
				extras.data1[i] = rdr.ReadInt32();
			}
			extras.unlocked = rdr.ReadInt32();
			extras.unlockedAnimahong = rdr.ReadInt32();
			extras.unlockedPuzzleMode = rdr.ReadInt32();
			extras.unlockAll = rdr.ReadInt32();
			
			for(i=0;i<64;i++)
			{
				extras.unlockedAnimals[i] = rdr.ReadInt32();
			}

			extras.claimedItems.rateMe = rdr.ReadInt32();
			extras.claimedItems.sendToFriend = rdr.ReadInt32();
			extras.claimedItems.likeUs = rdr.ReadInt32();
			extras.claimedItems.checkOpenfeint = rdr.ReadInt32();
			
			for(i=0;i<6;i++)
			{
				extras.worldsProgress[i] = rdr.ReadInt32();
			}

			for(i=0;i<6;i++)
			{
				extras.worldsFinished[i] = rdr.ReadInt32();
			}


			extras.getFeatured = rdr.ReadInt32();
			rdr.Close();
			stream.Close();
		}
		
		private void saveSettings(){
			string fileName = "/Documents/settings.dat";
			// FileMode.Create truncates, so the file holds exactly the two flags.
			FileStream stream = new FileStream(fileName, FileMode.Create);
			BinaryWriter recordFile = new BinaryWriter(stream);
			recordFile.Write (settings.soundsDisabled);
			recordFile.Write (settings.musicDisabled);
			recordFile.Close();
			stream.Close();
		}
		
		private void loadSettings(){
			FileStream stream;
			string fileName = "/Documents/settings.dat";
			Console.WriteLine("Trying to load settings");
			try{
				stream = File.OpenRead(fileName);
	        }
	        catch (FileNotFoundException ex)
	        {
				Console.WriteLine("SETTING file not found!");
				saveSettings();
				return;
	        }
			BinaryReader rdr = new BinaryReader(stream);
			// For a short file, any value read before the end is kept and the rest stay as in
			// memory; a one-byte file sets only soundsDisabled.
			try{
				settings.soundsDisabled = rdr.ReadBoolean();
				settings.musicDisabled = rdr.ReadBoolean();
			}
			catch (EndOfStreamException ex)
			{
				Console.WriteLine("SETTING file too short!");
			}
			rdr.Close();
			stream.Close();
		}
	}
}
