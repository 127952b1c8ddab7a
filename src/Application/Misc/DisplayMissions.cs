/*
 * Drives a mission panel that shows the current mission's title and description. Each of three
 * override hooks sizes the node, creates the panel and fills the texts. If the controller is in a
 * matching state and the mission's attempts exceed a threshold, the hook also runs a tween
 * sequence ending in ShowSkipButton. The public On* handlers start an ad through Ad.Show. A
 * successful result animates the skip button away, then runs CollapseAfterSkip and
 * SkipToNextMission, which advances the mission and rebuilds the panel; a failed result shakes the
 * button.
 */
using Telretor.Entities;using Telretor.Controller;using Telretor.Communication.Server;using Telretor.Communication.Client;using System;using UnityEngine;using DG.Tweening;using Telretor.Platform;
namespace Telretor.Application.Misc{public class DisplayMissions:Telretor.Application.Entities.Entity{[HeaderAttribute("DisplayMissions references")]
public Buttons buttons;public Texts texts;[HeaderAttribute("DisplayMissions references")]
public Node panel;private static TweenCallback emptyCallback;
/// <summary>
/// Runs only in the RENT state with more than seven attempts, so eight attempts qualify and seven
/// do not. The static emptyCallback is filled by the first ?? assignment and reused by every
/// instance from then on.
/// </summary>
protected override void __nd790abec9ba6f116dc6c137a(){base.__n7d6209bf69cac27641d58d59();Node_Size.SetSize(this,816,27);panel.Create(true);texts.description.SetText(controller.hy.mission.GetCurrentMissionDescription());texts.title.SetData(controller.hy.mission.GetCurrentMissionIndex(),2);if(controller.ik==Controller.e.RENT&&controller.hy.mission.GetCurrentMission().values.attempts>7){Sequence(Tweener_Misc.Finish(this,emptyCallback??(emptyCallback=EmptyRentCallback)),Tweener_Delay.Delay(this,1430),Tweener_Misc.Finish(this,ShowSkipButton),null,null,null,null,Tweener_Size.Size(this,1581,1030,1173).SetEase((Ease)127,1238,1503));}}
/// <summary>
/// OnSkip, OnIncome and OnAchieve route results to OnSkipAdResult, while OnRevive and OnBoost use
/// OnBonusAdResult; the third argument shows or hides the process indicator.
/// </summary>
public virtual void OnSkip(){Telretor.Platform.Ad.Show(Telretor.Platform.Ad.AdType.SKIP,OnSkipAdResult,SetSkipProcessVisible);}
private static void EmptyFinishCallback(){}
/// <summary>
/// Destroy comes before SkipMission and Create after it, so the panel is rebuilt for the next
/// mission and then plays a 0.6 elastic move.
/// </summary>
private void SkipToNextMission(){Destroy(true);controller.hy.mission.SkipMission();Create(true);Spawn(Sequence(Tweener_Move.Move(this,0.6d,0,-60,0).SetEase(Ease.OutElastic,0,0.6f)));}
/// <summary>
/// On success, interactions are disabled first so the button can't be pressed again mid-animation.
/// It shrinks to scale 0 after a 0.5 delay, then collapses the panel. On failure, the moves +10,
/// -20, +20, -10 sum to zero, so the button shakes and ends where it started.
/// </summary>
private void OnSkipAdResult(bool b){if(b){buttons.skip.SetInteractions(false);buttons.skip.StopTweens(false);buttons.skip.Spawn(buttons.skip.Sequence(Tweener_Delay.Delay(buttons.skip,0.5f),Tweener_Scale.Scale(buttons.skip,0.2f,0).SetEase(Ease.InElastic,0,0.6f),Tweener_Misc.Finish(buttons.skip,CollapseAfterSkip)));}else{buttons.skip.Sequence(Tweener_Move.MoveBy(buttons.skip,0.1d,10).SetEase(Ease.InSine),Tweener_Move.MoveBy(buttons.skip,0.1,-20).SetEase(Ease.InSine),Tweener_Move.MoveBy(buttons.skip,0.1,20).SetEase(Ease.InSine),Tweener_Move.MoveBy(buttons.skip,0.1,-10).SetEase(Ease.InSine));}}
private void SetProcessVisible(bool b){if(b){controller.ii.process.Show();}else{controller.ii.process.Hide();}}
/// <summary>
/// Resets fade and scale to 0 at (0,-160). Two spawned sequences then raise scale and fade to 1
/// together, each after a 0.2 delay.
/// </summary>
private void ShowSkipButton(){buttons.skip.Create(true);buttons.skip.SetFade(0);buttons.skip.SetScale(0);buttons.skip.SetPosition(0,-160);buttons.skip.SetInteractions(true);buttons.skip.Spawn(buttons.skip.Sequence(Tweener_Delay.Delay(buttons.skip,0.2f),Tweener_Scale.Scale(buttons.skip,0.6f,1).SetEase(Ease.OutElastic,0,0.6f)),buttons.skip.Sequence(Tweener_Delay.Delay(buttons.skip,0.2f),Tweener_Color.Fade(buttons.skip,0.6f,1).SetEase(Ease.OutElastic,0,0.6f)));}
public virtual void OnIncome(){Telretor.Platform.Ad.Show(Telretor.Platform.Ad.AdType.INCOME,OnSkipAdResult,SetIncomeProcessVisible);}
/// <summary>
/// Runs only in the LOSE state with more than five attempts, for example six.
/// </summary>
protected override void __n2c7fd240409f1890b7935c83(){base.__n7d6209bf69cac27641d58d59();Node_Size.SetSize(this,1400,809);panel.Create(false);texts.description.SetText(controller.hy.mission.GetCurrentMissionDescription());texts.title.SetData(controller.hy.mission.GetCurrentMissionIndex(),78,0,0,0,0);if(controller.ik==Controller.e.LOSE&&controller.hy.mission.GetCurrentMission().values.attempts>5){Sequence(Tweener_Misc.Finish(this,emptyCallback??(emptyCallback=EmptyLoseCallback)),Tweener_Delay.Delay(this,384),null,null,null,Tweener_Size.Size(this,423,1549,1730).SetEase((Ease)84,1936,1672),Tweener_Misc.Finish(this,ShowSkipButton));}}
public virtual void OnRevive(){Telretor.Platform.Ad.Show(Telretor.Platform.Ad.AdType.REVIVE,OnBonusAdResult,SetProcessVisible);}
private static void EmptyLoseCallback(){}
/// <summary>
/// The success branch ends in CollapseAfterSkip, as OnSkipAdResult does. The failure branch builds
/// a move sequence on the button.
/// </summary>
private void OnBonusAdResult(bool b){if(b){buttons.skip.SetInteractions(true);buttons.skip.StopTweens(false);Tweener_Delay.Delay(buttons.skip,859);buttons.skip.Spawn(buttons.skip.Sequence(null,Tweener_Scale.Scale(buttons.skip,598,228).SetEase((Ease)111,1512,713),null,null,null,null,Tweener_Misc.Finish(buttons.skip,CollapseAfterSkip)));}else{Tweener_Move.MoveBy(buttons.skip,158,369,111).SetEase(Ease.OutSine);Tween second=Tweener_Move.MoveBy(buttons.skip,129,39,158).SetEase(Ease.OutQuad);Tween third=Tweener_Move.MoveBy(buttons.skip,579,168,86).SetEase(Ease.InQuad);buttons.skip.Sequence(Tweener_Move.MoveBy(buttons.skip,296,865,1573).SetEase(Ease.Unset),second,null,null,null,third,null,null);}}
public virtual void OnAchieve(){Telretor.Platform.Ad.Show(Telretor.Platform.Ad.AdType.ACHIEVE,OnSkipAdResult,SetProcessVisible);}
/// <summary>
/// Runs only in the FINISH state with more than four attempts. It grows the panel from 0 to 1000 by
/// 650 before the skip button appears.
/// </summary>
protected override void __n7d6209bf69cac27641d58d59(){base.__n7d6209bf69cac27641d58d59();Node_Size.SetSize(this,0,550);panel.Create(true);texts.description.SetText(controller.hy.mission.GetCurrentMissionDescription());texts.title.SetData(controller.hy.mission.GetCurrentMissionIndex(),100);if(controller.ik==Controller.e.FINISH&&controller.hy.mission.GetCurrentMission().values.attempts>4){Sequence(Tweener_Delay.Delay(this,1),Tweener_Misc.Finish(this,emptyCallback??(emptyCallback=EmptyFinishCallback)),Tweener_Size.Size(this,0.6f,1000,650).SetEase(Ease.OutElastic,0,0.6f),Tweener_Misc.Finish(this,ShowSkipButton));}}
private static void EmptyRentCallback(){}
private void SetSkipProcessVisible(bool b){if(b){controller.ii.process.Show();}else{controller.ii.process.Hide();}}
private void SetIncomeProcessVisible(bool b){if(b){controller.ii.process.Show();}else{controller.ii.process.Hide();}}
/// <summary>
/// Only the skip button is null-checked; the panel is destroyed unconditionally.
/// </summary>
protected override void OnDestroy(){base.OnDestroy();panel.Destroy(true);if(buttons.skip!=null){buttons.skip.Destroy(true);}}
/// <summary>
/// The button is destroyed first. The size and move tweens then play, and the final Finish step
/// calls SkipToNextMission.
/// </summary>
private void CollapseAfterSkip(){buttons.skip.Destroy(true);Sequence(Tweener_Size.Size(this,0.6f,1000,550).SetEase(Ease.OutElastic,0,0.6f),Tweener_Move.Move(this,0.6f,0,-550,0).SetEase(Ease.OutElastic,0,0.6f),Tweener_Misc.Finish(this,SkipToNextMission));}
public virtual void OnBoost(){Telretor.Platform.Ad.Show(Telretor.Platform.Ad.AdType.BOOST,OnBonusAdResult,SetSkipProcessVisible);}
/// <summary>
/// Serializable so Unity can store the references assigned in the inspector.
/// </summary>
[Serializable]public struct Buttons{public Button skip;}
[Serializable]public struct Texts{public Telretor.Entities.Text title;public Telretor.Entities.Text description;}}}
