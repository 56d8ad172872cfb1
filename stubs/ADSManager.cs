// Stand-in for the ad network's manager, which is not rebuilt: it shows no ad and logs that one
// was asked for.
using UnityEngine;

public class ADSManager : Singleton<ADSManager>
{
	public void ShowInterstitial()
	{
		Debug.Log("Ads: interstitial asked for");
	}
}
