/*
 * Appearance menu panel that cycles the skin and the road and ball colours. Start fills the labels
 * and subscribes to GameManager's change events. Each click advances one value on GameManager and
 * shakes its label, using time-independent tweens so they run while the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SkinPanel : UIPanel
{
    [SerializeField] private Text skinTxt;
    [SerializeField] private Text roadTxt;
    [SerializeField] private Text ballTxt;

    private void Start()
    {
        skinTxt.text = GameManager.Instance.CurrentSkin.ToString();
        GameManager.Instance.onSkinChange += skin => skinTxt.text = skin.ToString();

        roadTxt.text = GameManager.Instance.RoadColor.ToString();
        GameManager.Instance.onRoadChange += road => roadTxt.text = road.ToString();

        ballTxt.text = GameManager.Instance.BallColor.ToString();
        GameManager.Instance.onBallChange += ball => ballTxt.text = ball.ToString();
    }

    public void OnSkinClick()
    {
        AudioManager.Instance.PlaySound("OnClick");
        // Steps through TYPE00..TYPE12, so TYPE12 wraps to TYPE00 and TYPE05 becomes TYPE06.
        GameManager.Instance.CurrentSkin = GameManager.Instance.CurrentSkin == SkinType.TYPE12 ? SkinType.TYPE00 : GameManager.Instance.CurrentSkin + 1;
        skinTxt.transform.DOKill(true);
        skinTxt.transform.DOShakeScale(0.3f, 0.15f * Vector2.one).SetUpdate(true);
    }

    public void OnRoadClick()
    {
        AudioManager.Instance.PlaySound("OnClick");
        // Road colour cycles ORANGE→GREEN→YELLOW→PURPLE→WHITE, with WHITE wrapping to ORANGE.
        GameManager.Instance.RoadColor = GameManager.Instance.RoadColor == ColorType.WHITE ? ColorType.ORANGE : GameManager.Instance.RoadColor + 1;
        roadTxt.transform.DOKill(true);
        roadTxt.transform.DOShakeScale(0.3f, 0.15f * Vector2.one).SetUpdate(true);
    }

    public void OnBallClick()
    {
        AudioManager.Instance.PlaySound("OnClick");
        // Ball colour cycles the same way as the road colour, independently of it.
        GameManager.Instance.BallColor = GameManager.Instance.BallColor == ColorType.WHITE ? ColorType.ORANGE : GameManager.Instance.BallColor + 1;
        ballTxt.transform.DOKill(true);
        ballTxt.transform.DOShakeScale(0.3f, 0.15f * Vector2.one).SetUpdate(true);
    }

    public void OnBackClick()
    {
        AudioManager.Instance.PlaySound("OnClick");
        Back();
    }
}
