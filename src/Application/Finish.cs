/*
 * Runs the finish screen. Showing it dims the main layer and animates in a score, a decoration, a
 * close button and two nodes, while bdm drains its progress from 1 to 0 over four seconds. When
 * that countdown ends, OnClose fades a background curtain in, hides the screen, and passes
 * RestartGame to Hide; RestartGame fades the curtain back out, resets game flags and the song
 * time, and calls ChangeState. Hiding fades every element out, stops the revive sound, and
 * destroys the screen after a short delay.
 */
using UnityEngine;
using System;
using Telretor.Interface;
using Telretor.Audio;
using DG.Tweening;
using Telretor.Storage;
using Telretor.Entities;

namespace Telretor.Application
{
	namespace Screens
	{
		public class Finish : Screen
		{
			[Header( "Revive references" )]
			public Buttons	bdj;
			public Texts	bdk;
			public Node		bdl;
			public Node		bdm;

			[Header( "Revive audio references" )]
			public Application.Screens.Finish.Audio bdn;

			#region Nested type: Audio

			[Serializable]
			public struct Audio
			{
				public AudioSource	revive;
			}

			#endregion

			#region Nested type: Buttons

			[Serializable]
			public struct Buttons
			{
				public Telretor.Entities.Button	close;
			}

			#endregion

			#region Nested type: Texts

			[Serializable]
			public struct Texts
			{
				public Telretor.Entities.Text score;
				public Telretor.Entities.Text decoration;
			}

			#endregion

			/// <summary>
			/// Runs when CustomHide's 0.3 second delay ends: the screen is destroyed, then OnHide
			/// also destroys the close button.
			/// </summary>
			private void OnHideFinished ()
			{
				this.Destroy(true);
				this.OnHide();
			}
			
			public override void __n3dbaab78096f7df16df457a1 ()
			{
				base.OnShow();
			}

			public override void OnHide ()
			{
				base.OnHide ();
				bdj.close.Destroy(true);
			}

			public override bool CustomShow ()
			{
				// Dims bkk.ie.main to 0.8 over 0.25 seconds before this screen's own elements are
				// created.
				bkk.ie.main.Sequence( Tweener_Color.Fade( bkk.ie.main, ( float )0.25f, ( float )0.8f ) );
				this.Create(true);
				this.OnShow();
				bdk.score.Create(true);
				// The score text gets a one-element array holding bkk.ib.ku.lh.lc. It starts at y
				// -300 and moves down by 100 with an elastic ease over 0.6 seconds.
				bdk.score.SetData( new int[] { bkk.ib.ku.lh.lc } );
				bdk.score.SetFade( ( float )1 );
				bdk.score.SetPosition( 0, -300 );
				bdk.score.Spawn( bdk.score.Sequence( Tweener_Delay.Delay( bdk.score, ( float )0f ) , Tweener_Move.MoveBy( bdk.score, ( float )0.6f, ( float )0f, -100 ) .SetEase( Ease.OutElastic, 0f, 0.6f ) ) );
				bdk.decoration.Create(true);
				bdk.decoration.SetFade( ( float )1 );
				// The decoration starts at scale 0 and grows to 1 after a 0.7 second delay, so it
				// lands after the score's 0.6 second move.
				bdk.decoration.SetScale( ( float )0f );
				bdk.decoration.Spawn( bdk.decoration.Sequence( Tweener_Delay.Delay( bdk.decoration, ( float )0.7f ) , Tweener_Scale.Scale( bdk.decoration, ( float )0.6f, ( float )1f ) .SetEase( Ease.OutElastic, 0f, 0.6f ) ) );
				bdj.close.Create(true);
				bdj.close.SetFade( ( float )0f );
				bdj.close.SetPosition( 0f, ( float )400f );
				// Interactions stay off while the button fades in. The Finish step turns them on
				// about 1.1 seconds in (0.5 delay plus 0.6 fade), so an invisible button can't be
				// pressed.
				bdj.close.SetInteractions( false );
				bdj.close.Spawn( bdj.close.Sequence( Tweener_Delay.Delay( bdj.close, ( float )0.5f ) , Tweener_Color.Fade( bdj.close, ( float )0.6f, ( float )1 ) .SetEase( Ease.OutElastic, 0f, 0.6f ) , Tweener_Misc.Finish( bdj.close, ()=>{ ( ( Screens.Finish )this ).EnableClose (); }) ) );
				bdl.Create(true);
				bdl.SetFade( ( float )0f );
				bdl.SetRotation( ( float )0f );
				// Two sequences run on bdl. One fades it to 0.3; the other rotates it endlessly
				// with LoopType.Incremental, so each loop continues from where the last one ended.
				bdl.Spawn( bdl.Sequence( Tweener_Delay.Delay( bdl, ( float )0.5f ) , Tweener_Color.Fade( bdl, ( float )0.6f, ( float )0.3f ) .SetEase( Ease.OutElastic, 0f, 0.6f ) ) , bdl.Sequence( Tweener_Rotate.RotateBy( this.bdl, ( float )1f, 0, ( float )0f, ( float )10f ) , Tweener_Misc.Loops( this.bdl, LoopType.Incremental ) ) );
				bdm.Create(true);
				bdm.SetFade( ( float )0f );
				bdm.SetProgress( ( float )1f );
				// After the 0.6 fade, progress drains from 1 to 0 over 4 seconds. Its end calls
				// OnCountdownFinished, which closes the screen with no player input.
				bdm.Spawn( bdm.Sequence( Tweener_Color.Fade( this.bdm, ( float )0.6f, ( float )1f ) .SetEase( Ease.OutElastic, 0f, 0.6f ) , Tweener_Progress.Progress( this.bdm, ( float )4, ( float )0f ) , Tweener_Misc.Finish( bdm, ()=>{ ( ( Screens.Finish )this ).OnCountdownFinished (); }) ) );
				return true;
			}
			
			public override void __ne84d65810873529dcced61eb ()
			{
				base.OnHide ();
				bdj.close.Destroy(true);
			}
			
			public override bool CustomHide ()
			{
				// StopTweens ends the show animations first, including bdl's endless rotation,
				// before the 0.2 second fade-outs start.
				bdk.decoration.StopTweens( false );
				bdk.decoration.Sequence( Tweener_Color.Fade( bdk.decoration, ( float )0.2f, ( float )0f ) );
				bdl.StopTweens( false );
				bdl.Sequence( Tweener_Color.Fade( bdl, ( float )0.2f, ( float )0f ) );
				bdm.StopTweens( false );
				bdm.Sequence( Tweener_Color.Fade( bdm, ( float )0.2f, ( float )0f ) );
				// Disabling the close button first stops a second press from starting another
				// close during the exit animation.
				bdj.close.SetInteractions( false );
				bdj.close.StopTweens( false );
				bdj.close.Spawn( bdj.close.Sequence( Tweener_Delay.Delay( bdj.close, ( float )0f ) , Tweener_Move.MoveBy( bdj.close, ( float )0.2f, ( float )0f, -100 ) .SetEase( Ease.InElastic, 0f, 0.6f ) ) , bdj.close.Sequence( Tweener_Delay.Delay( bdj.close, ( float )0f ) , Tweener_Color.Fade( bdj.close, ( float )0.2f, ( float )0f ) .SetEase( Ease.InElastic, 0f, 0.6f ) ) );
				Telretor.Audio.Sound.Stop (bdn.revive);
				// The 0.3 second wait outlasts the 0.2 second fades before OnHideFinished tears
				// the screen down.
				this.Sequence( Tweener_Delay.Delay( this, ( float )0.3f ) , Tweener_Misc.Finish( this, ()=>{ ( ( Screens.Finish )this ).OnHideFinished (); }) );
				return true;
			}
			
			public override void __nd0dd5213ab7ee56a14ef835e ()
			{
				base.OnShow ();
			}
			
			private void EnableClose ()
			{
				bdj.close.SetInteractions( true );
			}
			
			public override void __n633592f6df5035e40c42f4fa ()
			{
				base.OnShow();
			}
			
			public virtual void OnClose ()
			{
				bkk.ie.background.Create(true);
				bkk.ie.background.StopTweens( false );
				// The curtain is created and fades to full opacity in 0.2 seconds. Only then does
				// OnCurtainShown hide this screen, so the reset happens behind it.
				bkk.ie.background.Sequence( Tweener_Color.Fade( bkk.ie.background, ( float )0.2f, ( float )1f ) , Tweener_Misc.Finish( bkk.ie.background, ()=>{ ( ( Screens.Finish )this ).OnCurtainShown (); }) );
			}
			
			private void OnCurtainShown ()
			{
				this.Hide( ()=>{ ( ( Application.Screens.Finish )this ).RestartGame (); } );
			}
			
			private void DestroyCurtain ()
			{
				bkk.ie.background.Destroy(true);
			}
			
			private void RestartGame ()
			{
				// The curtain fade-out starts first and destroys the curtain when it finishes. The
				// state changes below run immediately, while the curtain still covers them.
				bkk.ie.background.Sequence( Tweener_Color.Fade( bkk.ie.background, ( float )0.2f, ( float )0f ) , Tweener_Misc.Finish( bkk.ie.background, ()=>{ ( ( Application.Screens.Finish )this ).DestroyCurtain (); }) );
				bkk.ik = Controller.e.GAME;
				bkk.ib.kw = false;
				bkk.hy.songs.ResetTimeSong();
				bkk.hz.Destroy(true);
				bkk.ChangeState( Controller.e.FINISH, 0 );
			}

			public override void OnShow ()
			{
				base.OnShow ();
			}
			
			private void OnCountdownFinished ()
			{
				this.OnClose();
			}
		}
	}
}
