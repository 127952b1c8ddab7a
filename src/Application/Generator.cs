using System;
using UnityEngine;

namespace Telretor.Application
{
	/// <summary>
	/// Builds the tower: while a round is played the plate generator places plates below the ball,
	/// as long as its cursor is within tv of the ball.
	/// </summary>
	public class Generator : StateEntity
	{
		[Serializable]
		public class Parts
		{
			public Telretor.Application.Generators.Plate plate;
		}

		[Header("Generator references")]
		public Generator.Parts tu;

		/// <summary>
		/// How far (vertically, in play-content units) ahead of the ball plates are placed.
		/// </summary>
		[Header("Generator settings")]
		public float tv = 60f;

		/// <summary>
		/// A fresh round starts the tower again from the top and turns generation on.
		/// </summary>
		public virtual void OnGame()
		{
			tu.plate.Reset();
			tu.plate.isActive = true;
		}

		/// <summary>
		/// A lost round stops generation; a revive turns it back on.
		/// </summary>
		public virtual void OnLose()
		{
			tu.plate.isActive = false;
		}

		public virtual void Reset()
		{
			tu.plate.Reset();
		}

		/// <summary>
		/// Each frame of play adds plates until the cursor is tv below the ball; each plate moves
		/// the cursor one gap further down.
		/// </summary>
		public virtual void UpdateGame()
		{
			while (tu.plate.State())
			{
				tu.plate.Create();
			}
		}
	}
}
