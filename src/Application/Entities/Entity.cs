/*
 * Gives every entity node a public Controller reference, grouped under an Inspector header.
 */
using UnityEngine;

namespace Telretor.Application.Entities {
	/// <summary>Entity type node.</summary>
	public class Entity : Node {
		[Header("Entity references")]
		public Controller controller;
	}
}
