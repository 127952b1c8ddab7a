/*
 * Checks the start of a game and song loading through the Play harness: the packaged song's clip
 * length is compared with its WAV header, a store song is chosen by clicking its tile twice, and a
 * failed download is staged by pointing SongServer.Folder at the temp folder.
 */
using System;
using System.IO;
using Telretor.Application;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StartTests
	{
		/// <summary>
		/// Click command for the song tile in list row 2; tests click it once to select the song
		/// and again to load it.
		/// </summary>
		const string Song3 = "click Controller/screens/store/tabs2/section/listview/ContainerTrans/reference.store.row#2/aco0";

		/// <summary>The WAV's length in seconds from its header (data size / byte rate).</summary>
		static float WavLength(string path)
		{
			byte[] b = File.ReadAllBytes(path);
			// Reads the data chunk size at byte 40 and the byte rate at byte 28, which holds for
			// the canonical 44-byte header; e.g. 1,764,000 data bytes at 176,400 bytes per second
			// give 10 seconds.
			return BitConverter.ToInt32(b, 40) / (float)BitConverter.ToInt32(b, 28);
		}

		[Fact]
		public void StartLoadsThePackagedSongAndEntersGame()
		{
			var p = new Play();
			p.Run("wait 2");

			Assert.Equal(Controller.e.GAME, p.controller.ik);
			AudioClip clip = p.controller.hy.songs.audioSource.clip;
			Assert.NotNull(clip);
			Assert.Equal(WavLength(Path.Combine(UnityEngine.Application.streamingAssetsPath, "song1.wav")), clip.length, 3);
			Assert.Contains("displaySong/text: Quiet Start", p.Show());
		}

		[Fact]
		public void ASelectedSongDownloadsFromTheServerAndPlaysAtItsBpm()
		{
			var p = new Play();
			p.Run("wait 2", "click Controller/screens/game/buttons/store", "wait 2", Song3, "wait 1", Song3, "wait 3");

			ControllerSongs songs = p.controller.hy.songs;
			Assert.Equal(Controller.e.GAME, p.controller.ik);
			Assert.Equal("song3", songs.audioSource.clip.name);
			// The compared value must equal seconds per beat: at 120 bpm, 60 / 120 = 0.5, checked
			// to four decimal places.
			Assert.Equal(60f / songs.GetCurrentLevel().bpm, p.controller.ic.tu.plate.ue, 4);
			Assert.Contains("displaySong/text: Empty Hall", p.Show());
		}

		[Fact]
		public void AFailedDownloadLoadsNothingAndStartsNoRound()
		{
			string folder = StandIns.Services.SongServer.Folder;
			var p = new Play();
			p.Run("wait 2", "click Controller/screens/game/buttons/store", "wait 2", Song3, "wait 1");
			try
			{
				// The temp folder holds no song file, so the second click's download fails;
				// finally restores the folder so other tests still download.
				StandIns.Services.SongServer.Folder = Path.GetTempPath();
				p.Run(Song3, "wait 3");
			}
			finally
			{
				StandIns.Services.SongServer.Folder = folder;
			}
			// The progress and failure reports carry no file, so the clip stays and the round never starts.
			Assert.Equal("song1", p.controller.hy.songs.audioSource.clip.name);
			string shown = p.Show();
			Assert.Contains("popup process", shown);
			Assert.DoesNotContain("screen game", shown);
		}
	}
}
