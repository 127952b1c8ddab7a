/*
 * Keeps the song catalogue and plays the chosen song through one AudioSource. LoadListSong reads
 * the song list from a remote config string or, if that is empty, from bundled JSON, and turns
 * each entry into a LevelData; GetCurrentLevel then picks one by the active song index.
 * DownloadSong stores a callback, loads the clip either from the app package or through a download
 * popup, seeks to the level's start and then calls the callback. Pause, finish, lose, revive and
 * store all route to OnPause, which fades out and keeps the playback position.
 */
namespace Telretor.Application
{
    using DG.Tweening;
    using Telretor.Application.Entities;
    using Telretor.Audio;
    using Telretor.Entities;
    using Telretor.Platform;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class ControllerSongs : Entity
    {
        /// <summary>
        /// Filled by LoadListSong in config order, and indexed by the active song index in
        /// GetCurrentLevel.
        /// </summary>
        [HideInInspector]
        public List<LevelData> levels = new List<LevelData>();
        public AudioSource audioSource;
        private int MusicID;
        [HideInInspector]
        public SongList songconfig;
        [HideInInspector]
        public SongList songlist;
        /// <summary>
        /// Playback position saved by OnPause and written back once the fade-out completes.
        /// </summary>
        private float timeSeek;
        public Texts texts;
        /// <summary>
        /// Callback set by DownloadSong and run by OnLoadSongFinish once a clip is ready; a later
        /// DownloadSong replaces it.
        /// </summary>
        private System.Action action;

        public ControllerSongs()
        {
        }

        public SongList LoadSongFromText(string text)
        {
            // JsonUtility only parses a JSON object at the top level, so a bare array such as
            // [{...}] is wrapped as {"data": [{...}]} to fill SongList.data.
            SongList songList = JsonUtility.FromJson<SongList>(string.Format("{{ \"{0}\": {1}}}", "data", text));
            return songList;
        }

        public void LoadListSong()
        {
            string text = Telretor.Platform.Firebase.GetString(Settings.GetSongConfig());
            // An empty remote value falls back to the bundled song structure.
            if (text.Length > 0)
            {
                songconfig = controller.hy.songs.LoadSongFromText(text);
            }
            else
            {
                songconfig = Json.Get<SongList>("structure.songs");
            }
            // Cleared first so that calling this again replaces the list instead of appending
            // duplicates.
            levels.Clear();
            foreach (SongInfo songInfo in songconfig.data)
            {
                LevelData levelData = new LevelData();
                levelData.id = songInfo.ID;
                levelData.title = songInfo.Name;
                // The download URL is the fixed base plus the entry's Path, and the same Path is
                // kept as the local filename.
                levelData.url = "https://cdn.example/Songs/"+songInfo.Path;
                levelData.duration = songInfo.Duration;
                levelData.bpm = songInfo.BMP;
                levelData.filename = songInfo.Path;
                levelData.start = songInfo.Starttime;
                levelData.unlockType = songInfo.UnlockType;
                levels.Add(levelData);
            }
        }

        protected override void OnStart()
        {
        }

        public LevelData GetCurrentLevel()
        {
            // Throws when the active song index is outside levels, for example before
            // LoadListSong has run.
            return this.levels[controller.ie.indexes.songActive];
        }

        public virtual void OnStore()
        {
            OnPause();
        }

        private IEnumerator LoadEditorMode(string path)
        {
            Debug.Log("Path:" + path);
            WWW www = new WWW(path);
            yield return www;
            // The clip is taken only after the request has finished, and the request is disposed
            // before the level is prepared.
            audioSource.clip = www.GetAudioClip();
            www.Dispose();
            OnLoadSongFinish();
        }
        private void OnLoadSongFinish()
        {  
            // The plate is reset and the clip is moved to the level's start before the callback
            // runs, so the caller gets a song that is ready to play.
            Reset();
            audioSource.time = GetCurrentLevel().start;
            if (controller.ii.process.visibility.isActive)
            {
                // If the process popup is showing, the callback waits until the popup has finished
                // hiding.
                controller.ii.process.Hide(() =>
                {
                    if (action != null)
                        action();
                });
            }
            else
            {
                if (action != null)
                    action();
            }
        }
        private void LoadSong()
        {
            // Indexes are refreshed first, so every GetCurrentLevel call below reads the newly
            // chosen song.
            controller.ie.UpdateIndexes();
            int songId = GetCurrentLevel().id;
            // Songs with id 2 or lower ship inside the application package and are read through a
            // jar: URL; all others are downloaded.
            if (songId <= 2)
            {
                string path = "jar:file://" + UnityEngine.Application.dataPath + "!/assets/" + GetCurrentLevel().filename;
                // The packaged file is loaded from the jar path once the popup reports it, so
                // OnLoadSongFinish and the stored action run on this branch too.
                controller.ii.process.Show(Telretor.Application.Popups.Process.EType.LOADING, (bool state, string loadedPath) =>
                {
                   StartCoroutine(LoadEditorMode(path));
                }, GetCurrentLevel().id, path);
            }
            else
            {
                string url = GetCurrentLevel().url;
                controller.ii.process.Show(Telretor.Application.Popups.Process.EType.DOWNLOAD, (bool state, string path) =>
                {
                    // Only the finished download (true) reports the file's path; progress and
                    // failure report false, so nothing is loaded and the stored action is not called.
                    if(state)
                    {
                        Debug.Log("url + path" + path);
                        StartCoroutine(LoadEditorMode("file:///" + path));
                    }
                }, GetCurrentLevel().id, url);
            }
        }
        private void loaded(int musicId)
        {
            OnLoadSongFinish();
        }

        public void DownloadSong(System.Action action = null)
        {
            // Must be stored before LoadSong, because the load can finish asynchronously and then
            // reads this field.
            this.action = action;
            LoadSong();
        }

        public virtual void OnGame()
        {
            try
            {
                // Sequences a fade from volume 0 to 1 over 1 second; any exception is logged
                // instead of propagated.
                this.Sequence(new Tween[]{
                    this.Finish(delegate
                    {
                        Music.Fade(this.audioSource, 1.0, 0.0, 1.0, delegate(AudioSource source)
                        {
                        });
                    })
                });
            }
            catch(Exception exception)
            {
                Debug.LogException(exception, this);
            }
        }

        private void Release()
        {
            Music.Stop(this.audioSource);
        }
        public virtual void OnFinish()
        {
            try
            {
                this.OnPause();
            }
            catch(Exception exception)
            {
                Debug.LogException(exception, this);
            }
        }

        public virtual void OnPause()
        {
            try
            {
                // The position is taken before the fade starts, so the fade cannot move the point
                // where a later Resume starts.
                this.timeSeek = audioSource.time;
                Music.Fade(this.audioSource, 1.0, 1.0, 0.0, delegate(AudioSource source)
                {
                    this.audioSource.time = this.timeSeek;
                    this.audioSource.Pause();

                });
            }
            catch(Exception exception)
            {
                Debug.LogException(exception, this);
            }
        }

        private void UpdateSeek()
        {
            // Moves the clip to the time of the current plate position.
            this.audioSource.time = GetCurrentPosition().time;
        }

        public virtual void Resume()
        {
            try
            {
                Music.Play(this.audioSource, 1.0, 1.0);
            }
            catch(Exception exception)
            {
                Debug.LogException(exception, this);
            }
        }

        public virtual void OnRevive()
        {
            OnPause();
        }

        public virtual void OnLose()
        {
            OnPause();
        }

        public float GetAudioTime()
        {
            // Time measured from the level's start offset; for example, with start 12.5 and clip
            // time 20 the result is 7.5.
            return audioSource.time - GetCurrentLevel().start;
        }
        public void PrintInfo(float time)
        {
            // Shows how far the given time is from the clip time; for example, 10.2 against 10.0
            // shows 0.2.
            texts.time.SetData(time - audioSource.time+"");
            Debug.Log("Time " + time + "  Audio Time " + audioSource.time + " "  + (time - audioSource.time));
        }

        private Telretor.Application.Entities.PlatePosition GetCurrentPosition()
        {
            return controller.ic.tu.plate.um;
        }

        public virtual void Reset()
        {
            controller.ic.tu.plate.ResetToFirst();
        }

        public void CheckAndRepeat()
        {
            // Duration is compared with the absolute clip time; for example, with duration 180, a
            // time of 179.6 gives 180.1, so playback rewinds to the start and plays again.
            if (audioSource.time + 0.5 > GetCurrentLevel().duration)
            {
                audioSource.time = GetCurrentLevel().start;
                Music.Play(audioSource, 1, 1);
            }
        }

        public void ResetTimeSong()
        {
            audioSource.time = GetCurrentLevel().start;
        }

        /// <summary>
        /// Serializable so the time text field can be assigned in the inspector.
        /// </summary>
        [Serializable]
        public struct Texts
        {
            public Text time;
        }
    }
}
