/*
 * Reports the audio session ID of each MediaPlayer that finishes to the stored delegate.
 */
using UnityEngine;
using System;

namespace PelviNia.AndroidNativeAudio
{
    public class OnCompletionListener : AndroidJavaProxy
    {
        public Action<int> listener;

        public OnCompletionListener(Action<int> updateListener) : base("android.media.MediaPlayer$OnCompletionListener")
        {
            listener = updateListener;
        }

        /// <summary>
        /// The proxy finds this method by name, so keep its spelling.
        /// </summary>
        void onCompletion(AndroidJavaObject obj) { listener(obj.Call<int>("getAudioSessionId")); }

    }
}
