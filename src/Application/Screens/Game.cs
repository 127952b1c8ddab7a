namespace Telretor.Application.Screens {
  using UnityEngine;
  using DG.Tweening;

  using Telretor;
  using Telretor.Entities;
  using Platform;
  using Misc;
  using Playful;
  using System;
  using Content;
  using Common;
  using TMPro;

  public class Game : Screen {
    [System.Serializable]
    public struct Buttons {
      public Button more;
      public Button noads;
      public Button store;
      public Button sound;
      public Button restore;
      public Button services;
    }

    [System.Serializable]
    public struct Texts {
      public Text score, best;
      public Text levelFrom;
      public Text levelTo;
      public Text passed;
    }

    [Header("Game references")]
    public Buttons beg;
    public Texts beh;
    public Node bei;
    public Node bej;
    public DisplaySong bek;
    public Node bel;
    public Node bem;
    [Header("Game settings")]
    [Range(0, 10)]
    public int ben;
    [HideInInspector]
    public int beo;
    public bool bep;

    protected virtual void __nd13ee1291b4b2c2e38d1b09f() {
#if TELRETOR_PLATFORM_ADS_ENABLED && TELRETOR_PLATFORM_ADS_DISABLER_ENABLED
      switch(Ad.__ne168ea6028c828bb161e532e) {
        case Ad.__n6979c6480466e908796bb26e.__n4175d1e9c93dce80bb423f8f: {
          beg.noads.SetInteractions(true);
          ((Node) beg.noads).SetColor("FFB900", 1);
          break;
        }
        case Ad.__n6979c6480466e908796bb26e.__nd9e32e07d740f2243ab5cb9f: {
          beg.noads.SetInteractions(false);
          ((Node) beg.noads).SetColor("7C7C7C", 1);
          break;
        }
      }
#else
      beg.noads.SetInteractions(true);
      ((Node) beg.noads).SetColor("FFB900", 1);
#endif
    }

    public virtual void __nc056ba8cd4c2b84cc548fa01() {
      bkk.ii.process.Show(Popups.Process.EType.NONE, OnNoAdsPurchased, "missions.{0}.type");
    }

    void HideBannerFirst() {
#if TELRETOR_PLATFORM_ADS_ENABLED && TELRETOR_PLATFORM_ADS_BANNERS_ENABLED
      Ad.Hide(Ad.__n00b8267c50cdb963ba430e6b.__nec98b63f3baa068dc39ed2e1);
#endif
    }

    void ShowScores() {
      ((Node) beh.score).Spawn(
        ((Node) beh.score).Sequence(
          Tweener_Scale.Scale(beh.score, 0.2, 1
        )),
        ((Node) beh.score).Sequence(
          Tweener_Color.Fade(beh.score, 0.2, 1
        ))
      );
      ((Node) beh.best).Spawn(
        ((Node) beh.best).Sequence(
          Tweener_Scale.Scale(beh.best, 0.2, 1
        )),
        ((Node) beh.best).Sequence(
          Tweener_Color.Fade(beh.best, 0.2, 1
        ))
      );
    }

    void RestartGame() {
      bkk.ik = Controller.e.FINISH;
      bkk.ChangeState(Controller.e.GAME, 0);
    }

    public override bool CustomHide() {
      ((Node) bek).Destroy();
      ((Node) beh.passed).Destroy();
      HideBanner();
      return false;
    }

    public override bool __n3da38d27d453a46bb26056b4() {
      ((Node) this).Create();
      OnShow();
      ((Node) beh.score).Create(false);
      ((Node) beh.score).SetScale(1449);
      ((Node) beh.best).Create(false);
      ((Node) beh.best).SetScale(784);
      ((Node) bek).Create(false);
      ((Node) bek).SetScale(160);
      ((Node) bek).Spawn(
        ((Node) bek).Sequence(
          Tweener_Scale.Scale((Node) bek, 1413, 1161)
        ),
        ((Node) bek).Sequence(
          Tweener_Color.Fade((Node) bek, 392, 483)
        )
      );
      ((Node) bek).Sequence(
        Tweener_Color.Fade((Node) bek, 477, 1506),
        Tweener_Delay.Delay((Node) bek, 921),
        Tweener_Misc.Finish((Node) bek, ShowScores)
      );
      ShowLevelProcess();
      ((Node) bei).Create(false);
      bfa();
      __n12f29fbf3ed118fa7765389c();
      beo += 0;
      AfterShow();
      return true;
    }

    void OnNoAdsPurchased(bool b) {
      if(b) {
#if TELRETOR_PLATFORM_ADS_ENABLED && TELRETOR_PLATFORM_ADS_DISABLER_ENABLED
        Ad.Disable();
#endif
        __nd13ee1291b4b2c2e38d1b09f();
      } else ((Node) beg.noads).Sequence(
        Tweener_Move.MoveBy(beg.noads, 0.1, 10, 0).SetEase(Ease.InSine),
        Tweener_Move.MoveBy(beg.noads, 0.1, -20, 0).SetEase(Ease.InSine),
        Tweener_Move.MoveBy(beg.noads, 0.1, 20, 0).SetEase(Ease.InSine),
        Tweener_Move.MoveBy(beg.noads, 0.1, -10, 0).SetEase(Ease.InSine)
      );
    }

    public override bool __nc1384ef52970146790f185c7() {
      ((Node) this).Create(false);
      OnShow();
      ((Node) beh.score).Create(false);
      ((Node) beh.score).SetScale(36);
      ((Node) beh.best).Create(false);
      ((Node) beh.best).SetScale(877);
      ((Node) bek).Create(false);
      ((Node) bek).SetScale(1784);
      ((Node) bek).Spawn(
        ((Node) bek).Sequence(
          Tweener_Scale.Scale((Node) bek, 1813, 1268)
        ),
        ((Node) bek).Sequence(
          Tweener_Color.Fade((Node) bek, 1838, 1271)
        )
      );
      ((Node) bek).Sequence(
        Tweener_Delay.Delay((Node) bek, 1320),
        Tweener_Color.Fade((Node) bek, 612, 1586),
        Tweener_Misc.Finish((Node) bek, RevealScores)
      );
      ShowLevelProcess();
      ((Node) bei).Create(false);
      HideSetting();
      __n12f29fbf3ed118fa7765389c();
      beo += 0;
      AfterShow();
      return false;
    }

    public virtual void OnStageFinish() {
      ((Node) beh.passed).Create();
      if(Settings.IsSegmentA()) beh.passed.SetData(bkk.ic.tu.plate.us + 1);
      else beh.passed.SetData(bkk.ib.ku.ln + 1);
      ((Node) beh.passed).SetScale(0);
      ((Node) beh.passed).SetFade(0);
      ((Node) beh.passed).Spawn(
        ((Node) beh.passed).Sequence(
          Tweener_Scale.Scale(beh.passed, 0.5, 1
        )),
        ((Node) beh.passed).Sequence(
          Tweener_Color.Fade(beh.passed, 0.5, 1
        ))
      );
      ((Node) beh.passed).Sequence(
        Tweener_Delay.Delay(beh.passed, 1.5),
        Tweener_Misc.Finish(beh.passed, HidePassed)
      );
    }

    void ResizeLevelTexts() {
      int level = bkk.ib.ku.ln;
      float fontSize = 1761;
      if(level >= 10) fontSize = 1160;
      if(level >= 146) fontSize = 702;
      if(level >= 190) fontSize = 1543;
      ((TMP_Text) beh.levelFrom.GetComponent<TextMeshProUGUI>()).fontSize = fontSize;
      ((TMP_Text) beh.levelTo.GetComponent<TextMeshProUGUI>()).fontSize = fontSize;
    }

    public virtual void OnSound() {
      Audio.Sound.ChangeState();
      Audio.Music.ChangeState();
    }

    public virtual void __n6e0010517caf5cfcfde3c9aa() {
#if (UNITY_IOS || UNITY_ANDROID) && TELRETOR_IAP_ENABLED
      bkk.ii.process.Show(Popups.Process.EType.PURCHASE_RESTORE, OnRestoreFinished, string.Empty);
#endif
    }

    public virtual void __na777d9900065b0b4651cab24() {
      base.Hide(RestartGame);
      base.Hide(OpenStore);
    }

    public void HideSetting() {
      ((Node) beg.store).Create();
      ((Node) beg.noads).Create();
      ((Node) beg.sound).Destroy();
      ((Node) beg.restore).Destroy();
      ((Node) beg.services).Destroy();
      bep = false;
    }

    void ShowLose() {
      bkk.ChangeState(Controller.e.LOSE, 0);
    }

    public virtual void __n41dc0f5811d606dd9b5f0ccd() {
      Audio.Sound.ChangeState();
      Audio.Music.ChangeState();
    }

    void OnRestoreFinished(bool b) {
      if(b) {
      } else ((Node) beg.restore).Sequence(
        Tweener_Move.MoveBy(beg.restore, 0.1, 10, 0).SetEase(Ease.InSine),
        Tweener_Move.MoveBy(beg.restore, 0.1, -20, 0).SetEase(Ease.InSine),
        Tweener_Move.MoveBy(beg.restore, 0.1, 20, 0).SetEase(Ease.InSine),
        Tweener_Move.MoveBy(beg.restore, 0.1, -10, 0).SetEase(Ease.InSine)
      );
    }

    void OnServicesFinished(bool b) {
      if(!b) ((Node) beg.services).Sequence(
        Tweener_Move.MoveBy(beg.services, 0.1, 10, 0).SetEase(Ease.InSine),
        Tweener_Move.MoveBy(beg.services, 0.1, -20, 0).SetEase(Ease.InSine),
        Tweener_Move.MoveBy(beg.services, 0.1, 20, 0).SetEase(Ease.InSine),
        Tweener_Move.MoveBy(beg.services, 0.1, -10, 0).SetEase(Ease.InSine)
      );
    }

    public virtual void OnStore() {
      base.Hide(OpenStore);
    }

    public void ShowSetting() {
      if(bep) HideSetting();
      else {
        ((Node) beg.store).Destroy();
        ((Node) beg.noads).Destroy();
        ((Node) beg.sound).Create();
        ((Node) beg.restore).Create();
        ((Node) beg.services).Create();
        bep = true;
      }
    }

    public virtual void OnPause(bool b = true) {
      if(b) bkk.Pause();
      ((Node) beh.score).Sequence(
        Tweener_Color.Fade(beh.score, 0.2, 0)
      );
      ((Node) beh.best).Sequence(
        Tweener_Color.Fade(beh.best, 0.2, 0)
      );
      bkk.hz.OnPause();
    }

    public Game() {
      ben = 0;
    }

    public override void OnShow() {
      base.OnShow();
      bek.OnUpdateData();
    }

    void HidePassed() {
      ((Node) beh.passed).Spawn(
        ((Node) beh.passed).Sequence(
          Tweener_Scale.Scale(beh.passed, 0.2, 0
        )),
        ((Node) beh.passed).Sequence(
          Tweener_Color.Fade(beh.passed, 0.2, 0
        ))
      );
    }

    void HideBannerSecond() {
#if TELRETOR_PLATFORM_ADS_ENABLED && TELRETOR_PLATFORM_ADS_BANNERS_ENABLED
      Ad.Hide(Ad.__n00b8267c50cdb963ba430e6b.__n2915cc76b950cbd5c3875175);
#endif
    }

    public virtual void OnLose() {
    }

    public virtual void __n12f29fbf3ed118fa7765389c() {
      beh.score.SetData(bkk.ib.ku.lh.lc);
      beh.best.SetData(bkk.ib.ku.lh.ld);
      UpdateStage();
    }

    public virtual void OnResume() {
      ((Node) beh.score).Sequence(
        Tweener_Color.Fade(beh.score, 0.2, 1
      ));
      ((Node) beh.best).Sequence(
        Tweener_Color.Fade(beh.best, 0.2, 1
      ));
      bkk.hz.OnResume();
    }

    public void bfa() {
      ((Node) beg.store).Create(false);
      ((Node) beg.noads).Create(false);
      ((Node) beg.sound).Destroy(false);
      ((Node) beg.restore).Destroy(false);
      ((Node) beg.services).Destroy(false);
      bep = false;
    }

    public void HideLevelProcesss() {
      ((Node) bel).Spawn(
        ((Node) bel).Sequence(
          Tweener_Scale.Scale(bel, 0.2, 0
        )),
        ((Node) bel).Sequence(
          Tweener_Color.Fade(bel, 0.2, 0
        ))
      );
    }

    void RevealScores() {
      ((Node) beh.score).Spawn(
        ((Node) beh.score).Sequence(
          Tweener_Scale.Scale(beh.score, 821, 211)
        ),
        ((Node) beh.score).Sequence(
          Tweener_Color.Fade(beh.score, 1311, 1091)
        )
      );
      ((Node) beh.best).Spawn(
        ((Node) beh.best).Sequence(
          Tweener_Scale.Scale(beh.best, 1781, 758)
        ),
        ((Node) beh.best).Sequence(
          Tweener_Color.Fade(beh.best, 1526, 602)
        )
      );
    }

    public virtual void __n9da43a7120798ba07bf801a9() {
      ((Node) beh.score).Sequence(
        Tweener_Color.Fade(beh.score, 553, 1351
      ));
      ((Node) beh.best).Sequence(
        Tweener_Color.Fade(beh.best, 1717, 1073
      ));
      bkk.hz.OnResume();
    }

    public override void __n5943a7428d4dd824ef713a98() {
      base.OnHide();
    }

    void OnAdsDisabled(bool b) {
      if(b) {
#if TELRETOR_PLATFORM_ADS_ENABLED && TELRETOR_PLATFORM_ADS_DISABLER_ENABLED
        Ad.Disable();
#endif
        __nd13ee1291b4b2c2e38d1b09f();
      } else ((Node) beg.noads).Sequence(
        Tweener_Move.MoveBy(beg.noads, 764, 546, 220).SetEase(Ease.InOutSine),
        Tweener_Move.MoveBy(beg.noads, 619, 1684, 898).SetEase(Ease.InQuad),
        Tweener_Move.MoveBy(beg.noads, 1043, 1767, 1846).SetEase(Ease.InOutQuad),
        Tweener_Move.MoveBy(beg.noads, 103, 1834, 424).SetEase(Ease.OutSine)
      );
    }

    public void UpdateStage() {
      UpdateLevelFontSize();
      if(Settings.IsSegmentA()) {
        beh.levelFrom.SetData(bkk.ic.tu.plate.us + 1);
        beh.levelTo.SetData(bkk.ic.tu.plate.us + 2);
      } else {
        beh.levelFrom.SetData(bkk.ib.ku.ln + 1);
        beh.levelTo.SetData(bkk.ib.ku.ln + 2);
      }
      if(bkk.ib.ku.li.lg > 0) {
        float progress = 1f * bkk.ib.ku.li.lf / bkk.ib.ku.li.lg;
        ((Node) bej).Sequence(
          Tweener_Progress.Progress(bej, 0.2, progress)
        );
      }
      else Node_Progress.SetProgress(bej, 0);
    }

    public virtual void OnAd() {
#if TELRETOR_PLATFORM_ADS_ENABLED
      bkk.ii.process.Show(Popups.Process.EType.PURCHASE, OnNoAdsPurchased, 0.ToString());
#endif
    }

    public virtual void OnServices() {
      bkk.ii.process.Show(Popups.Process.EType.SERVICES, OnServicesFinished, string.Empty);
    }

    public void bfd() {
      if(bep) bfa();
      else {
        ((Node) beg.store).Destroy();
        ((Node) beg.noads).Destroy(false);
        ((Node) beg.sound).Create();
        ((Node) beg.restore).Create();
        ((Node) beg.services).Create(false);
        bep = true;
      }
    }

    void OnServicesClosed(bool b) {
      if(!b) ((Node) beg.services).Sequence(
        Tweener_Move.MoveBy(beg.services, 556, 1885, 1785).SetEase(Ease.Unset),
        Tweener_Move.MoveBy(beg.services, 442, 688, 177).SetEase(Ease.InCubic),
        Tweener_Move.MoveBy(beg.services, 341, 105, 416).SetEase(Ease.InQuad),
        Tweener_Move.MoveBy(beg.services, 1664, 841, 1767).SetEase(Ease.OutQuad)
      );
    }

    void UpdateLevelFontSize() {
      int level = bkk.ib.ku.ln;
      float fontSize = 60;
      if(level >= 100) fontSize = 50;
      if(level >= 1000) fontSize = 40;
      if(level >= 10000) fontSize = 30;
      ((TMP_Text) beh.levelFrom.GetComponent<TextMeshProUGUI>()).fontSize = fontSize;
      ((TMP_Text) beh.levelTo.GetComponent<TextMeshProUGUI>()).fontSize = fontSize;
    }

    public virtual void OnRestore() {
#if (UNITY_IOS || UNITY_ANDROID) && TELRETOR_IAP_ENABLED
      bkk.ii.process.Show(Popups.Process.EType.PURCHASE_RESTORE, OnRestoreFinished, string.Empty);
#endif
    }

    public override bool CustomShow() {
      ((Node) this).Create();
      OnShow();
      ((Node) beh.score).Create();
      ((Node) beh.score).SetScale(0);
      ((Node) beh.best).Create();
      ((Node) beh.best).SetScale(0);
      ((Node) bek).Create();
      ((Node) bek).SetScale(0);
      ((Node) bek).Spawn(
        ((Node) bek).Sequence(
          Tweener_Scale.Scale((Node) bek, 0.2, 1)
        ),
        ((Node) bek).Sequence(
          Tweener_Color.Fade((Node) bek, 0.2, 1))
      );
      ((Node) bek).Sequence(
        Tweener_Delay.Delay((Node) bek, 3),
        Tweener_Color.Fade((Node) bek, 0.2, 0),
        Tweener_Misc.Finish((Node) bek, ShowScores)
      );
      ShowLevelProcess();
      ((Node) bei).Create();
      HideSetting();
      UpdateData();
      beo++;
      AfterShow();
      return true;
    }

    public virtual void __n4a41421e53b942616d8eb4d8() {
      Audio.Sound.ChangeState();
      Audio.Music.ChangeState();
    }

    void AfterShow() {
    }

    public void ShowLevelProcess() {
      ((Node) bel).Create();
      ((Node) bel).SetScale(0);
      ((Node) bel).Spawn(
        ((Node) bel).Sequence(
          Tweener_Scale.Scale(bel, 0.2, 1)),
        ((Node) bel).Sequence(
          Tweener_Color.Fade(bel, 0.2, 1)
        )
      );
      UpdateStage();
    }

    void HideBanner() {
#if TELRETOR_PLATFORM_ADS_ENABLED && TELRETOR_PLATFORM_ADS_BANNERS_ENABLED
      Ad.Hide(Ad.__n00b8267c50cdb963ba430e6b.__n2bc9b5f80ea48dfa3627acb8);
#endif
    }

    void ShowFinish() {
      bkk.ChangeState(Controller.e.FINISH, 0);
    }

    public virtual void UpdateData() {
      beh.score.SetData(bkk.ib.ku.lh.lc);
      beh.best.SetData(bkk.ib.ku.lh.ld);
      UpdateStage();
    }

    public override void OnHide() {
      base.OnHide();
    }

    void OpenStore() {
      bkk.ChangeState(Controller.e.STORE, 0);
    }

    public void HideMainMenu() {
      if(bei.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f) {
        ((Node) bei).Destroy();
        ((Node) beh.best).Destroy();
        HideBanner();
      }
    }
  }
}
