using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Spawns and scrolls tiles, keeps score and raises speed.
/// </summary>
public class Game_Manager : MonoBehaviour {
	public save_data Saves;
	public in_game_GUI GUI_;

	public GameObject Tile;
	public GameObject container;
	public int starter_tiles = 10;
	private int num_to_increase = 5;
	private int tiles_placed;
	public float speed;
	public float tiles_spawn_rate_fixed;
	public int score;
	public int coins;

	private bool started;
	private float tiles_spawn_rate;
	public bool game_over;
	public int Diffi;
	private bool force_skip;

	public Text score_txt;
	public Text coins_txt;

	// Use this for initialization
	void Start () {
		Saves.load_score ();
		set_values ();

		spawn_first_tiles ();

	}

	void set_values(){
		tiles_spawn_rate = tiles_spawn_rate_fixed;
		started = true;
	}

	/// <summary>
	/// Starter tiles never get obstacles, which gives a clear opening stretch.
	/// </summary>
	public void spawn_first_tiles(){
		for (int i = 0; i < starter_tiles; i++) {
			force_skip = true;
			spawn_tile();
		}
	}


	public void spawn_tile(){
		if (game_over)
						return;


		GameObject cache = Instantiate (Tile, container.transform.position, container.transform.rotation) as GameObject;
		cache.transform.parent = container.transform;

		//Positioning them
		cache.transform.Translate (0, tiles_placed * -6, 0);
		tiles_placed++;

		// Only every Diffi-th tile may carry ramps and trees. Diffi must be at least 1, because
		// modulo by zero throws.
		if (tiles_placed % Diffi == 0) {

			if (force_skip) {
				cache.GetComponent<Tile_script> ().skiped = true;
			}else{
				cache.GetComponent<Tile_script> ().skiped = false;

			}

		} else {
			cache.GetComponent<Tile_script> ().skiped = true;
		}

		// Called right after Instantiate, before the tile's own Start has run.
		cache.GetComponent<Tile_script> ().chose_dif ();

	}


	public void set_score(){
		Saves.score = score;
		Saves.save_score ();
		// The game-over screen appears 2 scaled seconds after saving.
		StartCoroutine (wait_a_sec (2f));
	}


	IEnumerator wait_a_sec(float secs){
		yield return new WaitForSeconds (secs);
		GUI_.game_over ();
	}

	// Update is called once per frame
	void Update () {

		if (!started || game_over)
						return;
				container.transform.Translate (0, speed * Time.deltaTime, 0);
		tiles_spawn_rate -= Time.deltaTime;
		if (tiles_spawn_rate <= 0) {
			// The timer resets to the fixed interval, so tiles spawn at a steady rate.
			tiles_spawn_rate = tiles_spawn_rate_fixed;
			force_skip = false;
			spawn_tile();
				}

		//textr
		score_txt.text ="" + score;
		coins_txt.text = "" + Saves.coins;
	}


	/// <summary>
	/// Every fifth ramp jump adds 0.1 speed. The cap is checked before adding, so 10.45 can step to
	/// 10.55.
	/// </summary>
	public void increase_dif(){
		num_to_increase--;

		if (num_to_increase == 0) {
			num_to_increase = 5;
			if(speed < 10.5f){

					speed += 0.1f;
			}
				}

	}
}
