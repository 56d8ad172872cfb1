/*
 * Settings menu panel that shows and changes input mode, difficulty and mute. Start writes the
 * current values into the labels and subscribes to the change events, so a change made anywhere
 * updates the labels. Each click handler changes one setting on the shared GameManager or
 * AudioManager and shakes its label.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SettingsPanel : UIPanel
{
    [SerializeField] private Text modeTxt;
    [SerializeField] private Text difficultyTxt;
    [SerializeField] private Text soundTxt;

    private void Start()
    {
        modeTxt.text = GameManager.Instance.InputMode.ToString();
        // The lambdas run on every later change event, keeping the label in step without polling.
        GameManager.Instance.onModeChange += mode => modeTxt.text = mode.ToString();

        difficultyTxt.text = GameManager.Instance.CurrentDifficulty.ToString();
        GameManager.Instance.onDifficultyChange += difficulty => difficultyTxt.text = difficulty.ToString();

        soundTxt.text = AudioManager.Instance.IsMute ? "OFF" : "ON";
        AudioManager.Instance.onMuteChange += mute => soundTxt.text = mute ? "OFF" : "ON";
    }

    public void OnSkinClick()
    {
        AudioManager.Instance.PlaySound("OnClick");
        Controller.State = MenuState.SKIN;
    }

    public void OnModeClick()
    {
        AudioManager.Instance.PlaySound("OnClick");
        // Toggles between the only two InputMode values, GYRO and TOUCH.
        GameManager.Instance.InputMode = GameManager.Instance.InputMode == InputMode.GYRO ? InputMode.TOUCH : InputMode.GYRO;
        // DOKill(true) completes any running shake first, so rapid clicks start from the finished
        // scale instead of stacking offsets.
        modeTxt.transform.DOKill(true);
        // SetUpdate(true) ignores Time.timeScale, so the shake still plays when time is paused.
        modeTxt.transform.DOShakeScale(0.3f, 0.15f * Vector2.one).SetUpdate(true);
    }

    public void OnDifficultyClick()
    {
        AudioManager.Instance.PlaySound("OnClick");
        // Cycles EASY→NORMAL→HARD→NIGHTMARE and back, for example NIGHTMARE wraps to EASY while
        // HARD+1 gives NIGHTMARE.
        GameManager.Instance.CurrentDifficulty = GameManager.Instance.CurrentDifficulty == Difficulty.NIGHTMARE ? Difficulty.EASY : GameManager.Instance.CurrentDifficulty + 1;
        difficultyTxt.transform.DOKill(true);
        difficultyTxt.transform.DOShakeScale(0.3f, 0.15f * Vector2.one).SetUpdate(true);
    }

    public void OnSoundClick()
    {
        // Mute flips before the click sound is requested, so the click plays under the new mute
        // state.
        AudioManager.Instance.IsMute = !AudioManager.Instance.IsMute;
        AudioManager.Instance.PlaySound("OnClick");
        soundTxt.transform.DOKill(true);
        soundTxt.transform.DOShakeScale(0.3f, 0.15f * Vector2.one).SetUpdate(true);
    }

    public void OnRestoreClick()
    {
        AudioManager.Instance.PlaySound("OnClick");
        // Reloads saved progress through GameManager.
        GameManager.Instance.LoadProgress();
    }

    public void OnBackClick()
    {
        AudioManager.Instance.PlaySound("OnClick");
        Back();
    }
}
