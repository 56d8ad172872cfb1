/*
 * The main menu. On start it holds the UI controller busy while a black overlay fades out over 0.5
 * s after a 0.5 s delay. Its buttons play the click sound and switch the controller's state to the
 * game, settings, score or credit panel. Each Show also requests an interstitial ad, and Close
 * fades to black and quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class MainPanel : UIPanel
{
    #region Fields
    [SerializeField]
    private Image blackHover;
    #endregion

    #region MonoBehaviour
    private void Start()
    {
        Controller.IsBusy = true;

        blackHover.color = Color.black;
        blackHover.gameObject.SetActive(true);
        // IsBusy is cleared only when this fade completes, so state changes during the intro are
        // dropped.
        blackHover.DOFade(0, 0.5f).SetDelay(0.5f).SetEase(Ease.Linear).SetUpdate(true).OnComplete(() =>
        {
            blackHover.gameObject.SetActive(false);
            Controller.IsBusy = false;
        });
    }
    #endregion

    public override void Show(System.Action onComplete = null)
    {
        base.Show(onComplete);
        Singleton<ADSManager>.Instance.ShowInterstitial();
    }

    public override void Close(System.Action onComplete = null)
    {
        //For stop spamming while game is closing
        blackHover.gameObject.SetActive(true);

        // Starting from clear makes the fade run from transparent to black.
        blackHover.color = Color.clear;
        Singleton<AudioManager>.Instance.PlaySound("OnClick");
        blackHover.DOFade(1, 0.5f).SetEase(Ease.Linear).SetUpdate(true).OnComplete(() =>
        {
            Debug.Log("Exit");
            // Application.Quit has no effect in the editor, so only the log shows there.
            Application.Quit();
        });
    }

    public void OnStartClick()
    {
        Singleton<AudioManager>.Instance.PlaySound("OnClick");
        Controller.State = MenuState.GAME;
    }
    public void OnSettingsClick()
    {
        Singleton<AudioManager>.Instance.PlaySound("OnClick");
        Controller.State = MenuState.SETTINGS;
    }
    public void OnScoreScore()
    {
        Singleton<AudioManager>.Instance.PlaySound("OnClick");
        Controller.State = MenuState.SCORE;
    }
    public void OnCreditClick()
    {
        Singleton<AudioManager>.Instance.PlaySound("OnClick");
        Controller.State = MenuState.CREDIT;
    }
}
