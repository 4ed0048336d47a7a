/*
 * Shows a lock over each stage whose predecessor is unrecorded, and starts the chosen stage. Start
 * reads keys l1 to l14 once. stage(n) checks the key again, sets the static lvl flags, which
 * outlive the scene change, and loads gameplay.
 */
using UnityEngine;

/// <summary>
/// Level selection screen. A stage button passes its number; stage N from 2 on stays locked until
/// gameplay has recorded stage N-1 under PlayerPrefs "l" + (N-1).
/// </summary>
public class levelselection : MonoBehaviour {
	/// <summary>
	/// For n from 1 to 15, stage leaves exactly one of these true. stage(4) sets lvl4 and clears
	/// the other fourteen, including any left from an earlier choice.
	/// </summary>
	public static bool lvl1;
	public static bool lvl2;
	public static bool lvl3;
	public static bool lvl4;
	public static bool lvl5;
	public static bool lvl6;
	public static bool lvl7;
	public static bool lvl8;
	public static bool lvl9;
	public static bool lvl10;
	public static bool lvl11;
	public static bool lvl12;
	public static bool lvl13;
	public static bool lvl14;
	public static bool lvl15;
	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;
	public GameObject lock6;
	public GameObject lock7;
	public GameObject lock8;
	public GameObject lock9;
	public GameObject lock10;
	public GameObject lock11;
	public GameObject lock12;
	public GameObject lock13;
	public GameObject lock14;
	public GameObject lock15;

	// Use this for initialization
	void Start () {
		// GetInt gives 0 for a key never set, so on a new profile all fourteen locks show. Only
		// the value 1 opens: l1 = 1 hides lock2 alone.
		lock2.SetActive (PlayerPrefs.GetInt ("l1") != 1);
		lock3.SetActive (PlayerPrefs.GetInt ("l2") != 1);
		lock4.SetActive (PlayerPrefs.GetInt ("l3") != 1);
		lock5.SetActive (PlayerPrefs.GetInt ("l4") != 1);
		lock6.SetActive (PlayerPrefs.GetInt ("l5") != 1);
		lock7.SetActive (PlayerPrefs.GetInt ("l6") != 1);
		lock8.SetActive (PlayerPrefs.GetInt ("l7") != 1);
		lock9.SetActive (PlayerPrefs.GetInt ("l8") != 1);
		lock10.SetActive (PlayerPrefs.GetInt ("l9") != 1);
		lock11.SetActive (PlayerPrefs.GetInt ("l10") != 1);
		lock12.SetActive (PlayerPrefs.GetInt ("l11") != 1);
		lock13.SetActive (PlayerPrefs.GetInt ("l12") != 1);
		lock14.SetActive (PlayerPrefs.GetInt ("l13") != 1);
		lock15.SetActive (PlayerPrefs.GetInt ("l14") != 1);
	}

	public void stage(int n)
	{
		// Stage 1 skips the check. A locked stage returns before the flags change, so the last
		// choice stays and no scene loads.
		if (n > 1 && PlayerPrefs.GetInt ("l" + (n - 1)) != 1) {
			return;
		}
		lvl1 = n == 1;
		lvl2 = n == 2;
		lvl3 = n == 3;
		lvl4 = n == 4;
		lvl5 = n == 5;
		lvl6 = n == 6;
		lvl7 = n == 7;
		lvl8 = n == 8;
		lvl9 = n == 9;
		lvl10 = n == 10;
		lvl11 = n == 11;
		lvl12 = n == 12;
		lvl13 = n == 13;
		lvl14 = n == 14;
		lvl15 = n == 15;
		Application.LoadLevel ("gameplay");
	}

	public void back()
	{
		Application.LoadLevel ("controlselection");
		AdsManager.Instance.ShowBackPressAds (AdsTypeAndDefaultSetting.LevelSelectionBack);
	}
}
