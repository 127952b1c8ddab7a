/*
 * Serializable song record; BMP and Duration are integers here, while the matching LevelData
 * fields are floats.
 */
using System;
using UnityEngine;

namespace Telretor.Application
{
	[Serializable]
	public class SongInfo
	{
		public int ID;

		public string Name;

		public string Path;

		public int BMP;

		public float Starttime;

		public int Duration;

		public int Value;

		public string UnlockType;
	}
}
