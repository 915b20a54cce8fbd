/*
 * Loads and shows AdMob interstitials on a timer, surviving scene loads. A PlayerPrefs float holds
 * the next show time; once Time.time passes it, Update pushes it 100 seconds ahead and starts a
 * coroutine that shows an ad when loaded, and every closed ad triggers a new request.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class AdmobInterstitial : MonoBehaviour
{
	//kullancagimiz InterstitialAd admob tipinde bir obje yaratiyoruz.
	private InterstitialAd reklamObjesi;

	private float reklamBelirmeAni;
	private bool reklamDurumu;

	// Use this for initialization
	void Start ()
	{
		// Either branch stores a time no later than now (Time.time or the field's default 0), so
		// an early Update shows the first ad.
		if (PlayerPrefs.HasKey ("ReklamBelirmeAni")) {
			PlayerPrefs.SetFloat ("ReklamBelirmeAni", Time.time);
		} else {
			PlayerPrefs.SetFloat ("ReklamBelirmeAni", reklamBelirmeAni);
		}

		//Kullanimimiz icin obje yaratilliyor.		
		reklamObjesi = new InterstitialAd ("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");

		reklamObjesi.AdClosed += YeniReklamAl;
		YeniReklamAl (null, null);

		if (Application.levelCount == 1)
			StartCoroutine (ReklamiGoster ());

		DontDestroyOnLoad (gameObject);	
	}

	/// <summary>
	/// Checks once per frame until an ad has loaded, then shows it.
	/// </summary>
	IEnumerator ReklamiGoster ()
	{
		while (!reklamObjesi.IsLoaded ()) {
			yield return null;
		}
		reklamObjesi.Show ();
	}

	public void YeniReklamAl (System.Object sender, System.EventArgs args)
	{
		//Reklam baglamayi kuruyoruz.
		AdRequest kullaniciReklamIstegi = new AdRequest.Builder ().Build ();
		//Reklam baglama yolluyoruz.
		reklamObjesi.LoadAd (kullaniciReklamIstegi);
	}

	void Update ()
	{
		float kayitliBelirmeAni = PlayerPrefs.GetFloat ("ReklamBelirmeAni");
		if (Time.time > kayitliBelirmeAni) {
			reklamBelirmeAni = Time.time + 100;
			PlayerPrefs.SetFloat ("ReklamBelirmeAni", reklamBelirmeAni);
			StartCoroutine (ReklamiGoster ());
		}
	}
}
