using UnityEngine;


public class Tile_script : MonoBehaviour {
	public GameObject slide1;
	public GameObject slide2;
	public GameObject slide3;

	public GameObject obstacle1;
	public GameObject obstacle2;
	public GameObject obstacle3;



	public GameObject coins1;
	public GameObject coins2;
	public GameObject coins3;
	public GameObject coins4;

	public bool skiped;
	public save_data save;

	public Game_Manager GM;
	// Use this for initialization
	void Start () {
		// GM is null during chose_dif, because Start runs only after spawn_tile returns.
		GM = GameObject.Find ("Game_manager").GetComponent<Game_Manager> ();
	}

	/// <summary>
	/// A skipped tile gets only the coins4 row and nothing else.
	/// </summary>
	public void chose_dif(){
		if (skiped) {
			coins4.SetActive(true);
			return; //No anything this tile
		}
		// The int range excludes 4, so the result is 1, 2 or 3.
		int ran = Random.Range (1, 4);

		// Each layout shows one ramp, one coin row and two of the three trees. The ramp's number
		// always matches the tree that is left off.
		if (ran == 1) {
			slide2.SetActive(true);
			coins2.SetActive(true);
			obstacle1.SetActive(true);
			obstacle3.SetActive(true);
		}
		if (ran == 2) {
			coins1.SetActive(true);
			slide1.SetActive(true);
			obstacle2.SetActive(true);
			obstacle3.SetActive(true);
		}
		if (ran == 3) {
			coins3.SetActive(true);
			slide3.SetActive(true);
			obstacle2.SetActive(true);
			obstacle1.SetActive(true);
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
