/*
 * Shows a bottom StartApp banner when the scene starts and requests a StartApp ad.
 */
using UnityEngine;

public class AdService : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC,StartApp.StartAppWrapper.BannerPosition.BOTTOM);
		StartApp.StartAppWrapper.loadAd();
	}

}
