/*
 * Runs one driving level from the Rigidbody object it is attached to. Awake and Start read the
 * static selection flags in levelselection and Car, then switch on one level root, its waypoint,
 * the environment pieces it needs and the chosen car, set timer.tmer, and move six tagged police
 * objects to fixed spawn points. During play, collision and trigger callbacks react to tagged
 * objects and record the outcome in the static flags fail and complete. Update watches those
 * flags: once either is true it loads the "failcomplete" scene, and on complete it also stores a
 * PlayerPrefs unlock key for the active level. The public methods are UI handlers for pausing,
 * resuming, restarting, going home and toggling the rear camera.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


/// <summary>
/// All GameObject fields are wired in the Inspector, except backcam, which Start replaces with the
/// object tagged "fcam".
/// </summary>
public class gameplay: MonoBehaviour {
	/// <summary>
	/// rcccam is the main driving camera. It is swapped for finishcam when the finish trigger is
	/// entered, or for burstcam when a spike is hit.
	/// </summary>
	public GameObject rcccam;
	public GameObject finishcam;
	public GameObject backcam;
	/// <summary>
	/// backcamactive and backcamclose are shown one at a time by the two backcam handlers, so only
	/// one of them is ever visible after a toggle.
	/// </summary>
	public GameObject backcamactive;
	public GameObject backcamclose;
	public GameObject scene;
	public GameObject city;
	public GameObject wrongdir;
	public GameObject wrongpanel;
	public GameObject bridge;
	public GameObject wheel;
	public GameObject burstwheel;
	public GameObject burstcam;
	/// <summary>
	/// Start switches on only policecar1, 2, 3 and 5. The finish trigger switches off all six.
	/// </summary>
	public GameObject policecar1;
	public GameObject policecar2;
	public GameObject policecar3;
	public GameObject policecar4;
	public GameObject policecar5;
	public GameObject policecar6;
	public GameObject truck2;
	public GameObject truck3;
	public GameObject truck4;
	/// <summary>
	/// Only these eight waypoint objects exist, so several levels share one (see Awake).
	/// </summary>
	public GameObject waypoint1;
	public GameObject waypoint2;
	public GameObject waypoint3;
	public GameObject waypoint4;
	public GameObject waypoint6;
	public GameObject waypoint8;
	public GameObject waypoint10;
	public GameObject waypoint14;
	public GameObject dest1;
	/// <summary>
	/// Update checks which of these roots is active to decide which unlock key to write, so the
	/// level Start turned on decides the key.
	/// </summary>
	public GameObject level1;
	public GameObject level2;
	public GameObject level3;
	public GameObject level4;
	public GameObject level5;
	public GameObject level6;
	public GameObject level7;
	public GameObject level8;
	public GameObject level9;
	public GameObject level10;
	public GameObject level11;
	public GameObject level12;
	public GameObject level13;
	public GameObject level14;
	public GameObject level15;
	public  GameObject busted;
	public GameObject pausepanel;
	/// <summary>
	/// fail and complete are static, so they keep their values across scene loads. For that reason
	/// Awake clears them on every load. Update reacts to either one.
	/// </summary>
	public static bool fail;
	public static bool complete;
	public GameObject pcar1;
	public GameObject pcar2;
	public GameObject pcar3;
	/// <summary>
	/// These transform references are filled and used only inside Start. Each level branch looks
	/// them up again by tag.
	/// </summary>
	Transform p1;
	Transform p2;
	Transform p3;
	Transform p4;
	Transform p5;
	Transform p6;
	/// <summary>
	/// Puts the scene into a neutral state before Start runs: all level roots and environment
	/// pieces are off, the flags are cleared, and the waypoint for the selected level is on.
	/// </summary>
	void Awake()
	{
		// pause leaves timeScale at 0.01, and restart and home load a scene without resetting it.
		// Setting it here makes every load start at normal speed.
		Time.timeScale = 1;
		level1.SetActive (false);
		level2.SetActive (false);
		level3.SetActive (false);
		level4.SetActive (false);
		level5.SetActive (false);
		level6.SetActive (false);
		level7.SetActive (false);
		level8.SetActive (false);
		level9.SetActive (false);
		level10.SetActive (false);
		level11.SetActive (false);
		level12.SetActive (false);
		level13.SetActive (false);
		level14.SetActive (false);
		level15.SetActive (false);
		// Without this reset, a fail or complete left over from the previous run would make Update
		// load "failcomplete" again on the first frame.
		fail = false;
		complete = false;
		// Start turns these back on per level: scene for levels 2, 6, 10 and 13, city for 4, 8 and
		// 14, and bridge for 10 and 13.
		scene.SetActive (false);
		city.SetActive (false);
		bridge.SetActive (false);
		// The kinematic freeze requested through AIcollision is static too, so it is cleared here
		// before Update can apply it.
		AIcollision.kinemetic = false;
		// The flags are checked independently, so each true flag turns on its waypoint. Levels 5,
		// 7, 9 and 12 reuse waypoint3, levels 11 and 15 reuse waypoint1, and level 13 reuses
		// waypoint10. Waypoints are never switched off here.
		if (levelselection.lvl1) 
		{
			waypoint1.SetActive (true);
		}
		if (levelselection.lvl2) 
		{
			waypoint2.SetActive (true);
		}
		if (levelselection.lvl3) 
		{
			waypoint3.SetActive (true);
		}
		if (levelselection.lvl4) 
		{
			waypoint4.SetActive (true);
		}
		if (levelselection.lvl5) 
		{
			waypoint3.SetActive (true);
		}
		if (levelselection.lvl6) 
		{
			waypoint6.SetActive (true);
		}
		if (levelselection.lvl7) 
		{
			waypoint3.SetActive (true);
		}
		if (levelselection.lvl8) 
		{
			waypoint8.SetActive (true);
		}
		if (levelselection.lvl9) 
		{
			waypoint3.SetActive (true);
		}
		if (levelselection.lvl10) 
		{
			waypoint10.SetActive (true);
		}
		if (levelselection.lvl11) 
		{
			waypoint1.SetActive (true);
		}
		if (levelselection.lvl12) 
		{
			waypoint3.SetActive (true);
		}
		if (levelselection.lvl13) 
		{
			waypoint10.SetActive (true);
		}
		if (levelselection.lvl14) 
		{
			waypoint14.SetActive (true);
		}
		if (levelselection.lvl15) 
		{
			waypoint1.SetActive (true);
		}

	}
	/// <summary>
	/// Runs after every Awake, so the level roots that Awake turned off can now be turned on
	/// selectively.
	/// </summary>
	void Start ()
	{
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();
		// Keeps the device screen from dimming or sleeping during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The three checks are not exclusive. If more than one Car flag is set, the last match
		// wins (c3 over c2 over c1). If none is set, the three cars keep their scene state.
		if (Car.c1) 
		{
			pcar1.SetActive (true);
			pcar2.SetActive (false);
			pcar3.SetActive (false);
		}
		if (Car.c2) 
		{
			pcar2.SetActive (true);
			pcar1.SetActive (false);
			pcar3.SetActive (false);
		}
		if (Car.c3) 
		{
			pcar3.SetActive (true);
			pcar1.SetActive (false);
			pcar2.SetActive (false);
		}
		// FindWithTag returns only an active object. The "fcam" object must therefore be active at
		// this point, or the SetActive call throws. After this line, backcam is hidden until
		// backcamfunctionactive runs.
		backcam= GameObject.FindWithTag("fcam");
		backcam.SetActive (false);
		// Each level branch follows the same pattern: set timer.tmer, turn on the level root and
		// any environment piece, turn on four police cars, then place the six tagged police
		// transforms. If several flags are set, every matching branch runs and the later ones
		// overwrite the timer and positions.
		if (levelselection.lvl1) 
		{
			// Starting values per level, from 1 to 15: 90, 70, 130, 60, 150, 100, 160, 70, 150,
			// 80, 120, 160, 100, 70, 100.
			timer.tmer = 90f;
			level1.SetActive (true);
			policecar2.SetActive (true);
			policecar1.SetActive (true);
			policecar3.SetActive (true);
			policecar5.SetActive (true);
			// The lookup finds only active objects. If no active object carries one of the tags
			// police1 to police6 at this point, reading .transform throws and the rest of Start is
			// skipped.
			p1 = GameObject.FindWithTag("police1").transform;
			// Every spawn point in every level uses y = 68.02. Only x and z differ between levels.
			p1.position= new Vector3(-246.9f, 68.02f, 98.4f);
			p2 = GameObject.FindWithTag("police2").transform;
			p2.position= new Vector3(-233.3f, 68.02f, 85.2f);
			p3 = GameObject.FindWithTag("police3").transform;
			p3.position= new Vector3(-275.4f, 68.02f, 83.5f);
			p4 = GameObject.FindWithTag("police4").transform;
			p4.position= new Vector3(-285.2f, 68.02f, 94.8f);
			p5 = GameObject.FindWithTag("police5").transform;
			p5.position= new Vector3(-253.3f, 68.02f, 73.2f);
			p6 = GameObject.FindWithTag("police6").transform;
			p6.position= new Vector3(-267.3f, 68.02f, 101.5f);


		}
		// Uses the scene environment. Levels 6, 10 and 13 reuse these exact police positions.
		if (levelselection.lvl2) 
		{
			timer.tmer = 70f;
			scene.SetActive (true);
			level2.SetActive (true);
			policecar1.SetActive (true);
			policecar2.SetActive (true);
			policecar3.SetActive (true);
			policecar5.SetActive (true);
			p1 = GameObject.FindWithTag("police1").transform;
			p1.position= new Vector3(-229.7f, 68.02f, 111.9f);
			p2 = GameObject.FindWithTag("police2").transform;
			p2.position= new Vector3(-230.27f, 68.02f, 87.21f);
			p3 = GameObject.FindWithTag("police3").transform;
			p3.position= new Vector3(-246.1f, 68.02f, 134.7f);
			p4 = GameObject.FindWithTag("police4").transform;
			p4.position= new Vector3(-258.8f, 68.02f, 108.6f);
			p5 = GameObject.FindWithTag("police5").transform;
			p5.position= new Vector3(-242.9f, 68.02f, 105.3f);
			p6 = GameObject.FindWithTag("police6").transform;
			p6.position= new Vector3(-264f, 68.02f, 131.2f);
		}
		// Levels 5, 7, 9 and 12 reuse these exact police positions and waypoint3, and differ only
		// in timer and level root.
		if (levelselection.lvl3) 
		{
			timer.tmer = 130f;
			level3.SetActive (true);
			policecar1.SetActive (true);
			policecar2.SetActive (true);
			policecar3.SetActive (true);
			policecar5.SetActive (true);
			p1 = GameObject.FindWithTag("police1").transform;
			p1.position= new Vector3(-255.9f, 68.02f, 96f);
			p2 = GameObject.FindWithTag("police2").transform;
			p2.position= new Vector3(-243.6f, 68.02f, 75.8f);
			p3 = GameObject.FindWithTag("police3").transform;
			p3.position= new Vector3(-274.5f, 68.02f, 108.9f);
			p4 = GameObject.FindWithTag("police4").transform;
			p4.position= new Vector3(-288.1f, 68.02f, 90.4f);
			p5 = GameObject.FindWithTag("police5").transform;
			p5.position= new Vector3(-224.9f, 68.02f, 105.5f);
			p6 = GameObject.FindWithTag("police6").transform;
			p6.position= new Vector3(-267.9f, 68.02f, 74.6f);
		}
		// Uses the city environment. Level 14 repeats these positions with a timer of 70 instead
		// of 60.
		if (levelselection.lvl4) 
		{
			timer.tmer = 60f;
			city.SetActive (true);
			level4.SetActive (true);
			policecar1.SetActive (true);
			policecar2.SetActive (true);
			policecar3.SetActive (true);
			policecar5.SetActive (true);
			p1 = GameObject.FindWithTag("police1").transform;
			p1.position= new Vector3(-237.3f, 68.02f, 98.1f);
			p2 = GameObject.FindWithTag("police2").transform;
			p2.position= new Vector3(-229.5f, 68.02f, 79.8f);
			p3 = GameObject.FindWithTag("police3").transform;
			p3.position= new Vector3(-266.5f, 68.02f, 91.2f);
			p4 = GameObject.FindWithTag("police4").transform;
			p4.position= new Vector3(-254.1f, 68.02f, 79.8f);
			p5 = GameObject.FindWithTag("police5").transform;
			p5.position= new Vector3(-225.3f, 68.02f, 92.2f);
			p6 = GameObject.FindWithTag("police6").transform;
			p6.position= new Vector3(-265.3f, 68.02f, 77f);
		}
		if (levelselection.lvl5) 
		{
			timer.tmer = 150f;
			level5.SetActive (true);
			policecar1.SetActive (true);
			policecar2.SetActive (true);
			policecar3.SetActive (true);
			policecar5.SetActive (true);
			p1 = GameObject.FindWithTag("police1").transform;
			p1.position= new Vector3(-255.9f, 68.02f, 96f);
			p2 = GameObject.FindWithTag("police2").transform;
			p2.position= new Vector3(-243.6f, 68.02f, 75.8f);
			p3 = GameObject.FindWithTag("police3").transform;
			p3.position= new Vector3(-274.5f, 68.02f, 108.9f);
			p4 = GameObject.FindWithTag("police4").transform;
			p4.position= new Vector3(-288.1f, 68.02f, 90.4f);
			p5 = GameObject.FindWithTag("police5").transform;
			p5.position= new Vector3(-224.9f, 68.02f, 105.5f);
			p6 = GameObject.FindWithTag("police6").transform;
			p6.position= new Vector3(-267.9f, 68.02f, 74.6f);
		}
		if (levelselection.lvl6) 
		{
			timer.tmer = 100f;
			scene.SetActive (true);
			level6.SetActive (true);
			policecar1.SetActive (true);
			policecar2.SetActive (true);
			policecar3.SetActive (true);
			policecar5.SetActive (true);
			p1 = GameObject.FindWithTag("police1").transform;
			p1.position= new Vector3(-229.7f, 68.02f, 111.9f);
			p2 = GameObject.FindWithTag("police2").transform;
			p2.position= new Vector3(-230.27f, 68.02f, 87.21f);
			p3 = GameObject.FindWithTag("police3").transform;
			p3.position= new Vector3(-246.1f, 68.02f, 134.7f);
			p4 = GameObject.FindWithTag("police4").transform;
			p4.position= new Vector3(-258.8f, 68.02f, 108.6f);
			p5 = GameObject.FindWithTag("police5").transform;
			p5.position= new Vector3(-242.9f, 68.02f, 105.3f);
			p6 = GameObject.FindWithTag("police6").transform;
			p6.position= new Vector3(-264f, 68.02f, 131.2f);
		}
		if (levelselection.lvl7) 
		{
			timer.tmer = 160f;
			level7.SetActive (true);
			policecar1.SetActive (true);
			policecar2.SetActive (true);
			policecar3.SetActive (true);
			policecar5.SetActive (true);
			p1 = GameObject.FindWithTag("police1").transform;
			p1.position= new Vector3(-255.9f, 68.02f, 96f);
			p2 = GameObject.FindWithTag("police2").transform;
			p2.position= new Vector3(-243.6f, 68.02f, 75.8f);
			p3 = GameObject.FindWithTag("police3").transform;
			p3.position= new Vector3(-274.5f, 68.02f, 108.9f);
			p4 = GameObject.FindWithTag("police4").transform;
			p4.position= new Vector3(-288.1f, 68.02f, 90.4f);
			p5 = GameObject.FindWithTag("police5").transform;
			p5.position= new Vector3(-224.9f, 68.02f, 105.5f);
			p6 = GameObject.FindWithTag("police6").transform;
			p6.position= new Vector3(-267.9f, 68.02f, 74.6f);
		}
		// Also a city level, but its police positions are not shared with any other level.
		if (levelselection.lvl8) 
		{
			timer.tmer = 70f;
			city.SetActive (true);
			level8.SetActive (true);
			policecar1.SetActive (true);
			policecar2.SetActive (true);
			policecar3.SetActive (true);
			policecar5.SetActive (true);
			p1 = GameObject.FindWithTag("police1").transform;
			p1.position= new Vector3(-237.4f, 68.02f, 96.5f);
			p2 = GameObject.FindWithTag("police2").transform;
			p2.position= new Vector3(-234f, 68.02f, 81.7f);
			p3 = GameObject.FindWithTag("police3").transform;
			p3.position= new Vector3(-255.6f, 68.02f, 95.8f);
			p4 = GameObject.FindWithTag("police4").transform;
			p4.position= new Vector3(-250.2f, 68.02f, 85.8f);
			p5 = GameObject.FindWithTag("police5").transform;
			p5.position= new Vector3(-227.8f, 68.02f, 94.4f);
			p6 = GameObject.FindWithTag("police6").transform;
			p6.position= new Vector3(-245.3f, 68.02f, 80.1f);
		}
		if (levelselection.lvl9) 
		{
			timer.tmer = 150f;
			level9.SetActive (true);
			policecar1.SetActive (true);
			policecar2.SetActive (true);
			policecar3.SetActive (true);
			policecar5.SetActive (true);
			p1 = GameObject.FindWithTag("police1").transform;
			p1.position= new Vector3(-255.9f, 68.02f, 96f);
			p2 = GameObject.FindWithTag("police2").transform;
			p2.position= new Vector3(-243.6f, 68.02f, 75.8f);
			p3 = GameObject.FindWithTag("police3").transform;
			p3.position= new Vector3(-274.5f, 68.02f, 108.9f);
			p4 = GameObject.FindWithTag("police4").transform;
			p4.position= new Vector3(-288.1f, 68.02f, 90.4f);
			p5 = GameObject.FindWithTag("police5").transform;
			p5.position= new Vector3(-224.9f, 68.02f, 105.5f);
			p6 = GameObject.FindWithTag("police6").transform;
			p6.position= new Vector3(-267.9f, 68.02f, 74.6f);
		}
		// Turns on both scene and bridge. Level 13 repeats this setup with a timer of 100.
		if (levelselection.lvl10) 
		{
			timer.tmer = 80f;
			scene.SetActive (true);
			bridge.SetActive (true);
			level10.SetActive (true);
			policecar1.SetActive (true);
			policecar2.SetActive (true);
			policecar3.SetActive (true);
			policecar5.SetActive (true);
			p1 = GameObject.FindWithTag("police1").transform;
			p1.position= new Vector3(-229.7f, 68.02f, 111.9f);
			p2 = GameObject.FindWithTag("police2").transform;
			p2.position= new Vector3(-230.27f, 68.02f, 87.21f);
			p3 = GameObject.FindWithTag("police3").transform;
			p3.position= new Vector3(-246.1f, 68.02f, 134.7f);
			p4 = GameObject.FindWithTag("police4").transform;
			p4.position= new Vector3(-258.8f, 68.02f, 108.6f);
			p5 = GameObject.FindWithTag("police5").transform;
			p5.position= new Vector3(-242.9f, 68.02f, 105.3f);
			p6 = GameObject.FindWithTag("police6").transform;
			p6.position= new Vector3(-264f, 68.02f, 131.2f);
		}
		// Same police positions as levels 1 and 15, and the same waypoint1.
		if (levelselection.lvl11) 
		{
			timer.tmer = 120f;
			level11.SetActive (true);
			policecar2.SetActive (true);
			policecar1.SetActive (true);
			policecar3.SetActive (true);
			policecar5.SetActive (true);
			p1 = GameObject.FindWithTag("police1").transform;
			p1.position= new Vector3(-246.9f, 68.02f, 98.4f);
			p2 = GameObject.FindWithTag("police2").transform;
			p2.position= new Vector3(-233.3f, 68.02f, 85.2f);
			p3 = GameObject.FindWithTag("police3").transform;
			p3.position= new Vector3(-275.4f, 68.02f, 83.5f);
			p4 = GameObject.FindWithTag("police4").transform;
			p4.position= new Vector3(-285.2f, 68.02f, 94.8f);
			p5 = GameObject.FindWithTag("police5").transform;
			p5.position= new Vector3(-253.3f, 68.02f, 73.2f);
			p6 = GameObject.FindWithTag("police6").transform;
			p6.position= new Vector3(-267.3f, 68.02f, 101.5f);
		}
		if (levelselection.lvl12) 
		{
			timer.tmer = 160f;
			level12.SetActive (true);
			policecar1.SetActive (true);
			policecar2.SetActive (true);
			policecar3.SetActive (true);
			policecar5.SetActive (true);
			p1 = GameObject.FindWithTag("police1").transform;
			p1.position= new Vector3(-255.9f, 68.02f, 96f);
			p2 = GameObject.FindWithTag("police2").transform;
			p2.position= new Vector3(-243.6f, 68.02f, 75.8f);
			p3 = GameObject.FindWithTag("police3").transform;
			p3.position= new Vector3(-274.5f, 68.02f, 108.9f);
			p4 = GameObject.FindWithTag("police4").transform;
			p4.position= new Vector3(-288.1f, 68.02f, 90.4f);
			p5 = GameObject.FindWithTag("police5").transform;
			p5.position= new Vector3(-224.9f, 68.02f, 105.5f);
			p6 = GameObject.FindWithTag("police6").transform;
			p6.position= new Vector3(-267.9f, 68.02f, 74.6f);
		}
		if (levelselection.lvl13) 
		{
			timer.tmer = 100f;
			scene.SetActive (true);
			bridge.SetActive (true);
			level13.SetActive (true);
			policecar1.SetActive (true);
			policecar2.SetActive (true);
			policecar3.SetActive (true);
			policecar5.SetActive (true);
			p1 = GameObject.FindWithTag("police1").transform;
			p1.position= new Vector3(-229.7f, 68.02f, 111.9f);
			p2 = GameObject.FindWithTag("police2").transform;
			p2.position= new Vector3(-230.27f, 68.02f, 87.21f);
			p3 = GameObject.FindWithTag("police3").transform;
			p3.position= new Vector3(-246.1f, 68.02f, 134.7f);
			p4 = GameObject.FindWithTag("police4").transform;
			p4.position= new Vector3(-258.8f, 68.02f, 108.6f);
			p5 = GameObject.FindWithTag("police5").transform;
			p5.position= new Vector3(-242.9f, 68.02f, 105.3f);
			p6 = GameObject.FindWithTag("police6").transform;
			p6.position= new Vector3(-264f, 68.02f, 131.2f);
		}
		if (levelselection.lvl14) 
		{
			timer.tmer = 70f;
			city.SetActive (true);
			level14.SetActive (true);
			policecar1.SetActive (true);
			policecar2.SetActive (true);
			policecar3.SetActive (true);
			policecar5.SetActive (true);
			p1 = GameObject.FindWithTag("police1").transform;
			p1.position= new Vector3(-237.3f, 68.02f, 98.1f);
			p2 = GameObject.FindWithTag("police2").transform;
			p2.position= new Vector3(-229.5f, 68.02f, 79.8f);
			p3 = GameObject.FindWithTag("police3").transform;
			p3.position= new Vector3(-266.5f, 68.02f, 91.2f);
			p4 = GameObject.FindWithTag("police4").transform;
			p4.position= new Vector3(-254.1f, 68.02f, 79.8f);
			p5 = GameObject.FindWithTag("police5").transform;
			p5.position= new Vector3(-225.3f, 68.02f, 92.2f);
			p6 = GameObject.FindWithTag("police6").transform;
			p6.position= new Vector3(-265.3f, 68.02f, 77f);
		}
		if (levelselection.lvl15) 
		{
			timer.tmer = 100f;
			level15.SetActive (true);
			policecar2.SetActive (true);
			policecar1.SetActive (true);
			policecar3.SetActive (true);
			policecar5.SetActive (true);
			p1 = GameObject.FindWithTag("police1").transform;
			p1.position= new Vector3(-246.9f, 68.02f, 98.4f);
			p2 = GameObject.FindWithTag("police2").transform;
			p2.position= new Vector3(-233.3f, 68.02f, 85.2f);
			p3 = GameObject.FindWithTag("police3").transform;
			p3.position= new Vector3(-275.4f, 68.02f, 83.5f);
			p4 = GameObject.FindWithTag("police4").transform;
			p4.position= new Vector3(-285.2f, 68.02f, 94.8f);
			p5 = GameObject.FindWithTag("police5").transform;
			p5.position= new Vector3(-253.3f, 68.02f, 73.2f);
			p6 = GameObject.FindWithTag("police6").transform;
			p6.position= new Vector3(-267.3f, 68.02f, 101.5f);
		}
	}
	/// <summary>
	/// Polls the outcome flags each frame. No other code in this class loads the result scene.
	/// </summary>
	void Update ()
	
	{
		// Requested every frame while either flag holds. The unlock checks below still run in this
		// same call, after the load request.
		if (fail || complete) 
		{
			Application.LoadLevel("failcomplete");
		}
		// Once AIcollision.kinemetic is true, the body is frozen on every frame until the next
		// scene load resets the flag in Awake.
		if (AIcollision.kinemetic) 
		{
			GetComponent<Rigidbody>().isKinematic= true;
		}
		// Unlock keys are "l1" to "l15" with value 1. Example: the finish trigger sets complete
		// 1.5 s later, and while level7's root is active that frame writes l7 = 1.
		if (level1.activeInHierarchy && complete) 
		{
			PlayerPrefs.SetInt ("l1", 1);
		}
		if (level2.activeInHierarchy && complete) 
		{
			PlayerPrefs.SetInt ("l2", 1);
		}
		if (level3.activeInHierarchy && complete) 
		{
			PlayerPrefs.SetInt ("l3", 1);
		}
		if (level4.activeInHierarchy && complete) 
		{
			PlayerPrefs.SetInt ("l4", 1);
		}
		if (level5.activeInHierarchy && complete) 
		{
			PlayerPrefs.SetInt ("l5", 1);
		}
		if (level6.activeInHierarchy && complete) 
		{
			PlayerPrefs.SetInt ("l6", 1);
		}
		if (level7.activeInHierarchy && complete) 
		{
			PlayerPrefs.SetInt ("l7", 1);
		}
		if (level8.activeInHierarchy && complete) 
		{
			PlayerPrefs.SetInt ("l8", 1);
		}
		if (level9.activeInHierarchy && complete) 
		{
			PlayerPrefs.SetInt ("l9", 1);
		}
		if (level10.activeInHierarchy && complete) 
		{
			PlayerPrefs.SetInt ("l10", 1);
		}
		if (level11.activeInHierarchy && complete) 
		{
			PlayerPrefs.SetInt ("l11", 1);
		}
		if (level12.activeInHierarchy && complete) 
		{
			PlayerPrefs.SetInt ("l12", 1);
		}
		if (level13.activeInHierarchy && complete) 
		{
			PlayerPrefs.SetInt ("l13", 1);
		}
		if (level14.activeInHierarchy && complete) 
		{
			PlayerPrefs.SetInt ("l14", 1);
		}
		if (level15.activeInHierarchy && complete) 
		{
			PlayerPrefs.SetInt ("l15", 1);
		}
	}
		/// <summary>
		/// Handles solid contacts. A "boundry" hit fails at once, while a spike hit fails after a
		/// 0.5 s pause for the burst view.
		/// </summary>
		void OnCollisionEnter(Collision col)
		{
			if (col.gameObject.tag == "boundry") 
			{
				fail = true;
			}
			if (col.gameObject.tag == "spike") 
			{
				// The string form finds the coroutine by name at run time, so renaming
				// burstwheelcall would break this call without a compile error.
				StartCoroutine ("burstwheelcall");
				// Removing the spike stops a second contact from restarting the burst sequence.
				Destroy (col.gameObject);
				backcam.SetActive (false);
				busted.SetActive (true);
				// Freezes the body so physics stops moving it while the burst camera shows the
				// swapped wheel.
				GetComponent<Rigidbody>().isKinematic = true;
				wheel.SetActive (false);
				burstwheel.SetActive (true);
				rcccam.SetActive (false);
				burstcam.SetActive (true);
			}
		}
		/// <summary>
		/// Handles trigger volumes by tag. Each check is independent, so an object is matched only
		/// by the tag strings written here.
		/// </summary>
		void OnTriggerEnter(Collider col)
		{
			// complete is not set immediately. finishcall waits 1.5 s so the finish camera is seen
			// before Update leaves the scene.
			if (col.gameObject.tag == "finish") 
			{
				print ("finish");
				StartCoroutine ("finishcall");
				rcccam.SetActive (false);
				finishcam.SetActive (true);
				// All six police cars are hidden, including 4 and 6, which Start never turns on.
				policecar1.SetActive (false);
				policecar2.SetActive (false);
				policecar3.SetActive (false);
				policecar4.SetActive (false);
				policecar5.SetActive (false);
				policecar6.SetActive (false);
			}
			// Shows dest1 and hides the wrong-direction indicator. Neither is reversed anywhere in
			// this class.
			if (col.gameObject.tag == "des1") 
			{
			dest1.SetActive (true);
				wrongdir.SetActive (false);
			}
			// Each entry starts its own hide timer. Example: entries at t = 0 and t = 0.3 hide the
			// panel at 0.5, not 0.8, because the first timer fires first.
			if (col.gameObject.tag == "wrong") 
			{
				wrongpanel.SetActive (true);
				StartCoroutine ("wrongpanelcall");
			}
			// This tag spelling differs from the "boundry" tag checked in OnCollisionEnter. The
			// trigger form and the collision form each match only their own spelling.
			if (col.gameObject.tag == "boundery") 
			{
				fail = true;
			}
			// Only the truck1 tag destroys the object that was touched. The truck2 to truck4 tags
			// deactivate the Inspector-assigned field, whatever object carried the tag.
			if (col.gameObject.tag == "truck1") 
			{
				Destroy (col.gameObject);
			}
			if (col.gameObject.tag == "truck2") 
			{
				truck2.SetActive (false);
			}
			if (col.gameObject.tag == "truck3") 
			{
				truck3.SetActive (false);
			}
			if (col.gameObject.tag == "truck4") 
			{
				truck4.SetActive (false);
			}
		}

	/// <summary>
	/// WaitForSeconds uses scaled time. At the pause scale of 0.01, this 1.5 s wait would take 150
	/// real seconds.
	/// </summary>
	IEnumerator finishcall()
	{
		yield return new WaitForSeconds(1.5f);
		complete = true;
	}
	/// <summary>
	/// The 0.5 s delay gives the busted panel and burst camera time to show before fail triggers
	/// the scene load.
	/// </summary>
	IEnumerator burstwheelcall()
	{
		yield return new WaitForSeconds(0.5f);
		fail = true;
	}
	/// <summary>
	/// Hides the wrong-way panel 0.5 scaled seconds after it was shown.
	/// </summary>
	IEnumerator wrongpanelcall()
	{
		yield return new WaitForSeconds(0.5f);
		wrongpanel.SetActive (false);
	}
	/// <summary>
	/// Hides the rear-camera object that Start found by the "fcam" tag, and swaps which toggle
	/// object is shown.
	/// </summary>
	public void backcamfunctionclose()
	{
		backcam.SetActive (false);
		backcamclose.SetActive (false);
		backcamactive.SetActive (true);
	}
	/// <summary>
	/// Shows the rear camera again. It reverses every change made by backcamfunctionclose.
	/// </summary>
	public void backcamfunctionactive()
	{
		backcam.SetActive (true);
		backcamclose.SetActive (true);
		backcamactive.SetActive (false);
	}
	/// <summary>
	/// Reloads the current scene by index. Awake then resets timeScale and the static flags.
	/// </summary>
	public void restart()
	{
		Application.LoadLevel (Application.loadedLevel);
	}
	/// <summary>
	/// Restores normal speed. It undoes only the right banner and timeScale changes made by pause.
	/// </summary>
	public void resume()
	{
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();
		Time.timeScale = 1;
		pausepanel.SetActive (false);
	}
	/// <summary>
	/// Leaves for the "loading" scene. timeScale is restored by the next scene's own code, if any;
	/// this class resets it only in its own Awake.
	/// </summary>
	public void home()
	{
		Application.LoadLevel ("loading");
	}
	/// <summary>
	/// Shows the pause ads and panel, and slows the game instead of stopping it.
	/// </summary>
	public void pause()
	{
		AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.Pause);
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight ();
		// At 0.01, physics and scaled timers run at one hundredth of normal speed, so the car and
		// coroutines keep advancing slowly while paused.
		Time.timeScale = 0.01f;
		pausepanel.SetActive (true);
	}
}
