// Stand-ins for the ad services, which can't be had here and are not rebuilt: AdsManager (the
// game's ad kit) writes one line for each call, Heyzap's fetch does nothing, and Unity Ads has
// no video ready unless a test's own call sets ready and the result that Show hands back.
using System.Runtime.CompilerServices;

public enum AdsTypeAndDefaultSetting { LevelSelectionBack, levelFailed, levelcomplete, Pause }

public class AdsManager {
	public static readonly AdsManager Instance = new AdsManager ();

	public void HideAdmobLargeBannerAtBottomRight () { say (""); }
	public void HideAdmobLargeBannerAtBottomLeft () { say (""); }
	public void ShowAdmobLargeBannerAtBottomRight () { say (""); }
	public void ShowBackPressAds (AdsTypeAndDefaultSetting setting) { say (" " + setting); }
	public void ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting setting) { say (" " + setting); }

	static void say (string setting, [CallerMemberName] string call = "") { Console.WriteLine ("AdsManager." + call + setting); }
}

namespace Heyzap {
	public static class HZIncentivizedAd {
		public static void Fetch () { }
	}
}

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool ready;
		public static ShowResult result;
		public static bool IsReady (string placementId) => ready;
		public static void Show (string placementId, ShowOptions options) { options.resultCallback (result); }
	}
}
