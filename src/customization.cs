using UnityEngine;

public class customization : MonoBehaviour {
	public GameObject ghat;
	public GameObject Glasses;
	public GameObject cake_hat;
	public GameObject tounge;
	public GameObject mask;
	public GameObject cap;
	public GameObject tie;
	public GameObject cape;  

	public save_data Saves;
	// Use this for initialization
	void Start () {
		//Check Which to put on
		if (Saves.ghat_w) { ghat.SetActive(true); }
		if (Saves.glasses_w) { Glasses.SetActive(true); }
		if (Saves.cake_w) { cake_hat.SetActive(true); }
		if (Saves.tounge_w) { tounge.SetActive(true); }
		if (Saves.mask_w) { mask.SetActive(true); }
		if (Saves.cap_w) { cap.SetActive(true); }
		if (Saves.tie_w) { tie.SetActive(true); }
		if (Saves.cape_w) { cape.SetActive(true); }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
