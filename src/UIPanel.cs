/*
 * Base menu panel that slides horizontally and keeps navigation history on UIManager's UIStack.
 * Show deactivates the current top panel, pushes this panel unless one with the same state is
 * already on top, and slides it in from the right. Close slides the panel out and then pops the
 * stack. Back combines the two: it closes the top panel and re-shows the one beneath, with
 * UIManager.IsBusy blocking overlapping transitions. Every tween uses SetUpdate(true), so it runs
 * while the game is paused.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class UIPanel : MonoBehaviour {
    /// <summary>
    /// The serialized state identifies the panel and is compared against the stack top to avoid
    /// duplicate pushes.
    /// </summary>
    [SerializeField] private MenuState state;
    public MenuState StateName { get { return state; } }

    private const float moveTime = 0.3f;
    private const Ease moveOutEase = Ease.OutBack;
    private const Ease moveInEase = Ease.InBack;

    /// <summary>
    /// Hides Component.transform with a lazily cached RectTransform, filled on the first
    /// ThisTransform access.
    /// </summary>
    private new RectTransform transform;
    protected RectTransform ThisTransform {
        get {
            if (transform == null) transform = GetComponent<RectTransform>();
            return transform;
        }
    }

    private UIManager controller;
    protected UIManager Controller {
        get {
            if (controller == null) controller = Singleton<UIManager>.Instance;
            return controller;
        }
    }

    public virtual void Show(Action onComplete = null) {
        if (Controller.UIStack.Count != 0)
            Controller.UIStack.Peek().gameObject.SetActive(false);
        // When Back re-shows the newly exposed panel, that panel is already on top, so it is shown
        // without being pushed a second time.
        if (Controller.UIStack.Count == 0 || Controller.UIStack.Peek().state != state)
            Controller.UIStack.Push(this);
        gameObject.SetActive(true);
        // Starts one panel-width to the right, off-screen, for example x=800 for an 800-wide
        // panel, then slides to 0 in 0.3 s.
        ThisTransform.anchoredPosition = new Vector2(ThisTransform.sizeDelta.x, 0);
        ThisTransform.DOAnchorPosX(0, moveTime).SetUpdate(true).OnComplete(() => {
            if (onComplete != null) onComplete();
        });
    }

    public virtual void Hide(Action onComplete = null) {
        // Hide keeps the panel on the stack and only deactivates it after sliding out.
        ThisTransform.DOAnchorPosX(transform.sizeDelta.x, moveTime).SetEase(moveInEase).SetUpdate(true).OnComplete(() => {
            gameObject.SetActive(false);
            if (onComplete != null) onComplete();
        });
    }

    public virtual void Close(Action onComplete = null) {
        ThisTransform.DOAnchorPosX(transform.sizeDelta.x, moveTime).SetEase(moveInEase).SetUpdate(true).OnComplete(() => {
            // The pop waits until the slide finishes, so the panel stays on the stack during the
            // animation. Pop removes whatever is on top.
            Controller.UIStack.Pop();
            gameObject.SetActive(false);
            if (onComplete != null) onComplete();
        });
    }

    public virtual void Back(Action onComplete = null) {
        // IsBusy blocks a second Back while a transition runs. It is cleared when the newly
        // exposed panel finishes its Show, or at once when no panel is left to show.
        if (Controller.IsBusy) return;
        Controller.IsBusy = true;
        Singleton<AudioManager>.Instance.PlaySound("OnClick");
        // Closes the current stack top, which may be a different panel from the one Back was
        // called on.
        Controller.UIStack.Peek().Close(() => {
            if (Controller.UIStack.Count > 0) {
                Controller.UIStack.Peek().Show(() => {
                    Controller.IsBusy = false;
                });
            }
            else Controller.IsBusy = false;
        });
    }
}
