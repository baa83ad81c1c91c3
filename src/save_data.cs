using UnityEngine;

/// <summary>
/// Holds score, coins and accessory ownership, stored in PlayerPrefs. Ownership ints are 0 for not
/// owned and 1 for owned.
/// </summary>
public class save_data : MonoBehaviour {

	//GENERATE VARIABLES
	public int score;
	public int coins;
	public bool force_reset;

	//Player accasories
	public int Ghat;
	public int tie;
	public int cap;
	public int glasses;
	public int mask;
	public int tounge;
	public int cape;
	public int cakeh;
	public bool ghat_w;
	public bool tie_w;
	public bool cap_w;
	public bool glasses_w;
	public bool mask_w;
	public bool tounge_w;
	public bool cape_w;
	public bool cake_w;

	// Use this for initialization
	void Start () {
	
	}

	public void more_games(){
		// Opens the store search for the publisher's games.
		Application.OpenURL ("market://search?q=pub:Example+Studio");
	}
	public void save_score(){
		// Only a higher score replaces the stored best. Coins and ownership are always
		// overwritten.
		if (score > PlayerPrefs.GetInt ("score")) {
			PlayerPrefs.SetInt ("score", score);		
		}
		PlayerPrefs.SetInt ("coins", coins);
		PlayerPrefs.SetInt ("ghat",Ghat);
		PlayerPrefs.SetInt ("tie",tie);
		PlayerPrefs.SetInt ("cap",cap);
		PlayerPrefs.SetInt ("glasses",glasses);
		PlayerPrefs.SetInt ("mask",mask);
		PlayerPrefs.SetInt ("tounge",tounge);
		PlayerPrefs.SetInt ("cape", cape);
		PlayerPrefs.SetInt ("cakeh", cakeh);
	}

	public void load_score(){
		// While force_reset is set, every load wipes all keys to 0.
		if (force_reset) {
			PlayerPrefs.SetInt ("score", 0);		
			PlayerPrefs.SetInt ("coins", 0);	
			PlayerPrefs.SetInt ("ghat",0);
			PlayerPrefs.SetInt ("tie",0);
			PlayerPrefs.SetInt ("cap",0);
			PlayerPrefs.SetInt ("glasses",0);
			PlayerPrefs.SetInt ("mask",0);
			PlayerPrefs.SetInt ("tounge",0);
			PlayerPrefs.SetInt ("cape",0);
			PlayerPrefs.SetInt ("cakeh",0);
			}
		// GetInt returns 0 for a missing key. A stored best score of 0 is therefore treated as no
		// save: all keys are zeroed and only score and coins are cleared in memory.
		if (PlayerPrefs.GetInt("score") != 0) {
				} else {
			assign_score();
			return;	
		}
			score = PlayerPrefs.GetInt("score");
			coins = PlayerPrefs.GetInt("coins");
			Debug.Log ("LOADING");
		Ghat = PlayerPrefs.GetInt ("ghat");
		tie = PlayerPrefs.GetInt ("tie");
		cap = PlayerPrefs.GetInt ("cap");
		glasses = PlayerPrefs.GetInt ("glasses");
		mask = PlayerPrefs.GetInt ("mask");
		tounge = PlayerPrefs.GetInt ("tounge");
		cape = PlayerPrefs.GetInt ("cape");
		cakeh = PlayerPrefs.GetInt ("cakeh");



		}
	//In case of reset
	public void assign_score(){
		Debug.Log ("Resetting");
		PlayerPrefs.SetInt ("score", 0);		
		PlayerPrefs.SetInt ("coins", 0);
		PlayerPrefs.SetInt ("ghat",0);
		PlayerPrefs.SetInt ("tie",0);
		PlayerPrefs.SetInt ("cap",0);
		PlayerPrefs.SetInt ("glasses",0);
		PlayerPrefs.SetInt ("mask",0);
		PlayerPrefs.SetInt ("tounge",0);
		PlayerPrefs.SetInt ("cape",0);
		PlayerPrefs.SetInt ("cakeh",0);
		
		score = 0;
		coins = 0;
	}



}
