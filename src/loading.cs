using UnityEngine;
using System.Collections;

using UnityEngine.Advertisements;
public class loading : MonoBehaviour {
	public float time_to_load;
	public string ad_code;

	public bool testing = true;
	/// <summary>
	/// Ads are initialised in Awake so this happens before Start calls Show.
	/// </summary>
	void Awake()
	{
		if (Advertisement.isSupported)
		{
			Advertisement.allowPrecache = true;
			Advertisement.Initialize(ad_code,testing);
		}
		else
		{
			Debug.Log("Platform not supported");
		}
	}
	IEnumerator Start () {
		// Initialize answers later, so wait until the ad is ready before showing it.
		while (!Advertisement.IsReady()) yield return null;
		Show_ads ();
	}

	public void Show_ads(){
		var options = new ShowOptions { resultCallback = HandleShowResult };
		// A null placement uses the default one.
		Advertisement.Show(null,options);
	}
	
	private void HandleShowResult(ShowResult result)
	{
		// The result is only logged. The countdown in Update loads the game whether or not the ad
		// finished.
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	
	// Update is called once per frame
	void Update () {
		// Counted in scaled time.
		time_to_load -= Time.deltaTime;
		if (time_to_load <= 0) {
			Application.LoadLevel ("Game");
		}
	}
}
