using UnityEngine;

namespace Telretor.Platform
{
	/// <summary>Bundled data: a JSON text asset in Resources read into an object.</summary>
	public static class Json
	{
		/// <summary>Reads Resources/name as JSON into a T; default when there is no such asset.</summary>
		public static T Get<T>(string name)
		{
			var asset = Resources.Load<TextAsset>(name);

			if (asset == null)
			{
				return default(T);
			}

			return JsonUtility.FromJson<T>(asset.text);
		}
	}
}
