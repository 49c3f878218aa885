// Stands in for two outside pieces of the game that are not rebuilt: the Standard Assets' blur image
// effect (BlurOptimized; nothing is rendered, turning it on or off is logged) and the interstitial ad
// service, whose component on "ok" receives Prebacaj's SendMessage("CallInterstitialShow") and
// SendMessage("CallRequestInterstitial"): it logs them and shows no ad.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : MonoBehaviour
	{
		public override bool enabled { get { return base.enabled; } set { if (base.enabled != value) Engine.Log(value ? "blur on" : "blur off"); base.enabled = value; } }
	}
}

public class InterstitialAd : MonoBehaviour
{
	public void CallInterstitialShow() { Engine.Log("ad CallInterstitialShow: no ad shown"); }
	public void CallRequestInterstitial() { Engine.Log("ad CallRequestInterstitial"); }
}
