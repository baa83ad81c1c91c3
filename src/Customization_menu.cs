using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Accessory shop. Pressing an accessory buys it if it is not owned and the player can afford it.
/// After that, each press puts it on or takes it off.
/// </summary>
public class Customization_menu : MonoBehaviour {
	public GameObject g_hat;
	public GameObject tie;
	public GameObject cap;
	public GameObject glasses;
	public GameObject mask;
	public GameObject tounge;
	public GameObject cape;
	public GameObject cake_hat;
	public Animator Pengu;

	//PRICE
	public int s_g_hat;
	public int s_tie;
	public int s_cap;
	public int s_glasses;
	public int s_mask;
	public int s_tounge;
	public int s_cape;
	public int s_cake;


	public Text score_txt;

	public Text gh_p;
	public Text t_p;
	public Text c_p;
	public Text g_p;
	public Text m_p;
	public Text to_p;
	public Text ca_p;
	public Text cake_p;


	public save_data Saves;
	GameObject temp_item;
	/// <summary>
	/// Prices are set in the Inspector and shown as plain numbers.
	/// </summary>
	void Start () {
		Saves.load_score ();

		Pengu.SetBool("idle",true);


		//PRICE VISUALS ==================
		gh_p.text = "" + s_g_hat;
		t_p.text = "" + s_tie;
		c_p.text = "" + s_cap;
		g_p.text = "" + s_glasses;
		m_p.text = "" + s_mask;
		to_p.text = "" + s_tounge;
		ca_p.text = "" + s_cape;
		cake_p.text = "" + s_cake;
		//===================================

		//WEARING (saving)
		//Initalize to false
		Saves.cake_w = false;
		Saves.ghat_w = false;
		Saves.cap_w = false;
		Saves.glasses_w = false;
		Saves.mask_w = false;
		Saves.tie_w = false;
		Saves.tounge_w = false;
		Saves.cape_w = false;
	}

	public void g_h_btn(){
		// An owned item toggles for free. An unowned one needs coins at least equal to its price.
		if (Saves.coins >= s_g_hat || Saves.Ghat == 1) {
			toggle_item (g_hat,"head");

			Saves.ghat_w = !Saves.ghat_w;
			// The price is charged only on the first press. The purchase is saved at once, so it
			// survives leaving the scene.
			if(Saves.Ghat == 0){
				Saves.coins -= s_g_hat;
				Saves.Ghat = 1;
				Saves.save_score();
			}
		} else{
			Debug.Log("LOCKED");
		}
	}
	
	public void tie_btn(){
		if (Saves.coins >= s_tie || Saves.tie == 1) {
			toggle_item (tie,"acc");
			Saves.tie_w = !Saves.tie_w;
			if(Saves.tie == 0){
				Saves.coins -= s_tie;
				Saves.tie = 1;
				Saves.save_score();
			}
		}else {
			Debug.Log("LOCKED");
		}

	}
	
	public void cap_btn(){
		if (Saves.coins >= s_cap || Saves.cap == 1) {
			toggle_item (cap,"head");
			Saves.cap_w = !Saves.cap_w;
			if(Saves.cap == 0){
				Saves.coins -= s_cap;
				Saves.cap = 1;
				Saves.save_score();
			}
		}else {
			Debug.Log("LOCKED");
		}
	}
	
	public void glasses_btn(){
		if (Saves.coins >= s_glasses || Saves.glasses == 1) {
			toggle_item (glasses,"head");
			Saves.glasses_w = !Saves.glasses_w;
			if(Saves.glasses == 0){
				Saves.coins -= s_glasses;
				Saves.glasses = 1;
				Saves.save_score();
			}
		}else {
			Debug.Log("LOCKED");
		}
	}
	
	public void mask_btn(){
		if (Saves.coins >= s_mask || Saves.mask == 1) {
			toggle_item (mask,"head");
			Saves.mask_w = !Saves.mask_w;
			if(Saves.mask == 0){
				Saves.coins -= s_mask;
				Saves.mask = 1;
				Saves.save_score();
			}
		}else {
			Debug.Log("LOCKED");
		}
	}
	
	public void tounge_btn(){
		if (Saves.coins >= s_tounge || Saves.tounge == 1) {
			toggle_item (tounge,"acc");
			Saves.tounge_w = !Saves.tounge_w;
			if(Saves.tounge == 0){
				Saves.coins -= s_tounge;
				Saves.tounge = 1;
				Saves.save_score();
			}
		}else {
			Debug.Log("LOCKED");
		}
	}
	
	public void cape_btn(){
		if (Saves.coins >= s_cape || Saves.cape == 1) {
			toggle_item (cape,"acc");
			Saves.cape_w = !Saves.cape_w;
			if(Saves.cape == 0){
				Saves.coins -= s_cape;
				Saves.cape = 1;
				Saves.save_score();
			}
		}else {
			Debug.Log("LOCKED");
		}
	}
	
	public void cake_btn(){
		if (Saves.coins >= s_cake || Saves.cakeh == 1) {
			toggle_item (cake_hat,"head");
			Saves.cake_w = !Saves.cake_w;
			if(Saves.cakeh == 0){
				Saves.coins -= s_cake;
				Saves.cakeh = 1;
				Saves.save_score();
			}
		}else {
			Debug.Log("LOCKED");
		}
	}
	
	/// <summary>
	/// Head items replace each other; "acc" items stack freely.
	/// </summary>
	public void toggle_item(GameObject item, string type){
		//Toggle off all the head items except it self
		if (type == "head" && temp_item != item) {
			g_hat.SetActive (false);
			cap.SetActive (false);
			glasses.SetActive (false);
			mask.SetActive (false);
			cake_hat.SetActive (false);

			Saves.cake_w = false;
			Saves.ghat_w = false;
			Saves.cap_w = false;
			Saves.glasses_w = false;
			Saves.mask_w = false;
			
		} 
		//Toggle the item
		if (item.activeInHierarchy == true) {
			item.SetActive (false);
		} else {	
			item.SetActive (true);
			// temp_item remembers the last item turned on, not what is worn now.
			temp_item = item;
		}
	}
	
	public void play_game(){
		Application.LoadLevel ("Game");		
	}
	public void back_btn(){
		Application.LoadLevel ("Menu");		
	}


	void Update () {
		// Refreshed every frame, so a purchase shows its new balance at once.
		score_txt.text = "" + Saves.coins;

	}
}
