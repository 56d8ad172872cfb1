/*
 * Fills the game-over labels with the score and the stored best for the current input mode and
 * difficulty, and shows the record text when the best is at most the score. Hide and Back both end
 * in Close, which pops this panel and asks the UI manager for MAIN; restart instead pops two
 * panels and shows the second one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameOverPanel : UIPanel
{
    [SerializeField]
    private GameObject newRecordText;

    [Header("Score label")]
    [SerializeField]
    private Text scoreTxt;
    [SerializeField]
    private Text bestTxt;

    public override void Show(Action onComplete = null)
    {
        scoreTxt.text = Singleton<GameManager>.Instance.Score.ToString();
        bestTxt.text = Singleton<GameManager>.Instance.GetProgress
            (Singleton<GameManager>.Instance.InputMode, Singleton<GameManager>.Instance.CurrentDifficulty).ToString();

        // Uses <=, so a score equal to the stored best (40 and 40) still shows the record text.
        newRecordText.SetActive(Singleton<GameManager>.Instance.GetProgress
            (Singleton<GameManager>.Instance.InputMode, Singleton<GameManager>.Instance.CurrentDifficulty) <= 
            Singleton<GameManager>.Instance.Score);

        base.Show(onComplete);
    }


    public override void Close(Action onComplete = null)
    {
        // Close has no animation: the panel is popped and deactivated at once, then the callback
        // runs.
        Controller.UIStack.Pop();
        gameObject.SetActive(false);

        if (onComplete != null)
            onComplete();
        // Runs after the pop, so MAIN is resolved against the stack without this panel on top.
        Controller.State = MenuState.MAIN;
    }

    public override void Hide(Action onComplete = null)
    {
        Close(() =>
        {
            if (onComplete != null)
                onComplete();
        });
    }

    public override void Back(Action onComplete = null)
    {
        Close(() =>
        {
            if (onComplete != null)
                onComplete();
        });
    }

    public void OnRestartClick()
    {
        Singleton<AudioManager>.Instance.PlaySound("OnClick");
        Controller.UIStack.Pop();
        gameObject.SetActive(false);

        // The first pop removes this panel; the second takes the one beneath off the stack and
        // calls its Show, and GamePanel.Show pushes itself back and replays the fade-in.
        Controller.UIStack.Pop().Show();
    }
    public void OnBackToMenuClick()
    {
        Back();
    }
}
