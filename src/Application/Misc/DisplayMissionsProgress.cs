/*
 * Animates a mission progress display. Each hook that does work first runs the base class's
 * __n7d6209bf69cac27641d58d59. It then reads start, progress, complete and status from
 * controller.hy.mission, through GetCurrentMission or __nbcc3b5f769c7c2df2ed127fd in a different
 * mix per hook. It sets zb to start/complete via Node_Progress.SetProgress and queues tweens on
 * zb: toward (start + progress)/complete while the mission is not COMPLETE, or toward literal
 * values once it is. Each of these hooks ends by passing start and complete to yz.SetData. The
 * other overrides, including OnDestroy, only forward to base.OnDestroy.
 */
using DG.Tweening;
using Telretor.Application.Entities;
using Telretor.Entities;
using UnityEngine;

namespace Telretor.Application.Misc
{
	/// <summary>
	/// Holds no mission state of its own; every hook re-reads the values from controller.hy.mission
	/// when it runs.
	/// </summary>
	public class DisplayMissionsProgress : Entity
	{
		#region References
		/// <summary>
		/// The Header attribute groups these serialized references under one caption in the Unity
		/// Inspector.
		/// </summary>
		[Header("DisplayMissionsProgress references")] public Text yz;
		/// <summary>
		/// zb is the node every hook drives: first set with Node_Progress.SetProgress, then
		/// animated through its Sequence, Delay, Progress and Finish builders.
		/// </summary>
		public Node  za, zb;
		#endregion

		/// <summary>
		/// These single-expression overrides, and the ones further down, call base.OnDestroy rather
		/// than their own base implementation, so what the base class does in these hooks is
		/// replaced by its OnDestroy logic.
		/// </summary>
		protected override void __n544d83a88b46aa1d4f2a1a0c() => base.OnDestroy();
		protected override void __n7ba0af0ce5ecc82be35c37d8() => base.OnDestroy();

		protected override void __n86dd7fba68b3a9ed9a0f75be()
		{
			// A base call reaches the base class's version, not the override near the end of this
			// class, so that override's tweens are not queued from here.
			base.__n7d6209bf69cac27641d58d59();

			double currentXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
			double missionXP = controller.hy.mission.GetCurrentMission().values.complete;
			// Starting ratio, e.g. start 30 and complete 120 give 0.25; with complete 0 the double
			// division yields Infinity or NaN instead of throwing, and that value goes straight
			// into SetProgress.
			double formeProgress = currentXP / missionXP;

			// Set before any tween is spawned so zb starts from the pre-gain ratio and the
			// sequences below move it from there.
			Node_Progress.SetProgress(zb, formeProgress);
			
			double currentMissionXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
			// Value after the gain, e.g. 30 + 45 = 75.
			double addedMissionXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start + controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.progress;
			double missionMaxXP = controller.hy.mission.GetCurrentMission().values.complete;
			
			//Gagner des XP dans une Mission
			if (controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().status != Mission.Status.COMPLETE)
			{
				// With 75 over 120 the target is 0.625; if start + progress exceeds complete the
				// ratio goes above 1, and nothing here clamps it.
				double afterMissionXP = addedMissionXP / missionMaxXP;
				// Two sequences go to zb.Spawn: one waits, then tweens with DOTween's OutBack
				// ease, which overshoots before settling, using the computed ratio as the second
				// Progress argument; the other waits, then reaches Finish with an empty callback,
				// so no code from this class runs there.
				zb.Spawn(
					zb.Sequence(zb.Delay(1.797f), zb.Progress(0.97f, afterMissionXP).SetEase(Ease.OutBack)),
					zb.Sequence(zb.Delay(1.372f), zb.Finish(() => { })));
			}
			//Mission reussi
			else
			{
				// The completed branch uses no mission value: its second Progress arguments are
				// the literals 0.5 and then 0.44, each step with its own ease.
				zb.Spawn(
					zb.Sequence(zb.Delay(0.025f), zb.Progress(1, 0.5f).SetEase(Ease.InExpo), zb.Delay(1.094f), zb.Progress(1.887f, 0.44f)
					                                                                                             .SetEase(Ease.OutBack)),
					zb.Sequence(zb.Delay(1.674f), zb.Finish(() => { })));
			}

			// yz gets GetCurrentMission's start and the other accessor's complete, with zeros in
			// the last two positions.
			yz.SetData(controller.hy.mission.GetCurrentMission().values.start, controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete, 0, 0);
		}

		protected override void __n8a4f67f9dd9dd9136902d1cb() => base.OnDestroy();

		/// <summary>
		/// Same flow as the hook above with other timings; here the not-complete branch puts delay,
		/// tween, delay and Finish into a single sequence.
		/// </summary>
		protected override void __n0c63b772ef259514157e060b()
		{
			base.__n7d6209bf69cac27641d58d59();

			double currentXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
			double missionXP = controller.hy.mission.GetCurrentMission().values.complete;
			double formeProgress = currentXP / missionXP;

			Node_Progress.SetProgress(zb, formeProgress);
			
			double currentMissionXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
			double addedMissionXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start + controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.progress;
			// The target's denominator comes from __nbcc3b5f769c7c2df2ed127fd while the starting
			// ratio used GetCurrentMission, so the two ratios rest on different complete values
			// whenever the accessors disagree.
			double missionMaxXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
			
			//Gagner des XP dans une Mission
			if (controller.hy.mission.GetCurrentMission().status != Mission.Status.COMPLETE)
			{
				double afterMissionXP = addedMissionXP / missionMaxXP;
				zb.Spawn(

					zb.Sequence(
						zb.Delay(0.442f), zb.Progress(0.1983f, afterMissionXP).SetEase(Ease.OutBack), 
						zb.Delay(1.577f), zb.Finish(() => { })));
			}
			//Mission reussi
			else
			{

				// Completed branch: a Linear step to 0.228, then an InExpo step to 1, which starts
				// slowly and accelerates sharply.
				zb.Spawn(
					zb.Sequence(zb.Delay(0.699f), zb.Progress(1.877f, 0.228f).SetEase(Ease.Linear),
					                          zb.Delay(1.594f), zb.Progress(0.0055f, 1)
					                                                              .SetEase(Ease.InExpo)),
					zb.Sequence(zb.Delay(0.055f), zb.Finish(() => { })));

			}

			// Argument order differs from most hooks: start goes second and complete fourth, with
			// zeros first and third.
			yz.SetData(0, controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start, 0, controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete);
		}

		/// <summary>
		/// Starting ratio divides the other accessor's start by GetCurrentMission's complete; the
		/// branch and its denominator use GetCurrentMission.
		/// </summary>
		protected override void __n5129c1d0097600ac8d11c63a()
		{
			base.__n7d6209bf69cac27641d58d59();

			double currentXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
			double missionXP = controller.hy.mission.GetCurrentMission().values.complete;
			double formeProgress = currentXP / missionXP;

			Node_Progress.SetProgress(zb, formeProgress);
			
			double currentMissionXP = controller.hy.mission.GetCurrentMission().values.start;
			double addedMissionXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start + controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.progress;
			double missionMaxXP = controller.hy.mission.GetCurrentMission().values.complete;
			
			//Gagner des XP dans une Mission
			if (controller.hy.mission.GetCurrentMission().status != Mission.Status.COMPLETE)
			{
				double afterMissionXP = addedMissionXP / missionMaxXP;
				// Linear ease moves at constant speed; the Delay(0.027f) after the tween is the
				// last step of the first sequence.
				zb.Spawn(
					zb.Sequence(zb.Delay(0.526f), zb.Progress(1.898f, afterMissionXP).SetEase(Ease.Linear),
					                          zb.Delay(0.027f)),
					zb.Sequence(zb.Delay(0.035f), zb.Finish(() => { })));
			}
			//Mission reussi
			else
			{
				// OutBounce bounces on arrival at 0.201, then InExpo carries zb on to 1.
				zb.Spawn(
					zb.Sequence(zb.Delay(0.594f), zb.Progress(0.876f, 0.201f).SetEase(Ease.OutBounce),
					                          zb.Delay(0.026f), zb.Progress(1.1f, 1)
					                        .SetEase(Ease.InExpo)),
					zb.Sequence(zb.Delay(0.029f), zb.Finish(() => { })));
			}

			// Both values come from GetCurrentMission, followed by two zeros.
			yz.SetData(controller.hy.mission.GetCurrentMission().values.start, controller.hy.mission.GetCurrentMission().values.complete, 0, 0);
		}

		protected override void __nb847da1bdeac97b7d1d12961() => base.OnDestroy();
		protected override void __n271379d8d84dc9d1c7da442b() => base.OnDestroy();

		/// <summary>
		/// Unity calls OnDestroy when the object is destroyed; this override adds nothing to the
		/// base behaviour.
		/// </summary>
		protected override void OnDestroy() => base.OnDestroy();

		protected override void __nd790abec9ba6f116dc6c137a()
		{
			base.__n7d6209bf69cac27641d58d59();

			// Here GetCurrentMission's start is divided by the other accessor's complete.
			double currentXP = controller.hy.mission.GetCurrentMission().values.start;
			double missionXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
			double formeProgress = currentXP / missionXP;

			Node_Progress.SetProgress(zb, formeProgress);
			
			double currentMissionXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
			// Both terms of the gain come from GetCurrentMission.
			double addedMissionXP = controller.hy.mission.GetCurrentMission().values.start + controller.hy.mission.GetCurrentMission().values.progress;
			double missionMaxXP = controller.hy.mission.GetCurrentMission().values.complete;
			
			//Gagner des XP dans une Mission
			if (controller.hy.mission.GetCurrentMission().status != Mission.Status.COMPLETE)
			{
				double afterMissionXP = addedMissionXP / missionMaxXP;
				zb.Spawn(
					zb.Sequence(
						zb.Delay(1.269f), zb.Progress(1.093f, afterMissionXP).SetEase(Ease.InOutCubic)),
					zb.Sequence(zb.Delay(1.593f), zb.Finish(() => { })));
			}
			//Mission reussi
			else
			{
				// Completed branch: a single InOutSine step whose second Progress argument is
				// 0.039.
				zb.Spawn(
					zb.Sequence(
						zb.Delay(0.564f), zb.Progress(1.197f, 0.039f).SetEase(Ease.InOutSine)),
					zb.Sequence(
						zb.Delay(1.49f), zb.Finish(() => { })));
			}

			// Only two arguments are passed here, unlike the four-argument calls in most other
			// hooks.
			yz.SetData(controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start, controller.hy.mission.GetCurrentMission().values.complete);
		}
		/// <summary>
		/// Every read here, including the status check, goes through __nbcc3b5f769c7c2df2ed127fd
		/// except the start term of the gain.
		/// </summary>
		protected override void __n12d5ebbb032ee17e10600946()
		{
			base.__n7d6209bf69cac27641d58d59();

			double currentXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
			double missionXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
			double formeProgress = currentXP / missionXP;

			Node_Progress.SetProgress(zb, formeProgress);
			
			double currentMissionXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
			double addedMissionXP = controller.hy.mission.GetCurrentMission().values.start + controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.progress;
			double missionMaxXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
			
			//Gagner des XP dans une Mission
			if (controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().status != Mission.Status.COMPLETE)
			{
				double afterMissionXP = addedMissionXP / missionMaxXP;
				// InOutSine eases both in and out along a sine curve; the Finish sequence has its
				// own 0.579 delay, independent of the tween's.
				zb.Spawn(

					zb.Sequence(
						zb.Delay(1.279f), zb.Progress(0.926f, afterMissionXP).SetEase(Ease.InOutSine)),
					zb.Sequence(
						zb.Delay(0.579f), zb.Finish(() => { })));
			}
			//Mission reussi
			else
			{
				// InOutQuint gives a steeper ease at both ends than InOutSine.
				zb.Spawn(
					zb.Sequence(
						zb.Delay(1.76f), zb.Progress(1.624f, 0.186f).SetEase(Ease.InOutQuint)),
					zb.Sequence(
						zb.Delay(0.027f), zb.Finish(() => { })));
			}

			yz.SetData(controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start, controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete, 0, 0);
		}

		/// <summary>
		/// Ratios come from __nbcc3b5f769c7c2df2ed127fd, but the gain's start term is
		/// GetCurrentMission's.
		/// </summary>
		protected override void __nf24988ecd31745289182acc4()
		{
			base.__n7d6209bf69cac27641d58d59();

			double currentXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
			double missionXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
			double formeProgress = currentXP / missionXP;

			Node_Progress.SetProgress(zb, formeProgress);
			
			double currentMissionXP = controller.hy.mission.GetCurrentMission().values.start;
			double addedMissionXP = controller.hy.mission.GetCurrentMission().values.start + controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.progress;
			double missionMaxXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
			
			//Gagner des XP dans une Mission
			if (controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().status != Mission.Status.COMPLETE)
			{
				double afterMissionXP = addedMissionXP / missionMaxXP;
				zb.Spawn(
					zb.Sequence(zb.Delay(0.415f), zb.Progress(0.509f, afterMissionXP).SetEase(Ease.InOutCubic)),
					zb.Sequence(zb.Delay(1.751f), zb.Finish(() => { })));
			}
			//Mission reussi
			else
			{
				// The completed branch passes 1.352 as the second Progress argument, a value above
				// 1.
				zb.Spawn(
					zb.Sequence(zb.Delay(0.263f), zb.Progress(0.25f, 1.352f).SetEase(Ease.InOutSine)),
					zb.Sequence(zb.Delay(0.798f), zb.Finish(() => { })));
			}

			yz.SetData(controller.hy.mission.GetCurrentMission().values.start, controller.hy.mission.GetCurrentMission().values.complete, 0, 0);
		}

		/// <summary>
		/// The branch and both denominators use GetCurrentMission; start and progress come mostly
		/// from the other accessor.
		/// </summary>
		protected override void __ne03cdafc0f4f7d3f09a898db()
		{
			base.__n7d6209bf69cac27641d58d59();

			double currentXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
			double missionXP = controller.hy.mission.GetCurrentMission().values.complete;
			double formeProgress = currentXP / missionXP;

			Node_Progress.SetProgress(zb, formeProgress);
			
			double currentMissionXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
			double addedMissionXP = controller.hy.mission.GetCurrentMission().values.start + controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.progress;
			double missionMaxXP = controller.hy.mission.GetCurrentMission().values.complete;
			
			//Gagner des XP dans une Mission
			if (controller.hy.mission.GetCurrentMission().status != Mission.Status.COMPLETE)
			{
				double afterMissionXP = addedMissionXP / missionMaxXP;
				// The first sequence ends with three Delay steps after the tween, with no Progress
				// or Finish among them.
				zb.Spawn(
					zb.Sequence(zb.Delay(1.984f), zb.Progress(1.373f, afterMissionXP).SetEase(Ease.Linear),
					                          zb.Delay(0.026f), zb.Delay(1.299f), zb.Delay(0.031f)),
					zb.Sequence(zb.Delay(0.394f), zb.Finish(() => { })));
			}
			//Mission reussi
			else
			{
				zb.Spawn(
					zb.Sequence(zb.Delay(1.792f), zb.Progress(1.74f, 0.666f).SetEase(Ease.OutBounce)),
					zb.Sequence(zb.Delay(1.898f), zb.Finish(() => { })));
			}

			// start and complete go in the third and fourth positions here, with zeros first and
			// second.
			yz.SetData(0, 0, controller.hy.mission.GetCurrentMission().values.start, controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete);
		}

		/// <summary>
		/// Every value up to SetData comes from GetCurrentMission, but the branch is picked by
		/// __nbcc3b5f769c7c2df2ed127fd's status.
		/// </summary>
		protected override void __n33151b2f184eed2e44a0ef83()
		{
			base.__n7d6209bf69cac27641d58d59();

			double currentXP = controller.hy.mission.GetCurrentMission().values.start;
			double missionXP = controller.hy.mission.GetCurrentMission().values.complete;
			double formeProgress = currentXP / missionXP;

			Node_Progress.SetProgress(zb, formeProgress);
			
			double currentMissionXP = controller.hy.mission.GetCurrentMission().values.start;
			double addedMissionXP = controller.hy.mission.GetCurrentMission().values.start + controller.hy.mission.GetCurrentMission().values.progress;
			double missionMaxXP = controller.hy.mission.GetCurrentMission().values.complete;
			
			//Gagner des XP dans une Mission
			if (controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().status != Mission.Status.COMPLETE)
			{
				double afterMissionXP = addedMissionXP / missionMaxXP;
				zb.Spawn(
					zb.Sequence(
						zb.Delay(1.894f), zb.Progress(1.162f, afterMissionXP).SetEase(Ease.OutBounce)),
					zb.Sequence(
						zb.Delay(0.847f), zb.Finish(() => { })));
			}
			//Mission reussi
			else
			{
				// In the completed branch the second sequence carries on with five Delay steps
				// after Finish.
				zb.Spawn(
					zb.Sequence(
						zb.Delay(1.502f), zb.Progress(1.069f, 0.214f).SetEase(Ease.OutCubic)),
					zb.Sequence(zb.Delay(0.739f), zb.Finish(() => { }), zb.Delay(0.026f), zb.Delay(0.046f), zb.Delay(0.881f),
					                          zb.Delay(0.79f), zb.Delay(0.04f)));
			}

			yz.SetData(controller.hy.mission.GetCurrentMission().values.start, controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete, 0, 0);
		}
		/// <summary>
		/// Starting ratio mixes GetCurrentMission's start with the other accessor's complete.
		/// </summary>
		protected override void __ncf6665f1a1b0e0c57dd87922()
		{
			base.__n7d6209bf69cac27641d58d59();

			double currentXP = controller.hy.mission.GetCurrentMission().values.start;
			double missionXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
			double formeProgress = currentXP / missionXP;

			Node_Progress.SetProgress(zb, formeProgress);
			
			double currentMissionXP = controller.hy.mission.GetCurrentMission().values.start;
			// Gain mixes the other accessor's start with GetCurrentMission's progress.
			double addedMissionXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start + controller.hy.mission.GetCurrentMission().values.progress;
			double missionMaxXP = controller.hy.mission.GetCurrentMission().values.complete;
			
			//Gagner des XP dans une Mission
			if (controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().status != Mission.Status.COMPLETE)
			{
				double afterMissionXP = addedMissionXP / missionMaxXP;
				zb.Spawn(
					zb.Sequence(zb.Delay(0.106f), zb.Progress(1.252f, afterMissionXP).SetEase(Ease.InOutSine),
					                          zb.Delay(0.027f), zb.Delay(0.821f)),
					zb.Sequence(zb.Delay(0.955f), zb.Finish(() => { }), zb.Delay(0.068f)));
			}
			//Mission reussi
			else
			{
				// OutBack with 1.293 as the second Progress argument, above 1 as in a few other
				// hooks.
				zb.Spawn(
					zb.Sequence(zb.Delay(1.354f), zb.Progress(0.319f, 1.293f).SetEase(Ease.OutBack)),
					zb.Sequence(zb.Delay(1.351f), zb.Finish(() => { })));
			}

			yz.SetData(controller.hy.mission.GetCurrentMission().values.start, controller.hy.mission.GetCurrentMission().values.complete);
		}

		/// <summary>
		/// The one hook that reads everything through GetCurrentMission and uses matching 0.5
		/// delays with InOutSine on both branches; the sibling hooks call the base version, so they
		/// do not run this body.
		/// </summary>
		protected override void __n7d6209bf69cac27641d58d59()
		{
			// Keeps the base class's work for this hook before adding the tweens below.
			base.__n7d6209bf69cac27641d58d59();

			double currentXP = controller.hy.mission.GetCurrentMission().values.start;
			double missionXP = controller.hy.mission.GetCurrentMission().values.complete;
			double formeProgress = currentXP / missionXP;

			Node_Progress.SetProgress(zb, formeProgress);
			
			double currentMissionXP = controller.hy.mission.GetCurrentMission().values.start;
			double addedMissionXP = controller.hy.mission.GetCurrentMission().values.start + controller.hy.mission.GetCurrentMission().values.progress;
			double missionMaxXP = controller.hy.mission.GetCurrentMission().values.complete;
			
			//Gagner des XP dans une Mission
			if (controller.hy.mission.GetCurrentMission().status != Mission.Status.COMPLETE)
			{
				double afterMissionXP = addedMissionXP / missionMaxXP;
				zb.Spawn(
					zb.Sequence(zb.Delay(0.5f), zb.Progress(1, afterMissionXP).SetEase(Ease.InOutSine)),
					zb.Sequence(zb.Delay(0.5f), zb.Finish(() => { })));
			}
			//Mission reussi
			else
			{
				// Passes 0 as the second Progress argument where the other branch passes the
				// computed ratio.
				zb.Spawn(
					zb.Sequence(zb.Delay(0.5f), zb.Progress(1, 0).SetEase(Ease.InOutSine)),
					zb.Sequence(zb.Delay(0.5f), zb.Finish(() => { })));
			}

			// Two-argument form, as in the other hooks that pass no zeros.
			yz.SetData(controller.hy.mission.GetCurrentMission().values.start, controller.hy.mission.GetCurrentMission().values.complete);
		}

		/// <summary>
		/// The branch follows __nbcc3b5f769c7c2df2ed127fd's status, while the gain and denominators
		/// use GetCurrentMission.
		/// </summary>
		protected override void __n159ee15438545bb6138edcfd()
		{
			base.__n7d6209bf69cac27641d58d59();

			double currentXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
			double missionXP = controller.hy.mission.GetCurrentMission().values.complete;
			double formeProgress = currentXP / missionXP;

			Node_Progress.SetProgress(zb, formeProgress);
			
			double currentMissionXP = controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
			double addedMissionXP = controller.hy.mission.GetCurrentMission().values.start + controller.hy.mission.GetCurrentMission().values.progress;
			double missionMaxXP = controller.hy.mission.GetCurrentMission().values.complete;
			
			//Gagner des XP dans une Mission
			if (controller.hy.mission.__nbcc3b5f769c7c2df2ed127fd().status != Mission.Status.COMPLETE)
			{
				double afterMissionXP = addedMissionXP / missionMaxXP;
				// InOutExpo is the sharpest of the symmetric eases used in this class.
				zb.Spawn(
					zb.Sequence(
						zb.Delay(1.123f), zb.Progress(0.646f, afterMissionXP).SetEase(Ease.InOutExpo)),
					zb.Sequence(zb.Delay(0.142f), zb.Finish(() => { })));
			}
			//Mission reussi
			else
			{
				// The second sequence reaches Finish after 1.595 and then keeps running three more
				// Delay steps.
				zb.Spawn(
					zb.Sequence(zb.Delay(0.144f), zb.Progress(0.466f, 0.539f).SetEase(Ease.OutCubic)),
					zb.Sequence(
						zb.Delay(1.595f), zb.Finish(() => { }), zb.Delay(0.011f), zb.Delay(0.568f), zb.Delay(0.032f)));
			}

			// Both values from GetCurrentMission, followed by two zeros.
			yz.SetData(controller.hy.mission.GetCurrentMission().values.start, controller.hy.mission.GetCurrentMission().values.complete, 0, 0);
		}
	}
}
