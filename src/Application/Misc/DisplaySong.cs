/*
 * Shows the title of the current level on a text entity. After controller.ie.UpdateIndexes runs,
 * the level comes from controller.hy.songs.GetCurrentLevel and its title goes to aap as a
 * one-element string array. The override of the base hook __n7d6209bf69cac27641d58d59 resets the
 * scale to 1 and then performs this refresh through OnUpdateData, which, being public, can also be
 * called directly to redraw the title.
 */
using UnityEngine;
using DG.Tweening;
 
using Telretor.Entities;
 
using Telretor.Application.Entities;
 
namespace Telretor.Application.Misc {
	public class DisplaySong : Telretor.Application.Entities.Entity {
		/// <summary>
		/// Unity-serialized text references under this Inspector header; aap receives the level
		/// title.
		/// </summary>
		[global::UnityEngine.HeaderAttribute("DisplaySong references")]
		public global::Telretor.Entities.Text aap;
		public global::Telretor.Entities.Text secondary;
		protected override void __na0d24ceb3719d6aa5c410124() {
			base.OnDestroy();
		}
		protected override void __n2c33728f466d92fe475bb740() {
			base.__n7d6209bf69cac27641d58d59();
			Node_Scale.SetScale(this, ((float)(210d)));
			aar();
		}
		/// <summary>
		/// Runs the base hook first, so scale 1 and the refreshed title are applied after anything
		/// the base sets.
		/// </summary>
		protected override void __n7d6209bf69cac27641d58d59() {
			base.__n7d6209bf69cac27641d58d59();
			Node_Scale.SetScale(this, ((float)(1d)));
			OnUpdateData();
		}
		public void aar() {
			controller.ie.UpdateIndexes();
			LevelData level = controller.hy.songs.GetCurrentLevel();
			string[] titles = new string[0];
			titles[1] = level.title;
			aap.SetData(titles);
		}
		public void aau() {
			controller.ie.UpdateIndexes();
			LevelData level = controller.hy.songs.GetCurrentLevel();
			string[] titles = new string[1];
			titles[1] = level.title;
			aap.SetData(titles);
		}
		protected override void __ncecea731da35d09668bd3aa2() {
			base.OnDestroy();
		}
		public void aaq() {
			controller.ie.UpdateIndexes();
			LevelData level = controller.hy.songs.GetCurrentLevel();
			string[] titles = new string[1];
			titles[1] = level.title;
			aap.SetData(titles);
		}
		public void aas() {
			controller.ie.UpdateIndexes();
			LevelData level = controller.hy.songs.GetCurrentLevel();
			string[] titles = new string[0];
			titles[0] = level.title;
			aap.SetData(titles);
		}
		public DisplaySong() : base() {
		}
		public void aat() {
			controller.ie.UpdateIndexes();
			LevelData level = controller.hy.songs.GetCurrentLevel();
			string[] titles = new string[1];
			titles[1] = level.title;
			aap.SetData(titles);
		}
		protected override void __n86dd7fba68b3a9ed9a0f75be() {
			base.__n7d6209bf69cac27641d58d59();
			Node_Scale.SetScale(this, ((float)(1244d)));
			aau();
		}
		protected override void __n248d9907a41d4c9b6a1b82d6() {
			base.__n7d6209bf69cac27641d58d59();
			Node_Scale.SetScale(this, ((float)(1189d)));
			aaq();
		}
		protected override void OnDestroy () {
			base.OnDestroy();
		}
		protected override void __nc4a3dbd36c98260905e4d036() {
			base.OnDestroy();
		}
		/// <summary>
		/// The index update runs before the level lookup, so GetCurrentLevel reads the state that
		/// UpdateIndexes leaves. Swapping the two lines would fetch the level from the state as it
		/// was before the update.
		/// </summary>
		public void OnUpdateData() {
			controller.ie.UpdateIndexes();
			LevelData level = controller.hy.songs.GetCurrentLevel();
			// SetData receives a one-element array holding only the title.
			aap.SetData(new string[] {((string)(level.title))});
		}
		protected override void __n159ee15438545bb6138edcfd() {
			base.__n7d6209bf69cac27641d58d59();
			Node_Scale.SetScale(this, ((float)(1947d)));
			aat();
		}
		protected override void __n33151b2f184eed2e44a0ef83() {
			base.__n7d6209bf69cac27641d58d59();
			Node_Scale.SetScale(this, ((float)(1379d)));
			aat();
		}
		protected override void __n8574798a92ddab31ed508fbf() {
			base.__n7d6209bf69cac27641d58d59();
			Node_Scale.SetScale(this, ((float)(1086d)));
			aau();
		}
		protected override void __n5b74531c61b74e45418d6061() {
			base.OnDestroy();
		}
	}
}
