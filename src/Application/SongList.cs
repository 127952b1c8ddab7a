/*
 * Holds an array of SongInfo records under one data field.
 */
using System;
using UnityEngine;

namespace Telretor.Application
{
	[Serializable]
	public class SongList
	{
		public SongInfo[] data;
	}
}
