/*
 * Drives the in-game overlay. Start subscribes to the game manager's pause, score and lose events
 * to swap the pause icon, refresh the score text and hide the score label on loss. Show
 * deactivates the panel beneath, pushes itself, switches the scene to GAME and lets play start
 * only once a black overlay has faded out. Close fades to black, shows the logo, fades back and
 * returns the scene to DEMO, holding the UI controller busy throughout. Back does not leave the
 * panel but asks for the PAUSE state.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class GamePanel : UIPanel
{
    [SerializeField]
    private GameObject logo;
    [SerializeField]
    private Image blackHover;

    [Header("Pause button")]
    [SerializeField]
    private Image pauseBtn;
    [SerializeField]
    private Sprite pauseSprite;
    [SerializeField]
    private Sprite startSprite;

    [Header("Score label")]
    [SerializeField]
    private GameObject scoreLbl;
    [SerializeField]
    private Text scoreTxt;
    [SerializeField]
    private Text bestTxt;

    #region Settings
    private const float showTime = 0.5f;
    #endregion

    #region MonoBehabiour
    private void Start()
    {
        // The pause event hands over the new state; while paused the button shows the start
        // sprite.
        Singleton<GameManager>.Instance.onPauseChange += (bool pause) =>
        {
            pauseBtn.sprite = pause ? startSprite : pauseSprite;
        };
        Singleton<GameManager>.Instance.onScoreChange += (int score) =>
        {
            scoreTxt.text = score.ToString();
        };
        Singleton<GameManager>.Instance.onLosed += (bool isLosed) =>
        {
            scoreLbl.SetActive(!isLosed);
        };
    }
    #endregion

    public override void Show(Action onComplete = null)
    {
        scoreTxt.text = "0";
        bestTxt.text = Singleton<GameManager>.Instance.GetProgress
            (Singleton<GameManager>.Instance.InputMode, Singleton<GameManager>.Instance.CurrentDifficulty).ToString();

        // The panel beneath is only deactivated, not popped, so it stays on the stack under this
        // one.
        if(Controller.UIStack.Count != 0)
            Controller.UIStack.Peek().gameObject.SetActive(false);

        logo.SetActive(false);
        this.gameObject.SetActive(true);
        Controller.UIStack.Push(this);

        blackHover.gameObject.SetActive(true);
        blackHover.color = Color.black;

        // Play is held off during the 1 s delay and 0.5 s fade, so the game starts only once the
        // screen is clear.
        Singleton<GameManager>.Instance.IsGameStarted = false;
        //Set scene mode before hide animation.
        Singleton<GameManager>.Instance.SceneMode = SceneMode.GAME;

        // SetUpdate(true) runs the tween on unscaled time, so it still plays if the time scale is
        // 0.
        blackHover.DOFade(0, showTime).SetDelay(1).SetEase(Ease.Linear).SetUpdate(true).OnComplete(() =>
         {
             Singleton<GameManager>.Instance.IsGameStarted = true;
             blackHover.gameObject.SetActive(false);
             if (onComplete != null)
                 onComplete();
         });
    }

    /// <summary>
    /// Hide only calls back, so this panel stays active when the pause panel is pushed over it.
    /// </summary>
    public override void Hide(Action onComplete = null)
    {
        if (onComplete != null)
            onComplete();
    }

    public override void Close(Action onComplete = null)
    {
        //Just to bloc all inputs while game scene closed.
        Controller.IsBusy = true;
        blackHover.gameObject.SetActive(true);
        this.gameObject.SetActive(false);

        blackHover.DOFade(1, showTime).SetEase(Ease.Linear).SetUpdate(true).OnComplete(() =>
        {
            logo.SetActive(true);
            blackHover.DOFade(0, showTime).SetDelay(0.5f).SetEase(Ease.Linear).SetUpdate(true).OnComplete(() =>
            {
                blackHover.gameObject.SetActive(false);
                Controller.IsBusy = false;
                if (onComplete != null)
                    onComplete();
            });
            // Runs once the screen is fully black, so the scene switch is hidden; the fade-out has
            // already started by then.
            Singleton<GameManager>.Instance.SceneMode = SceneMode.DEMO;
        });
    }

    /// <summary>
    /// Escape and the pause button both land here while this panel is on top, pausing instead of
    /// leaving.
    /// </summary>
    public override void Back(Action onComplete = null)
    {
        Singleton<AudioManager>.Instance.PlaySound("OnClick");
        Controller.State = MenuState.PAUSE;
        Singleton<GameManager>.Instance.IsPaused = true;
    }

    public void OnPauseClick()
    {
        // Calls Back on whatever is on top, so with the pause panel on top the same button
        // resumes.
        Controller.UIStack.Peek().Back();
    }
}
