// Stands in for the "Android Native Audio" plug-in (global AndroidNativeAudio and ANAMusic): plays nothing on this
// machine; loads hand out sound ids, plays hand out stream ids.
using System;

public static class AndroidNativeAudio
{
	static int sounds, streams;

	public static void makePool(int maxStreams) { }

	public static int load(string audioFile, bool usePersistentDataPath, Action<int> callback)
	{
		int id = ++sounds;
		callback?.Invoke(id);
		return id;
	}

	public static int play(int fileID, float leftVolume, float rightVolume, int priority, int loop, float rate) => ++streams;
}

public static class ANAMusic
{
	public static void OnApplicationPause(bool pause) { }
}
