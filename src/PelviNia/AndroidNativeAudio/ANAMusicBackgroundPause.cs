/*
 * Forwards the app's pause and resume events to ANAMusic.OnApplicationPause.
 */
using UnityEngine;

namespace PelviNia.AndroidNativeAudio
{
    public class ANAMusicBackgroundPause : MonoBehaviour
    {
        void OnApplicationPause(bool b) { ANAMusic.OnApplicationPause(b); }
    }
}
