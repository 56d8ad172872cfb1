/*
 * A high-score table. Each Show fills eight labels with the stored best for each pairing of touch
 * or gyro input with the four difficulties. Its buttons open the Play Games achievements or
 * leaderboard screens, which sign in first when needed, or go back to the previous panel.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

public class ScorePanel : UIPanel
{
    /// <summary>
    /// Each column holds one input mode and each label one difficulty, from EASY to NIGHTMARE.
    /// </summary>
    [Header("Touch column")]
    //Columns:
    [SerializeField]
    private Text easyTouchTxt;
    [SerializeField]
    private Text normalTouchTxt;
    [SerializeField]
    private Text hardTouchTxt;
    [SerializeField]
    private Text nightmareTouchTxt;

    [Header("Gyro column")]
    [SerializeField]
    private Text easyGyroTxt;
    [SerializeField]
    private Text normalGyroTxt;
    [SerializeField]
    private Text hardGyroTxt;
    [SerializeField]
    private Text nightmareGyroTxt;

    public override void Show(System.Action onComplete = null)
    {
        base.Show(onComplete);
        // Values are re-read on every Show, so scores earned since the last visit appear.
        UpdateTable();
    }

    #region Events
    public void OnAchievementsClick()
    {
        Singleton<AudioManager>.Instance.PlaySound("OnClick");
        // When not signed in, this starts sign-in and opens the screen only if it succeeds; a
        // failed sign-in gives no feedback here.
        Singleton<GooglePlayServicesController>.Instance.ShowAchievements();
    }
    public void OnLeaderboardClick()
    {
        Singleton<AudioManager>.Instance.PlaySound("OnClick");
        // Shows the platform's leaderboard list rather than one board by ID.
        Singleton<GooglePlayServicesController>.Instance.ShowLeaderboard();
    }
    public void OnBackClick()
    {
        Singleton<AudioManager>.Instance.PlaySound("OnClick");
        Back();
    }
    #endregion

    /// <summary>
    /// Each label asks the game manager separately, with no caching between calls.
    /// </summary>
    private void UpdateTable()
    {
        easyTouchTxt.text = Singleton<GameManager>.Instance.GetProgress(InputMode.TOUCH, Difficulty.EASY).ToString();
        normalTouchTxt.text = Singleton<GameManager>.Instance.GetProgress(InputMode.TOUCH, Difficulty.NORMAL).ToString();
        hardTouchTxt.text = Singleton<GameManager>.Instance.GetProgress(InputMode.TOUCH, Difficulty.HARD).ToString();
        nightmareTouchTxt.text = Singleton<GameManager>.Instance.GetProgress(InputMode.TOUCH, Difficulty.NIGHTMARE).ToString();

        easyGyroTxt.text = Singleton<GameManager>.Instance.GetProgress(InputMode.GYRO, Difficulty.EASY).ToString();
        normalGyroTxt.text = Singleton<GameManager>.Instance.GetProgress(InputMode.GYRO, Difficulty.NORMAL).ToString();
        hardGyroTxt.text = Singleton<GameManager>.Instance.GetProgress(InputMode.GYRO, Difficulty.HARD).ToString();
        nightmareGyroTxt.text = Singleton<GameManager>.Instance.GetProgress(InputMode.GYRO, Difficulty.NIGHTMARE).ToString();
    }
}
