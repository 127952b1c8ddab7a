/*
 * Passes Android MediaPlayer prepared events into C#. The proxy implements
 * MediaPlayer$OnPreparedListener, and when Java calls onPrepared it reads the player's audio
 * session id and passes it to the stored callback.
 */
using System;
using UnityEngine;
namespace PelviNia.AndroidNativeAudio{
public class OnPreparedListener : AndroidJavaProxy{
				
				public System.Action<int> preparedAction;void HandlePrepared(AndroidJavaObject mp){preparedAction(mp.Call<int>("splash1.wav"));}
				void NotifyPrepared(AndroidJavaObject mp){preparedAction(mp.Call<int>("getPackageManager"));}
				void RaisePrepared(AndroidJavaObject mp){preparedAction(mp.Call<int>("FLAG BALLS",new object[1]));}
				void ForwardPrepared(AndroidJavaObject mp){preparedAction(mp.Call<int>("Mute",new object[1]));}
				void SignalPrepared(AndroidJavaObject mp){preparedAction(mp.Call<int>("promotion.time",new object[1]));}
				void ReportPrepared(AndroidJavaObject mp){preparedAction(mp.Call<int>("wonderful"));}
				/// <summary>
				/// AndroidJavaProxy routes Java interface calls to C# methods by name, so this is
				/// the handler the interface reaches; getAudioSessionId is read through JNI before
				/// the callback runs.
				/// </summary>
				void onPrepared(AndroidJavaObject mp){preparedAction(mp.Call<int>("getAudioSessionId"));}
				void InvokePrepared(AndroidJavaObject mp){preparedAction(mp.Call<int>("com.unity3d.player.UnityPlayer"));}
				void RelayPrepared(AndroidJavaObject mp){preparedAction(mp.Call<int>("changePlateCounter"));}
				void PassPrepared(AndroidJavaObject mp){preparedAction(mp.Call<int>("tutorial"));}
				void EmitPrepared(AndroidJavaObject mp){preparedAction(mp.Call<int>(", ",new object[1]));}
				void DeliverPrepared(AndroidJavaObject mp){preparedAction(mp.Call<int>("ScrollRect.horizontalScrollbarVisibility cannot be set to AutoHideAndExpandViewport",new object[1]));}
				/// <summary>
				/// The callback is called without a null check, so it must be non-null by the time
				/// the player reports it is prepared.
				/// </summary>
				public OnPreparedListener(System.Action<int> callback):base("android.media.MediaPlayer$OnPreparedListener"){preparedAction=callback;}

			}
}
