/*
 * Runs the menu screen: it animates images and buttons in when shown, animates them out when
 * hidden, and sends button taps to the review page, social pages or a state change through bkk.
 * CustomShow creates each node at zero fade and a start position, then spawns parallel move and
 * fade sequences with staggered delays. One social button is picked per show by Math.Random(0, 2).
 * CustomHide turns off interactions, stops running tweens and plays short reverse animations, then
 * after 0.5 s KillComplete destroys the screen and calls OnHide, which destroys the child nodes.
 * OnShow may add a pulsing badge based on a stored flag, and fades the menu music depending on
 * bkk.il.
 */
using System;
using UnityEngine;
using Telretor.Audio;
using DG.Tweening;
using Telretor.Entities;
using Telretor.Platform;
using Telretor.Application.Misc;

namespace Telretor.Application.Screens
{
	public partial class Menu : Screen
	{
		[Header("Menu references")]
		public Buttons buttons;
		public Texts texts;

		[Header("Menu references")]
		public Node img_back;
		public Node img_2_more;
		public Node img_more;
		public Node img_store;

		public DisplaySong ds;

		[Serializable]
		public struct Buttons
		{
			public Button start;
			public Button rate;
			public Button store;
			public Button more;
			public Button facebook;
			public Button twitter;
			public Button instagram;
		}

		[Serializable]
		public struct Texts
		{
		}

		/// <summary>
		/// Callback that OnMore passes to Hide; it switches bkk to the MORE state.
		/// </summary>
		void share()
		{
			bkk.ChangeState(Controller.e.MORE);
		}

		public override bool CustomShow()
		{
			bkk.ie.main.Sequence(
                bkk.ie.main.Fade(0.5, 0.8)
			);

			// The screen is created and OnShow runs before any child animation, so the img_2_more
			// badge and the music fade are set up first.
			Create();
			OnShow();

			img_back.Create();
			img_back.SetFade(0);

			// The image starts at y -310 and is moved by -157, which gives -467 if the move is
			// relative, while fading from 0 to 1 over 0.6 s.
			img_back.SetPosition(0, -310);
			img_back.Spawn(
				img_back.Sequence(img_back.Delay(0.1f), img_back.MoveBy(0.6f, 0f, -157).SetEase(Ease.OutElastic, 0f, 0.6f)),
				img_back.Sequence(img_back.Delay(0.1f), img_back.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f))
			);

			img_more.Create();
			img_more.SetFade(0);

			img_more.SetPosition(0, 90);
			img_more.Spawn(
				img_more.Sequence(img_more.Delay(), img_more.MoveBy(0.6f, 0f, -100).SetEase(Ease.OutElastic, 0f, 0.6f)),
				img_more.Sequence(img_more.Delay(), img_more.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f))
			);

			buttons.start.Create();
			buttons.start.SetFade(0);
			buttons.start.SetPosition(0, -400);
			buttons.start.SetInteractions(true);
			// Each button starts 200 units below where it lands: start goes from -400 to -200,
			// rate from -580 to -380, and the bottom row from -760 to -560.
			buttons.start.Spawn(
				buttons.start.Sequence(buttons.start.Delay(), buttons.start.MoveBy(0.6f, 0f, 200).SetEase(Ease.OutElastic, 0f, 0.6f)),
				buttons.start.Sequence(buttons.start.Delay(), buttons.start.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f))
			);

			buttons.rate.Create();
			buttons.rate.SetFade(0);
			buttons.rate.SetPosition(0, -580);
			buttons.rate.SetInteractions(true);
			// Delays stagger the entrance: start uses the default Delay(), then rate 0.1 s, the
			// social button 0.2 s, store 0.3 s and more 0.4 s.
			buttons.rate.Spawn(
				buttons.rate.Sequence(buttons.rate.Delay(0.1f), buttons.rate.MoveBy(0.6f, 0f, 200).SetEase(Ease.OutElastic, 0f, 0.6f)),
				buttons.rate.Sequence(buttons.rate.Delay(0.1f), buttons.rate.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f))
			);

			// The switch shows only the social button whose case matches the random result. The
			// other two stay uncreated for this visit, and all of them share the left slot at x
			// -170.
			switch (Math.Random(0, 2))
			{
				case 0:
					buttons.facebook.Create();
					buttons.facebook.SetFade(0);
					buttons.facebook.SetPosition(-170, -760);
					buttons.facebook.SetInteractions(true);
					buttons.facebook.Spawn(
						buttons.facebook.Sequence(buttons.facebook.Delay(0.2f), buttons.facebook.MoveBy(0.6f, 0f, 200).SetEase(Ease.OutElastic, 0f, 0.6f)),
						buttons.facebook.Sequence(buttons.facebook.Delay(0.2f), buttons.facebook.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f))
					);
					break;

				case 1:
					buttons.twitter.Create();
					buttons.twitter.SetFade(0);
					buttons.twitter.SetPosition(-170, -760);
					buttons.twitter.SetInteractions(true);
					buttons.twitter.Spawn(
						buttons.twitter.Sequence(buttons.twitter.Delay(0.2f), buttons.twitter.MoveBy(0.6f, 0f, 200).SetEase(Ease.OutElastic, 0f, 0.6f)),
						buttons.twitter.Sequence(buttons.twitter.Delay(0.2f), buttons.twitter.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f))
					);
					break;

				case 2:
					buttons.instagram.Create();
					buttons.instagram.SetFade(0);
					buttons.instagram.SetPosition(-170, -760);
					buttons.instagram.SetInteractions(true);
					buttons.instagram.Spawn(
						buttons.instagram.Sequence(buttons.instagram.Delay(0.2f), buttons.instagram.MoveBy(0.6f, 0f, 200).SetEase(Ease.OutElastic, 0f, 0.6f)),
						buttons.instagram.Sequence(buttons.instagram.Delay(0.2f), buttons.instagram.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f))
					);
					break;
			}

			buttons.store.Create();
			buttons.store.SetFade(0);
			buttons.store.SetPosition(0, -760);
			buttons.store.SetInteractions(true);
			buttons.store.Spawn(
				buttons.store.Sequence(buttons.store.Delay(0.3f), buttons.store.MoveBy(0.6f, 0f, 200).SetEase(Ease.OutElastic, 0f, 0.6f)),
				buttons.store.Sequence(buttons.store.Delay(0.3f), buttons.store.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f))
			);

			buttons.more.Create();
			buttons.more.SetFade(0);
			buttons.more.SetPosition(170, -760);
			buttons.more.SetInteractions(true);
			buttons.more.Spawn(
				buttons.more.Sequence(buttons.more.Delay(0.4f), buttons.more.MoveBy(0.6f, 0f, 200).SetEase(Ease.OutElastic, 0f, 0.6f)),
				buttons.more.Sequence(buttons.more.Delay(0.4f), buttons.more.Fade(0.6f, 1f).SetEase(Ease.OutElastic, 0f, 0.6f))
			);

			// Created last with no entrance animation; OnHide destroys it.
			ds.Create();

			return true;
		}

		/// <summary>
		/// The outro is shorter than the entrance: 0.2 s moves with InElastic easing, where images
		/// go up by 100 and buttons go down by 100.
		/// </summary>
		public override bool CustomHide()
		{
			img_back.StopTweens();
			img_back.Spawn(
				img_back.Sequence(img_back.Delay(0), img_back.MoveBy(0.2f, 0f, 100).SetEase(Ease.InElastic, 0f, 0.6f)),
				img_back.Sequence(img_back.Delay(0), img_back.Fade(0.2f, 0f).SetEase(Ease.InElastic, 0f, 0.6f))
			);

			img_more.StopTweens();
			img_more.Spawn(
				img_more.Sequence(img_more.Delay(0.1f), img_more.MoveBy(0.2f, 0f, 100).SetEase(Ease.InElastic, 0f, 0.6f), img_more.Finish(img_more_kill)),
				img_more.Sequence(img_more.Delay(0.1f), img_more.Fade(0.2f, 0f).SetEase(Ease.InElastic, 0f, 0.6f))
			);

			// Interactions are switched off before each button's tweens are stopped, so a tap
			// during the outro cannot start a second handler.
			buttons.start.SetInteractions(false);
			buttons.start.StopTweens();
			buttons.start.Spawn(
				buttons.start.Sequence(buttons.start.Delay(0.2f), buttons.start.MoveBy(0.2f, 0f, -100).SetEase(Ease.InElastic, 0f, 0.6f)),
				buttons.start.Sequence(buttons.start.Delay(0.2f), buttons.start.Fade(0.2f, 0f).SetEase(Ease.InElastic, 0f, 0.6f))
			);

			buttons.rate.SetInteractions(false);
			buttons.rate.StopTweens();
			buttons.rate.Spawn(
				buttons.rate.Sequence(buttons.rate.Delay(0.1f), buttons.rate.MoveBy(0.2f, 0f, -100).SetEase(Ease.InElastic, 0f, 0.6f)),
				buttons.rate.Sequence(buttons.rate.Delay(0.1f), buttons.rate.Fade(0.2f, 0f).SetEase(Ease.InElastic, 0f, 0.6f))
			);

			// All three social buttons get the outro, whichever one was shown.
			buttons.facebook.SetInteractions(false);
			buttons.facebook.StopTweens();
			buttons.facebook.Spawn(
				buttons.facebook.Sequence(buttons.facebook.Delay(0f), buttons.facebook.MoveBy(0.2f, 0f, -100).SetEase(Ease.InElastic, 0f, 0.6f)),
				buttons.facebook.Sequence(buttons.facebook.Delay(0f), buttons.facebook.Fade(0.2f, 0f).SetEase(Ease.InElastic, 0f, 0.6f))
			);

			buttons.twitter.SetInteractions(false);
			buttons.twitter.StopTweens();
			buttons.twitter.Spawn(
				buttons.twitter.Sequence(buttons.twitter.Delay(0f), buttons.twitter.MoveBy(0.2f, 0f, -100).SetEase(Ease.InElastic, 0f, 0.6f)),
				buttons.twitter.Sequence(buttons.twitter.Delay(0f), buttons.twitter.Fade(0.2f, 0f).SetEase(Ease.InElastic, 0f, 0.6f))
			);

			buttons.instagram.SetInteractions(false);
			buttons.instagram.StopTweens();
			buttons.instagram.Spawn(
				buttons.instagram.Sequence(buttons.instagram.Delay(0f), buttons.instagram.MoveBy(0.2f, 0f, -100).SetEase(Ease.InElastic, 0f, 0.6f)),
				buttons.instagram.Sequence(buttons.instagram.Delay(0f), buttons.instagram.Fade(0.2f, 0f).SetEase(Ease.InElastic, 0f, 0.6f))
			);

			buttons.store.SetInteractions(false);
			buttons.store.StopTweens();
			buttons.store.Spawn(
				buttons.store.Sequence(buttons.store.Delay(), buttons.store.MoveBy(0.2f, 0f, -100).SetEase(Ease.InElastic, 0f, 0.6f)),
				buttons.store.Sequence(buttons.store.Delay(), buttons.store.Fade(0.2f, 0f).SetEase(Ease.InElastic, 0f, 0.6f))
			);

			buttons.more.SetInteractions(false);
			buttons.more.StopTweens();
			buttons.more.Spawn(
				buttons.more.Sequence(buttons.more.Delay(), buttons.more.MoveBy(0.2f, 0f, -100).SetEase(Ease.InElastic, 0f, 0.6f)),
				buttons.more.Sequence(buttons.more.Delay(), buttons.more.Fade(0.2f, 0f).SetEase(Ease.InElastic, 0f, 0.6f))
			);

			// The longest outro is start's: 0.2 s delay plus 0.2 s move, so 0.4 s. A 0.5 s delay
			// lets every outro finish before KillComplete tears the screen down.
			Sequence(this.Delay(0.5f), this.Finish(KillComplete));

			return true;
		}

		public virtual void OnFacebook()
		{
			Media.OpenPublisherFacebook();
		}

		public virtual void OnInstagram()
		{
			Media.OpenPublisherInstagram();
		}

		/// <summary>
		/// Destroy(true) runs first, then OnHide destroys every child node.
		/// </summary>
		void KillComplete()
		{
			Destroy(true);
			OnHide();
		}

		public virtual void OnMore()
		{
			// Hides first; share changes the state once Hide invokes its callback.
			Hide(share);
		}

		/// <summary>
		/// Each cycle pulses the badge three times between scale 1.1 and 1 and between white and
		/// red, 0.1 s per step, so 0.6 s in all, then pauses 2 s. Both sequences have equal length
		/// and call Loops(), so scale and colour stay in step.
		/// </summary>
		void img_2_more_Loop()
		{
            img_2_more.Spawn(
                img_2_more.Sequence(
                    img_2_more.Scale(0.1f, 1.1f),
                    img_2_more.Scale(0.1f, 1f),
                    img_2_more.Scale(0.1f, 1.1f),
                    img_2_more.Scale(0.1f, 1f),
                    img_2_more.Scale(0.1f, 1.1f),
                    img_2_more.Scale(0.1f, 1f),
                    img_2_more.Delay(2),
                    img_2_more.Loops()
                ),
                img_2_more.Sequence(
                    img_2_more.Color(0.1f, 1f, 1f, 1f, 1f),
                    img_2_more.Color(0.1f, 1f, 0f, 0f, 1f),
                    img_2_more.Color(0.1f, 1f, 1f, 1f, 1f),
                    img_2_more.Color(0.1f, 1f, 0f, 0f, 1f),
                    img_2_more.Color(0.1f, 1f, 1f, 1f, 1f),
                    img_2_more.Color(0.1f, 1f, 0f, 0f, 1f),
                    img_2_more.Delay(2),
                    img_2_more.Loops()
                )
            );
		}

		/// <summary>
		/// Called when img_more's hide move finishes. OnHide also calls Destroy on img_more.
		/// </summary>
		void img_more_kill()
		{
			img_more.Destroy();
		}

		public virtual void OnRate()
		{
			Media.OpenReview();
		}

		public virtual void OnSong()
		{
			// Opens the store the same way as OnStore, with index 2 passed to ChangeState.
			OnStore(2);
		}

		public virtual void OnStart()
		{
		}

		public virtual void OnStore(int i = 0)
		{
			// The state change runs in Hide's callback, so bkk switches to STORE with index i
			// (default 0) only after the hide runs.
			Hide(() =>
			{
				bkk.ChangeState(Controller.e.STORE, i);
			});
		}

		public virtual void OnTwitter()
		{
			Media.OpenPublisherTwitter();
		}

		public override void OnShow()
		{
			base.OnShow();

			// The badge appears only while the stored bool "update.store.1.1" is false. It grows
			// from scale 0 to 1 over 0.2 s after a 0.5 s delay, then enters the endless pulse
			// loop.
			if (Storage.GetBool("update.store.1.1") == false)
			{
				img_2_more.Create();
				img_2_more.SetScale(0);
				img_2_more.SetColor(1, 0, 0, 1);

				img_2_more.Sequence(
					img_2_more.Delay(0.5f),
					img_2_more.Scale(0.2f, 1f), 
					img_2_more.Finish(img_2_more_Loop)
				);
			}

			// The music fade runs only when bkk.il is NONE, GAME or PROMOTION. Any other value
			// leaves the music as it is.
			switch(bkk.il)
			{
			    case Controller.e.NONE:
			    case Controller.e.GAME:
			    case Controller.e.PROMOTION:
		            // Runs music_back_down through a sequence made of a single Finish step, not by
		            // calling it directly.
		            Sequence(this.Finish(music_back_down));
					break;
			}
        }

		void music_back_down()
		{
            AudioSource menu = bkk.ie.sounds.menu;
			
			// Fades the menu source over 1 s with arguments 0 and 1. The completion callback is
			// empty, so nothing runs when the fade ends.
			Music.Fade(menu, 1f, 0, 1, (source) =>
			{
			});
        }

		public override void OnHide()
		{
			base.OnHide();

			// Runs after KillComplete's Destroy(true). It destroys img_more even though the hide
			// tween may already have done so, plus all seven buttons, ds and the badge.
			img_more.Destroy();

			buttons.start.Destroy();
			buttons.rate.Destroy();
			buttons.store.Destroy();
			buttons.more.Destroy();
            buttons.facebook.Destroy();
            buttons.twitter.Destroy();
			buttons.instagram.Destroy();

			ds.Destroy();
			img_2_more.Destroy();
		}
	}
}
