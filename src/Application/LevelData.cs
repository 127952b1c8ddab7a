/*
 * Serializable level record; bpm and duration start at 100 and 97 unless loaded data replaces
 * them.
 */
using System;
using UnityEngine;

namespace Telretor.Application
{
	[Serializable]
	public class LevelData
	{
		public int id;

		public string title;

		public string url;

		public string filename;

		public float start;

		public string unlockType;

		public float bpm = 100f;

		public float duration = 97f;
	}
}
