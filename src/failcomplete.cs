/*
 * Shows the result panel for a finished level, based on static flags in gameplay and AIcollision.
 * It also plays the matching interstitial ad and the bottom-right banner, and offers buttons that
 * load level selection, gameplay or the loading scene.
 */
using UnityEngine;

public class failcomplete : MonoBehaviour {
	public GameObject complete;
	public GameObject fail;
	bool once;
	// Use this for initialization
	void Start () {
		once = true;

		// The two checks are independent, so if failure and completion are both set, both panels
		// and both ads appear.
		if (gameplay.fail || AIcollision.fail) {

			fail.SetActive(true);
			AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.levelFailed);
			AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight ();
		}
		if (gameplay.complete) {
			
			complete.SetActive(true);
			AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.levelcomplete);
			AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight ();

		}
	
	}
	
	// Update is called once per frame
	void Update () {
		if (once) {
			once = false;
		}
	}

	public void next()
	{
		Application.LoadLevel ("levelselection");
	}

	public void restart()
	{
		Application.LoadLevel ("gameplay");
	}

	public void home()
	{
		Application.LoadLevel ("loading");
	}

	public void rate()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME");
	}
}
