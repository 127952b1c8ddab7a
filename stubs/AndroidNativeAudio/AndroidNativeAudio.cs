// Stands in for the "Android Native Audio" plug-in (global AndroidNativeAudio and ANAMusic): plays nothing on this
// machine; loads hand out sound ids, plays hand out stream ids.
using System;

public static class AndroidNativeAudio
{
	static int sounds, streams;

	public static void makePool(int maxStreams = 16) { }

	public static int load(string audioFile, bool usePersistentDataPath = false, Action<int> callback = null)
	{
		int id = ++sounds;
		callback?.Invoke(id);
		return id;
	}

	public static int play(int fileID, float leftVolume = 1, float rightVolume = -1, int priority = 1, int loop = 0, float rate = 1) => ++streams;
}

public static class ANAMusic
{
	public static void OnApplicationPause(bool pause) { }
}
