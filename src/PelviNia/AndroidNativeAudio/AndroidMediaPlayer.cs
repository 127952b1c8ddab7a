/*
 * Pairs one native Android player object with its loop settings and its paused and playing flags.
 */
using UnityEngine;

namespace PelviNia.AndroidNativeAudio
{
    public class AndroidMediaPlayer
    {
        public AndroidJavaObject player_instance;
        public int loopAmount;
        public bool isLooping;
        public bool isPaused;
        public bool isPlaying;

        public AndroidMediaPlayer(AndroidJavaObject obj_player, int amountToLoop, bool loop)
        {
            player_instance = obj_player;
            loopAmount = amountToLoop;
            isLooping = loop;
            // A new wrapper always starts as neither paused nor playing, whatever state the player
            // is in.
            isPaused = false;
            isPlaying = false;
        }
    }
}
