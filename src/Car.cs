/*
 * Runs a three-car selection screen that shows one car at a time. next and previous step through
 * the cars and set the arrow buttons, the overlays cl1 and cl2 and the select button from the
 * PlayerPrefs keys "u1" and "u2". A finished rewarded video sets the key for the car on screen.
 * select records the visible car in a static flag and then loads the control selection scene.
 */
using UnityEngine;
using Heyzap;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Car : MonoBehaviour {
	/// <summary>
	/// Static, so the choice survives the scene load. Start clears all three, so only the latest
	/// choice stays set.
	/// </summary>
	public static bool c1;
	public static bool c2;
	public static bool c3;
	public GameObject car1;
	public GameObject nxtbtn;
	public GameObject prebtn;
	public GameObject car2;
	public GameObject car3;
	public GameObject badnetpanel;
	public GameObject adpanel;
	public GameObject cl1;
	public GameObject cl2;
	public GameObject selectbtn;

	// Use this for initialization
	void Start () {
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();
		c1 = false;
		c2 = false;
		c3 = false;
		car1.SetActive (true);
		car2.SetActive (false);
		car3.SetActive (false);
		prebtn.SetActive (false);
		nxtbtn.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void next()
	{
		// Moving from car1 to car2 sets cl1 and the select button from "u1", so car2 can be
		// selected only once "u1" is 1.
		if (car1.activeInHierarchy) {
			if (PlayerPrefs.GetInt ("u1") == 1) {
				cl1.SetActive (false);
				selectbtn.SetActive (true);
			} else {
				cl1.SetActive (true);
				selectbtn.SetActive (false);
			}
			car1.SetActive (false);
			car2.SetActive (true);
			cl2.SetActive (false);
			prebtn.SetActive (true);

		} else if (car2.activeInHierarchy) {
			if (PlayerPrefs.GetInt ("u2") == 1) {
				cl2.SetActive (false);
				selectbtn.SetActive (true);
			} else {
				cl2.SetActive (true);
				selectbtn.SetActive (false);
			}
			cl1.SetActive (false);
			car2.SetActive (false);
			car3.SetActive (true);
			// car3 is the last car, so the next button hides.
			nxtbtn.SetActive (false);
			prebtn.SetActive (true);

		} 
	}

	public void previous()
	{
		if (car3.activeInHierarchy) {
			// Going back to car2 checks "u1" again, the same way the car1-to-car2 step in next
			// does.
			if (PlayerPrefs.GetInt ("u1") == 1) {
				cl1.SetActive (false);
				selectbtn.SetActive (true);
			} else {
				cl1.SetActive (true);
				selectbtn.SetActive (false);
			}
			car3.SetActive (false);
			car2.SetActive (true);
			cl2.SetActive (false);
			nxtbtn.SetActive (true);
			prebtn.SetActive (true);
			
		} else if (car2.activeInHierarchy) {
			
			// car1 needs no key, so both overlays hide and select is offered every time.
			car2.SetActive (false);
			car1.SetActive (true);
			cl1.SetActive (false);
			cl2.SetActive (false);
			prebtn.SetActive (false);
			selectbtn.SetActive (true);
			
		} 
	}

	/// <summary>
	/// Each flag is checked on its own. Since the navigation keeps one car visible, only that car's
	/// flag becomes true.
	/// </summary>
	public void select()
	{
		if (car1.activeInHierarchy) {
			c1 = true;
		}
		if (car2.activeInHierarchy) {
			c2 = true;
		} 
		if (car3.activeInHierarchy) {
			c3 = true;
		} 

		Application.LoadLevel ("controlselection");
	}

	public void back()
	{
		Application.LoadLevel ("mainmenu");
		AdsManager.Instance.ShowBackPressAds (AdsTypeAndDefaultSetting.LevelSelectionBack);
	}

	public void ShowRewardedAd()
	{		
		// The incentivized-ad fetch only preloads. What plays here is the Unity Ads
		// "rewardedVideo" placement. When that placement is not ready, the network-error panel
		// replaces the ad panel.
		HZIncentivizedAd.Fetch ();
		
		if (Advertisement.IsReady ("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
		} 
		else {
			badnetpanel.SetActive(true);
			adpanel.SetActive(false);
		}
		
	}
	
	
	
	void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			// The reward goes to whichever car is on screen when the video finishes: car2 stores
			// "u1" and car3 stores "u2". On car1 nothing is stored, and skipped or failed results
			// are only logged.
			if (car2.activeInHierarchy) {
				PlayerPrefs.SetInt ("u1",1);
				cl1.SetActive(false);
				selectbtn.SetActive(true);
			} 
			if (car3.activeInHierarchy) {
				PlayerPrefs.SetInt ("u2",1);
				cl2.SetActive(false);
				selectbtn.SetActive(true);
			}
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
	
	public void showadpanel()
	{
		adpanel.SetActive(true);
	}
	
	public void cross()
	{
		adpanel.SetActive(false);
		badnetpanel.SetActive(false);
	}
}
