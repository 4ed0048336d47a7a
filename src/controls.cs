/*
 * Lets the player pick a steering mode by setting two RCC_Settings flags and then loads level
 * selection. back returns to car selection and shows an ad.
 */
using UnityEngine;

public class controls : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight ();

		// Puts time back to normal speed, so this scene runs even if an earlier scene left time
		// scaled to zero.
		Time.timeScale = 1;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void tilt()
	{
		RCC_Settings.Instance.useAccelerometerForSteering = true;
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		Application.LoadLevel ("levelselection");
	}

	/// <summary>
	/// With both flags false, neither accelerometer nor steering-wheel steering is used.
	/// </summary>
	public void uibtn()
	{
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		Application.LoadLevel ("levelselection");
	}

	public void steering()
	{
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		RCC_Settings.Instance.useSteeringWheelForSteering = true;
		Application.LoadLevel ("levelselection");
	}
	
	public void back()
	{
		Application.LoadLevel ("carselection");
		AdsManager.Instance.ShowBackPressAds (AdsTypeAndDefaultSetting.LevelSelectionBack);
	}
	
}
