/*
 * A pause overlay pushed on top of the game panel, which stays active beneath it. Closing pops it
 * and clears the game manager's pause flag; resuming is a plain Close, while quitting closes it
 * and then asks for MAIN.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PausePanel : UIPanel
{
    #region Animations
    public override void Show(Action onComplete = null)
    {
        this.gameObject.SetActive(true);
        Controller.UIStack.Push(this);

        if (onComplete != null)
            onComplete();
    }

    public override void Hide(Action onComplete = null)
    {
        if (onComplete != null)
            onComplete();
    }

    public override void Close(Action onComplete = null)
    {
        Controller.UIStack.Pop();
        gameObject.SetActive(false);

        // The callback runs only when something is still on the stack after the pop.
        if (Controller.UIStack.Count > 0 && onComplete != null)
            onComplete();
        // Unpauses after the pop and callback, so the game panel is back on top when play resumes.
        Singleton<GameManager>.Instance.IsPaused = false;
    }
    #endregion

    public override void Back(Action onComplete = null)
    {
        Close(onComplete);
    }

    #region Events
    public void OnResumeClick()
    {
        Singleton<AudioManager>.Instance.PlaySound("OnClick");
        Back();
    }
    public void OnQuitClick()
    {
        Singleton<AudioManager>.Instance.PlaySound("OnClick");
        Close();
        // After the pop the game panel is on top, so MAIN closes it with its fade and shows the
        // main panel.
        Controller.State = MenuState.MAIN;
    }
    #endregion
}
