/*
 * Opens pages with Application.OpenURL: a publisher search and this app's page by packageName
 * through the market: scheme, and a privacy page.
 */
using UnityEngine;

[System.Serializable]
public class morerate : MonoBehaviour {

public string packageName;

public void MoreApps () {
Application.OpenURL("market://search?q=pub:Sample Studio");
}

public void RateApp () {
Application.OpenURL("market://details?id=" + packageName);
}
	public void OpenLinkPrivacy () {
		Application.OpenURL("https://privacy.example/");
	}
}
