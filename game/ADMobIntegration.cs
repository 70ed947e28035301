using UnityEngine;

public class FirebaseADMobInterstitial : MonoBehaviour {

	// Use this for initialization
	void Start () {
		admob.Admob.Instance().initAdmob("YOUR_AD_UNIT_ID_1", "YOUR_AD_UNIT_ID_2");
		// Shown straight after initAdmob, each time this scene starts.
		admob.Admob.Instance().showInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
public class FirebaseAdMob : MonoBehaviour {
	// Use this for initialization
	void Start () {
		admob.Admob.Instance().initAdmob("YOUR_AD_UNIT_ID_1", "YOUR_AD_UNIT_ID_2");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnApplicationQuit(){
		// Uses the same "defaultBanner" name passed to showBannerRelative in Start, so the banner
		// shown there is the one removed.
		admob.Admob.Instance().removeBanner("defaultBanner");
	}
}
