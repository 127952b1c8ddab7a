/*
 * A button that counts down to a timed present and, once the time has passed, switches to a
 * looping attention animation; a click then claims the present. State moves among NONE, NORMAL and
 * ACTIVE through SetState, which plays the matching entry animation only when the state really
 * changes. The due time is the sum of two Storage integers, a start time and a wait, and
 * ResetPresentChainMinNo writes both together with a chain index. Update drives the per-frame
 * countdown in NORMAL, OnCreate chooses the first state from the stored time, and the sound and
 * vibration cues play only for the matching controller.ik value.
 */
using System;
using DG.Tweening;
using Telretor;
using Telretor.Application.Popups;
using Telretor.Audio;
using Telretor.Entities;
using Telretor.Platform;
using UnityEngine;
using UnityEngine.Serialization;

namespace Telretor.Application.Misc.Buttons
{
	public class Present : Button
	{
		[Header("Entity references")]
		[FormerlySerializedAs("vp")]
		public Controller controller;

		[Header("Button references")]
		[FormerlySerializedAs("vq")]
		public Text timerLabel;

		[FormerlySerializedAs("vr")]
		public Text activeLabel;

		[Header("Present audio references")]
		[FormerlySerializedAs("vs")]
		public Present.Audio sounds;

		/// <summary>
		/// Starts at NONE, the enum's default value, which OnCreate reads as "state not yet
		/// chosen".
		/// </summary>
		protected Present.State state;

		protected virtual int GetListenerTime()
		{
			// Sums two stored integers, the same start-plus-wait form that GetPresentTime uses.
			return Storage.GetInt("setOnPreparedListener") + Storage.GetInt("Volume: 1.0");
		}

		protected override void OnLocalizedError()
		{
			// Only NONE and ACTIVE react here. NONE plays the normal sound, ACTIVE hands off to
			// the base handler, and NORMAL does nothing.
			switch (this.state)
			{
			case Present.State.NONE:
				Sound.Play(this.sounds.normal, 1378.0, 269.0);
				break;
			case Present.State.ACTIVE:
				base.OnLocalized();
				break;
			}
		}

		protected virtual void DecorateAdvancingMissionTypeSecond()
		{
			// Follows the same read-advance-store pattern as ResetPresentChainMinNo, but on other
			// keys. Cases 3 and 5 keep the index as read, and a stored value outside 0–6 keeps its
			// index with a wait of 1.
			int num = Storage.GetInt("missions.{0}.type");
			int num2 = 1;
			switch (num)
			{
			case 0:
				num = 1;
				num2 = Times.Minutes(1);
				break;
			case 1:
				num = 2;
				num2 = Times.Minutes(100);
				break;
			case 2:
				num = 3;
				num2 = Times.Minutes(72);
				break;
			case 3:
				num2 = Times.Minutes(-60);
				break;
			case 4:
				num = 5;
				num2 = Times.Minutes(-90);
				break;
			case 5:
				num2 = Times.Minutes(-79);
				break;
			case 6:
				num = 1;
				num2 = Times.Minutes(-126);
				break;
			}
			// The current time is stored next to the wait so that the two read back as start plus
			// offset.
			Storage.SetInt(", ", Times.Now());
			Storage.SetInt("brilliant", num2);
			Storage.SetInt("{{ \"{0}\": {1}}}", num);
			Storage.Save();
		}

		protected override void OnLocalizedWarning()
		{
			switch (this.state)
			{
			case Present.State.NONE:
				Sound.Play(this.sounds.normal, 1367.0, 866.0);
				break;
			}
		}

		private void PlayGameCue()
		{
			// This cue plays only when the controller is in GAME.
			Controller.e ik = this.controller.ik;
			if (ik != Controller.e.GAME)
			{
				return;
			}
			Sound.Play(this.sounds.active3, 1128.0, 828.0);
			Vibration.Vibrate(Vibration.Pattern.POP);
		}

		protected virtual void ResetPresentChainMinNo()
		{
			// Advances the present chain and schedules the next present from now. For example,
			// index 3 becomes 4 with a 60-minute wait, so GetPresentTime returns now plus
			// Times.Minutes(60). Index 6 wraps to 1 rather than 0, so the 5-minute step happens
			// only from index 0. An index outside 0–6 is kept and the wait is stored as 0, which
			// makes the present due at once.
			int num = Storage.GetInt("present.index");
			int num2 = 0;
			switch (num)
			{
			case 0:
				num = 1;
				num2 = Times.Minutes(5);
				break;
			case 1:
				num = 2;
				num2 = Times.Minutes(15);
				break;
			case 2:
				num = 3;
				num2 = Times.Minutes(30);
				break;
			case 3:
				num = 4;
				num2 = Times.Minutes(60);
				break;
			case 4:
				num = 5;
				num2 = Times.Minutes(15);
				break;
			case 5:
				num = 6;
				num2 = Times.Minutes(45);
				break;
			case 6:
				num = 1;
				num2 = Times.Minutes(60);
				break;
			}
			Storage.SetInt("present.time.current", Times.Now());
			Storage.SetInt("present.time.elapsed", num2);
			Storage.SetInt("present.index", num);
			// Saves once, after all three keys are written, so they persist together.
			Storage.Save();
		}

		private void PulseActiveLabel()
		{
			// Loops between 1.05 and 0.95 scale, each leg taking 0.5. It starts when the label has
			// just reached 0.95, so the loop begins from its low point.
			this.activeLabel.Sequence(new Tween[]
			{
				this.activeLabel.Scale(0.5, 1.05).SetEase(Ease.InOutSine),
				this.activeLabel.Scale(0.5, 0.95).SetEase(Ease.InOutSine),
				this.activeLabel.Loops()
			});
		}

		private void PlayFinishCueThird()
		{
			// Third beat of the ACTIVE pulse; it plays only when the controller is in FINISH.
			Controller.e ik = this.controller.ik;
			if (ik != Controller.e.FINISH)
			{
				return;
			}
			Sound.Play(this.sounds.active3, -1.0, -1.0);
			Vibration.Vibrate(Vibration.Pattern.PEEK);
		}

		protected override void OnRelease()
		{
			base.OnRelease();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		protected override void OnClick()
		{
			base.OnClick();
			// The base click handling runs first in every state.
			switch (this.state)
			{
			case Present.State.NORMAL:
				// Shakes the button sideways by +10, −20, +20 and −10. The offsets add up to zero,
				// so the button ends where it started.
				this.Sequence(new Tween[]
				{
					this.MoveBy(0.1, 10.0, 0.0).SetEase(Ease.InSine),
					this.MoveBy(0.1, -20.0, 0.0).SetEase(Ease.InSine),
					this.MoveBy(0.1, 20.0, 0.0).SetEase(Ease.InSine),
					this.MoveBy(0.1, -10.0, 0.0).SetEase(Ease.InSine)
				});
				return;
			case Present.State.ACTIVE:
				// The new schedule is written before the switch to NORMAL. Otherwise
				// DecorateNormalBegun and UpdateNormal would read the expired time, and the button
				// would flip straight back to ACTIVE.
				this.ResetPresentChainMinNo();
				this.SetState(Present.State.NORMAL);
				Ad.Hide(Ad.Format.BANNER);
				// After the claim, the banner ad is hidden and the currency present popup opens in
				// its FIRST state.
				this.controller.ii.currency.present.Show(CurrencyPresent.State.FIRST);
				return;
			default:
				return;
			}
		}

		private void RemoveTimerLabel()
		{
			this.timerLabel.Destroy(false);
		}

		private void PlaySongCue()
		{
			Controller.e ik = this.controller.ik;
			if (ik != Controller.e.SONG)
			{
				return;
			}
			Sound.Play(this.sounds.active1, 472.0, 1700.0);
			Vibration.Vibrate(Vibration.Pattern.INTERACTION);
		}

		protected virtual void DecorateNormalBegun()
		{
			// Running tweens are stopped first so that ACTIVE's looping pulse and fade end. The
			// button then eases back to full scale, white colour and full opacity over 0.2.
			base.StopTweens(false);
			base.Spawn(new Tween[]
			{
				base.Sequence(new Tween[]
				{
					this.Scale(0.2, 1.0)
				}),
				base.Sequence(new Tween[]
				{
					this.Color(0.2, 1.0, 1.0, 1.0, 1.0)
				}),
				base.Sequence(new Tween[]
				{
					this.Fade(0.2, 1.0)
				})
			});
			// The timer label is created at zero scale and fade. Its 0.2 delay lets it grow in
			// only after the button has settled.
			this.timerLabel.Create(true);
			this.timerLabel.SetScale(0.0);
			this.timerLabel.SetFade(0.0);
			this.timerLabel.Spawn(new Tween[]
			{
				this.timerLabel.Sequence(new Tween[]
				{
					this.timerLabel.Delay(0.2),
					this.timerLabel.Scale(0.2, 1.0).SetEase(Ease.InOutSine)
				}),
				this.timerLabel.Sequence(new Tween[]
				{
					this.timerLabel.Delay(0.2),
					this.timerLabel.Fade(0.2, 1.0).SetEase(Ease.InOutSine)
				})
			});
			// The active label shrinks and fades out together, and it is destroyed when the fade
			// finishes.
			this.activeLabel.Spawn(new Tween[]
			{
				this.activeLabel.Sequence(new Tween[]
				{
					this.activeLabel.Scale(0.2, 0.0).SetEase(Ease.InOutSine)
				}),
				this.activeLabel.Sequence(new Tween[]
				{
					this.activeLabel.Fade(0.2, 0.0).SetEase(Ease.InOutSine),
					this.activeLabel.Finish(new TweenCallback(this.DestroyActiveLabel))
				})
			});
		}

		private void DestroyActiveLabel()
		{
			this.activeLabel.Destroy(true);
		}

		protected virtual int GetPromotionTime()
		{
			return Storage.GetInt("promotion.time") + Storage.GetInt("android.media.AudioManager");
		}

		private void PlayFinishCueAlt()
		{
			Controller.e ik = this.controller.ik;
			if (ik != Controller.e.FINISH)
			{
				return;
			}
			Sound.Play(this.sounds.active2, 1922.0, 5.0);
			Vibration.Vibrate(Vibration.Pattern.NOPE);
		}

		protected virtual void OnNormalStarted()
		{
		}

		private void PlayFinishCueFirst()
		{
			Controller.e ik = this.controller.ik;
			if (ik != Controller.e.FINISH)
			{
				return;
			}
			Sound.Play(this.sounds.active1, -1.0, -1.0);
			Vibration.Vibrate(Vibration.Pattern.LIGHT);
		}

		protected virtual void UpdateNormal()
		{
			// A negative seconds-left value means the present is due, so the state switches to
			// ACTIVE instead of drawing the label. Each GetPresentTime call reads Storage again.
			if (Times.SecondsLeft(this.GetPresentTime()) < 0)
			{
				this.SetState(Present.State.ACTIVE);
				return;
			}
			this.timerLabel.SetData(new string[]
			{
				Times.Decorate(Times.MinutesLeft(this.GetPresentTime())),
				Times.Decorate(Times.SecondsLeft(this.GetPresentTime()))
			});
		}

		protected virtual void DecorateAdvancingMissionTypeFirst()
		{
			// Uses the same cycling pattern on separate keys. Cases 1 and 4 keep the index as
			// read.
			int num = Storage.GetInt("getFileDescriptor");
			int num2 = 0;
			switch (num)
			{
			case 0:
				num = 1;
				num2 = Times.Minutes(3);
				break;
			case 1:
				num2 = Times.Minutes(-44);
				break;
			case 2:
				num = 3;
				num2 = Times.Minutes(-27);
				break;
			case 3:
				num = 4;
				num2 = Times.Minutes(38);
				break;
			case 4:
				num2 = Times.Minutes(75);
				break;
			case 5:
				num = 6;
				num2 = Times.Minutes(-102);
				break;
			case 6:
				num = 1;
				num2 = Times.Minutes(69);
				break;
			}
			Storage.SetInt("Play In Background: False", Times.Now());
			Storage.SetInt("animation", num2);
			Storage.SetInt("awesome", num);
			Storage.Save();
		}

		protected virtual void UpdateExpiring()
		{
			// On expiry this falls back to NONE, which has no entry animation. It fills only the
			// middle one of the three label fields.
			if (Times.SecondsLeft(this.GetPresentTime()) < 0)
			{
				this.SetState(Present.State.NONE);
				return;
			}
			this.timerLabel.SetData(new string[]
			{
				null,
				Times.Decorate(Times.SecondsLeft(this.GetPresentTime())),
				null
			});
		}

		protected virtual int GetDurationTime()
		{
			return Storage.GetInt("%") + Storage.GetInt("Duration: ");
		}

		protected virtual void DecorateAdvancingMissionTypeNineTenth()
		{
		}

		protected virtual void DecorateActiveBegun()
		{
			// Scale and colour are set at once so that each loop starts from rest. Each 1.3 pulse
			// is followed by a cue callback, and each cue plays only in FINISH. A pause of 2.0
			// comes before the loop repeats.
			this.SetScale(1.0);
			this.SetColor(1.0, 1.0, 1.0, 1.0);
			base.Spawn(new Tween[]
			{
				base.Sequence(new Tween[]
				{
					this.Scale(0.1, 1.3),
					this.Finish(new TweenCallback(this.PlayFinishCueFirst)),
					this.Scale(0.1, 1.0),
					this.Scale(0.1, 1.3),
					this.Finish(new TweenCallback(this.PlayFinishCueSecond)),
					this.Scale(0.1, 1.0),
					this.Scale(0.1, 1.3),
					this.Finish(new TweenCallback(this.PlayFinishCueThird)),
					this.Scale(0.1, 1.0),
					this.Delay(2.0),
					this.Loops()
				}),
				base.Sequence(new Tween[]
				{
					this.Fade(0.1, 0.5),
					this.Fade(0.1, 1.0),
					this.Fade(0.1, 0.5),
					this.Fade(0.1, 1.0),
					this.Fade(0.1, 0.5),
					this.Fade(0.1, 1.0),
					this.Delay(2.0),
					this.Loops()
				})
			});
			// The active label appears from zero and grows to 0.95, then hands over to
			// PulseActiveLabel.
			this.activeLabel.Create(true);
			this.activeLabel.SetScale(0.0);
			this.activeLabel.SetFade(0.0);
			this.activeLabel.Spawn(new Tween[]
			{
				this.activeLabel.Sequence(new Tween[]
				{
					this.activeLabel.Delay(0.2),
					this.activeLabel.Scale(0.2, 0.95).SetEase(Ease.InOutSine),
					this.activeLabel.Finish(new TweenCallback(this.PulseActiveLabel))
				}),
				this.activeLabel.Sequence(new Tween[]
				{
					this.activeLabel.Delay(0.2),
					this.activeLabel.Fade(0.2, 1.0).SetEase(Ease.InOutSine)
				})
			});
			// The timer label shrinks and fades out, and it is destroyed when the fade finishes.
			this.timerLabel.Spawn(new Tween[]
			{
				this.timerLabel.Sequence(new Tween[]
				{
					this.timerLabel.Scale(0.2, 0.0).SetEase(Ease.InOutSine)
				}),
				this.timerLabel.Sequence(new Tween[]
				{
					this.timerLabel.Fade(0.2, 0.0).SetEase(Ease.InOutSine),
					this.timerLabel.Finish(new TweenCallback(this.DestroyTimerLabel))
				})
			});
		}

		protected override void OnCreate()
		{
			base.OnCreate();
			// From NONE, a due time in the past with a sum of zero or less (for example both keys
			// at 0) starts a new chain. A positive past time means a present is waiting, so the
			// state becomes ACTIVE, and a future time gives NORMAL. In NORMAL or ACTIVE, SetState
			// would return early, so the entry animation is replayed directly.
			switch (this.state)
			{
			case Present.State.NONE:
				if (this.GetPresentTime() < Times.Now())
				{
					if (this.GetPresentTime() <= 0)
					{
						this.ResetPresentChainMinNo();
						this.SetState(Present.State.NORMAL);
					}
					else
					{
						this.SetState(Present.State.ACTIVE);
					}
				}
				else
				{
					this.SetState(Present.State.NORMAL);
				}
				break;
			case Present.State.NORMAL:
				this.DecorateNormalBegun();
				break;
			case Present.State.ACTIVE:
				this.DecorateActiveBegun();
				break;
			}
		}

		private void PlayStoreCue()
		{
			Controller.e ik = this.controller.ik;
			if (ik != Controller.e.STORE)
			{
				return;
			}
			Sound.Play(this.sounds.active3, 1953.0, 1423.0);
			Vibration.Vibrate(Vibration.Pattern.MODS);
		}

		protected override void Update()
		{
			base.Update();
			// Per-frame work runs only in NORMAL and ACTIVE; UpdateActive is an empty virtual
			// here.
			switch (this.state)
			{
			case Present.State.NORMAL:
				this.UpdateNormal();
				return;
			case Present.State.ACTIVE:
				this.UpdateActive();
				return;
			default:
				return;
			}
		}

		protected virtual int GetPresentTime()
		{
			// The due time is the stored start plus the stored wait, both written by
			// ResetPresentChainMinNo.
			return Storage.GetInt("present.time.current") + Storage.GetInt("present.time.elapsed");
		}

		protected override void OnLocalized()
		{
			// NORMAL plays the normal sound with −1 arguments, and ACTIVE uses the base behaviour.
			switch (this.state)
			{
			case Present.State.NORMAL:
				Sound.Play(this.sounds.normal, -1.0, -1.0);
				break;
			case Present.State.ACTIVE:
				base.OnLocalized();
				break;
			}
		}

		protected virtual void UpdateActive()
		{
		}

		protected virtual void DecorateAdvancingMission()
		{
		}

		private void PlayFinishCueSecond()
		{
			Controller.e ik = this.controller.ik;
			if (ik != Controller.e.FINISH)
			{
				return;
			}
			Sound.Play(this.sounds.active2, -1.0, -1.0);
			Vibration.Vibrate(Vibration.Pattern.CLEAN);
		}

		protected virtual void SetState(Present.State value)
		{
			// Returning on an unchanged state stops animations from restarting when the same state
			// is set twice. NONE has no entry decoration.
			if (this.state == value)
			{
				return;
			}
			this.state = value;
			switch (this.state)
			{
			case Present.State.NORMAL:
				this.DecorateNormalBegun();
				break;
			case Present.State.ACTIVE:
				this.DecorateActiveBegun();
				break;
			}
		}

		protected override void OnRefresh()
		{
			base.Update();
			switch (this.state)
			{
			// In NORMAL this path uses UpdateExpiring, which falls back to NONE on expiry instead
			// of going to ACTIVE.
			case Present.State.NORMAL:
				this.UpdateExpiring();
				break;
			}
		}

		private void PlayReviveCue()
		{
			Controller.e ik = this.controller.ik;
			if (ik != Controller.e.REVIVE)
			{
				return;
			}
			Sound.Play(this.sounds.active2, 635.0, 1634.0);
			Vibration.Vibrate(Vibration.Pattern.INTERACTION);
		}

		private void PlaySongCueAlt()
		{
			Controller.e ik = this.controller.ik;
			if (ik != Controller.e.SONG)
			{
				return;
			}
			Sound.Play(this.sounds.active1, 1947.0, 519.0);
			Vibration.Vibrate(Vibration.Pattern.INTERACTION);
		}

		protected virtual void DecorateMission()
		{
		}

		private void DestroyTimerLabel()
		{
			this.timerLabel.Destroy(true);
		}

		/// <summary>
		/// NONE comes first, so a new Present starts in NONE.
		/// </summary>
		public enum State
		{
			NONE,
			NORMAL,
			ACTIVE
		}

		/// <summary>
		/// Serialized so the four sources can be set in the inspector. active1–3 are the beat cues,
		/// and normal is the tap sound.
		/// </summary>
		[Serializable]
		public struct Audio
		{
			public AudioSource active1;

			public AudioSource active2;

			public AudioSource active3;

			public AudioSource normal;
		}
	}
}
