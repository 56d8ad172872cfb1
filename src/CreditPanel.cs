/*
 * Plays the click sound, then goes back through the inherited Back.
 */
using UnityEngine;

public class CreditPanel : UIPanel
{
    public void OnBackClick()
    {
        Singleton<AudioManager>.Instance.PlaySound("OnClick");
        Back();
    }
}
