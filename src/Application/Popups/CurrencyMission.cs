//@generated ----- DO NOT EDIT HERE -----
using UnityEngine;
using DG.Tweening;
using Telretor.Consts;
using Telretor.Entities;
using Telretor.Utils;

namespace Telretor.Application.Popups
{
  public class CurrencyMission : Popup
  {
    // define binder references
    [Header("CurrencyMission references")]
    public Buttons buttons;
    [Header("CurrencyMission audio references")]
    public Audio sounds;
    [Header("CurrencyMission references")]
    public Text amountText;

    // define nodes variables
    public Node panel;
    public Node reward;
    public Node background;
    public Node rays;
    public Node present;


    // open popup action to hide
    public virtual void OnBack()
    {
      base.Hide(FinishMission);
    }

    public virtual void OnClose()
    {
      base.Hide(FinishMission);
    }

    public virtual void OnSkip()
    {
      base.Hide(FinishMission);
    }

    public override void OnShow()
    {
      base.OnShow();
    }

    public virtual void OnConfirm()
    {
      base.Hide(FinishMissionAlt);
    }

    public virtual void OnContinue()
    {
      base.Hide(FinishMission);
    }

    public override void OnHide()
    {
      base.OnHide();
    }

    protected override void OnDestroy()
    {
      base.OnDestroy();
      panel.Destroy(true);
      reward.Destroy(true);
      rays.Destroy(true);
      present.Destroy(true);
    }

    protected override void OnRecycle()
    {
      base.OnRecycle();
      panel.Destroy(false);
      reward.Destroy(false);
      rays.Destroy(false);
      present.Destroy(false);
    }

    // called when popup creates all widgets
    protected override void OnCreate()
    {
      base.OnCreate();
      // auto fill node widget sprite values
      Node_Misc.SetSprite(present, string.Format("present.{0}", UnityEngine.Random.Range(1, 6)));
    }

    // show popup action 
    public override bool CustomShow()
    {
      base.Create(true);
      OnShow();
      background.Create(true);
      Node_Color.SetColor(background, 1d, 1d, 1d, 1d);
      background.Sequence(new Tween[]{Tweener_Delay.Delay(background, 0.05d), Tweener_Color.Color(background, 0.3d, 0.12d, 0.12d, 0.12d, 1d)});
      amountText.SetData(new int[]{controller.hy.mission.GetCurrentMission().values.currency});
      panel.Create(true);
      Node_Color.SetFade(panel, 0d);
      Node_Position.SetPosition(panel, 0d, -200d);
      panel.Spawn(new Tween[]{panel.Sequence(new Tween[]{Tweener_Delay.Delay(panel, 0.4d), Tweener_Color.Fade(panel, 1d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)}), panel.Sequence(new Tween[]{Tweener_Delay.Delay(panel, 0.4d), Tweener_Move.Move(panel, 1d, 0d, 0d, 0d).SetEase(Ease.OutElastic, 0f, 0.6f), Tweener_Misc.Finish(panel, ShowReward), Tweener_Move.Move(panel, 1d, 0d, -400d, 0d).SetEase(Ease.OutElastic, 0f, 0.6f), Tweener_Misc.Finish(panel, ShowCloseButton)})});
      return true;
    }
  // called when finish 'shows' the widget
    private void ShowCloseButton()
    {
      buttons.close.Create(true);
      Node_Color.SetFade(buttons.close, 0d);
      Node_Scale.SetScale(buttons.close, 1d);
      Node_Position.SetPosition(buttons.close, 0d, 300d);
      buttons.close.SetInteractions(false);
      buttons.close.Spawn(new Tween[]{buttons.close.Sequence(new Tween[]{Tweener_Color.Fade(buttons.close, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f), Tweener_Misc.Finish(buttons.close, EnableClose)})});
    }

    private void ShowReward()
    {
      reward.Create(true);
      Node_Color.SetFade(reward, 0d);
      Node_Scale.SetScale(reward, 0d);
      reward.Spawn(new Tween[]{reward.Sequence(new Tween[]{Tweener_Delay.Delay(reward, 0.5d), Tweener_Misc.Finish(reward, CollectReward), Tweener_Scale.Scale(reward, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)}), reward.Sequence(new Tween[]{Tweener_Delay.Delay(reward, 0.5d), Tweener_Color.Fade(reward, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)})});
      rays.Create(true);
      Node_Color.SetFade(rays, 0d);
      Node_Scale.SetScale(rays, 0d);
      Node_Rotation.SetRotation(rays, 0d);
      rays.Spawn(new Tween[]{rays.Sequence(new Tween[]{Tweener_Delay.Delay(rays, 0.3d), Tweener_Color.Fade(rays, 0.6d, 0.4d).SetEase(Ease.OutElastic, 0f, 0.6f)}), rays.Sequence(new Tween[]{Tweener_Delay.Delay(rays, 0.3d), Tweener_Scale.Scale(rays, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)}), rays.Sequence(new Tween[]{Tweener_Rotate.RotateBy(rays, 1d, 0d, 0d, 10d), Tweener_Misc.Loops(rays, LoopType.Incremental)})});
      present.Create(true);
      Node_Color.SetFade(present, 0d);
      Node_Scale.SetScale(present, 0d);
      present.Spawn(new Tween[]{present.Sequence(new Tween[]{Tweener_Delay.Delay(present, 0.2d), Tweener_Scale.Scale(present, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)}), present.Sequence(new Tween[]{Tweener_Delay.Delay(present, 0.2d), Tweener_Color.Fade(present, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)})});
    }

    private void OnHideFinished()
    {
      base.Destroy(true);
      OnHide();
    }

    private void CollectReward()
    {
      for(int i = 0; i < 50; i++)
      {
        var node = controller.ig.lx.Create();
        Node_Misc.SetParent(node, background, false);
        Node_Color.SetFade(node, 1d);
        Node_Scale.SetScale(node, 0d);
        Node_Rotation.SetRotation(node, 0d, 0d, 0d);
        Node_Position.SetPosition(node, Math.Random(-400d, 400d), Math.Random(-500d, 600d), 0d);
        node.Sequence(new Tween[]{Tweener_Delay.Delay(node, 0d, 0.1d), Tweener_Scale.Scale(node, 0.6d, 1d).SetEase(Ease.OutElastic, 3f, 0f), Tweener_Delay.Delay(node, 0d, 0.2d), Tweener_Misc.Finish(node, () =>
        {
          node.Hide(() =>
          {
            node.Destroy();
          });
        })});
      }
      controller.ib.OnCurrency(controller.hy.mission.GetCurrentMission().values.currency);
      controller.ib.Save();
      Telretor.Audio.Sound.Play(sounds.action, -1d, -1d);
    }

    private void FinishMissionAlt()
    {
      controller.ChangeState(Controller.e.FINISH, 1);
    }

    private void FinishMission()
    {
      controller.ChangeState(Controller.e.FINISH, 0);
    }

    // CustomHide popup action
    public override bool CustomHide()
    {
      background.Sequence(new Tween[]{Tweener_Delay.Delay(background, 0.3d), Tweener_Color.Fade(background, 0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)});
      rays.StopTweens(false);
      rays.Sequence(new Tween[]{Tweener_Color.Fade(rays, 0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)});
      present.StopTweens(false);
      present.Spawn(new Tween[]{present.Sequence(new Tween[]{Tweener_Color.Fade(present, 0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)}), present.Sequence(new Tween[]{Tweener_Scale.Scale(present, 0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)})});
      reward.StopTweens(false);
      reward.Spawn(new Tween[]{reward.Sequence(new Tween[]{Tweener_Color.Fade(reward, 0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)}), reward.Sequence(new Tween[]{Tweener_Scale.Scale(reward, 0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)})});
      panel.StopTweens(false);
      panel.Sequence(new Tween[]{Tweener_Color.Fade(panel, 0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)});
      buttons.close.SetInteractions(false);
      buttons.close.StopTweens(false);
      buttons.close.Spawn(new Tween[]{buttons.close.Sequence(new Tween[]{Tweener_Move.MoveBy(buttons.close, 0.2d, 0d, -100d).SetEase(Ease.InElastic, 0f, 0.6f)}), buttons.close.Sequence(new Tween[]{Tweener_Color.Fade(buttons.close, 0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)})});
      this.Sequence(new Tween[]{Tweener_Delay.Delay(this, 0.5d), Tweener_Misc.Finish(this, OnHideFinished)});
      return true;
    }

    public override void OnShown()
    {
      base.OnShown();
    }

    public override void OnHidden()
    {
      base.OnHidden();
    }

    // called when finish 'showing' the widget
    private void EnableClose()
    {
      buttons.close.SetInteractions(true);
    }


    [System.Serializable]
    public struct Buttons
    {
      public Telretor.Entities.Button close;
    }

    [System.Serializable]
    public struct Audio
    {
      public AudioSource action;
    }
  }
}
//@generated ----- end -----
