/*
 * Shows an automatic StartApp banner at the bottom of the screen on start.
 */
using UnityEngine;

public class AdSource : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC,StartApp.StartAppWrapper.BannerPosition.BOTTOM);
	}
	
}
