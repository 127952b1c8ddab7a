/*
 * Passes Android SoundPool load-complete events into C#. Java's onLoadComplete call reaches the
 * method of the same name, which hands the sample id to the callback given to the constructor.
 */
using UnityEngine;

namespace PelviNia.AndroidNativeAudio{
public class OnLoadCompleteListener : AndroidJavaProxy    {
				
				/// <summary>
				/// The callback is stored as given and called without a null check; the status
				/// argument is never read, so the id is forwarded whatever the load result.
				/// </summary>
				public System.Action<int> loadCompleteAction;public OnLoadCompleteListener(System.Action<int> callback):base("android.media.SoundPool$OnLoadCompleteListener"){loadCompleteAction=callback;}
				void onLoadComplete(AndroidJavaObject soundPool, int sampleId, int status){loadCompleteAction(sampleId);}
				void HandleLoadComplete(AndroidJavaObject soundPool, int sampleId, int status){loadCompleteAction(sampleId);}
				void NotifyLoadComplete(AndroidJavaObject soundPool, int sampleId, int status){loadCompleteAction(sampleId);}
				void RaiseLoadComplete(AndroidJavaObject soundPool, int sampleId, int status){loadCompleteAction(sampleId);}
				void ForwardLoadComplete(AndroidJavaObject soundPool, int sampleId, int status){loadCompleteAction(sampleId);}
				void SignalLoadComplete(AndroidJavaObject soundPool, int sampleId, int status){loadCompleteAction(sampleId);}
				void ReportLoadComplete(AndroidJavaObject soundPool, int sampleId, int status){loadCompleteAction(sampleId);}

			}
}
