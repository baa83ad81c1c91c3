using UnityEngine;

/// <summary>
/// Moves, jumps, collects coins and dies.
/// </summary>
public class Player_script : MonoBehaviour {
	public float moving_speed;
	private bool going_left, going_right;
	//Debugging boolean
	public bool debug_mode;

	public GameObject jumping_effect;
	public GameObject hit_effect;

	private bool jumping;

	//SOUND
	public AudioSource sound_source;
	public AudioClip coin_sound;
	public AudioClip jump_sound;
	public AudioClip hit_sound;

	public Game_Manager GM;
	// Use this for initialization
	void Start () {
	
	}



	//ANDROID BTNS =============
	public void push_btn_left(){
		going_left = true;
		going_right = false;
		
	}
	
	public void push_btn_right(){
		going_right = true;
		going_left = false;
		
	}
	//==========================
	
	// Update is called once per frame
	void Update () {
		if (GM.game_over)
			return;
		//Moving
		float movement = Input.GetAxis ("Horizontal");
		if (movement > 0) {
				going_right = true;
				going_left = false;
		}
		if (movement < 0) {
			going_left = true;
			going_right = false;
		}

		if (going_left) {
			// The bound is tested before moving, so one frame's step can pass ±1.1 slightly.
			if(transform.position.x > -1.1f)
						transform.Translate (-moving_speed * Time.deltaTime, 0, 0);

				}
		if (going_right) {
			if(transform.position.x < 1.1f)
						transform.Translate (moving_speed * Time.deltaTime, 0, 0);

				}

	}



	//END THE JUMP ======================================
	public void end_jump(){
		GetComponent<Animator> ().SetBool ("stunt1", false);
		jumping = false;
	}
	public void hit_slide(){
		sound_source.PlayOneShot (jump_sound);

		GameObject cache = Instantiate (jumping_effect, transform.position, transform.rotation) as GameObject;
		cache.transform.Translate (0, 0.5f, 0);
				GetComponent<Animator> ().SetBool ("stunt1", true);
		// The upper bound is exclusive for ints, so a jump adds 20 to 25 points.
		GM.score += Random.Range (20,26);
				// While jumping, trees are ignored until end_jump clears this.
				jumping = true;

		GM.increase_dif ();


			
	}

	public void hit_coin(GameObject coin){
		sound_source.PlayOneShot (coin_sound);
		 
		Destroy (coin);
		// Coins go straight into the save object. They reach PlayerPrefs only when save_score
		// runs, as it does on death.
		GM.Saves.coins ++;
		
	}

	public void hit_tree(){
		if (jumping)
						return;

		sound_source.PlayOneShot (hit_sound);
		
		GameObject cache = Instantiate (hit_effect, transform.position, transform.rotation) as GameObject;
		cache.transform.Translate (0, 0.5f, 0);
		GetComponent<Animator> ().SetBool ("death", true);
		GM.game_over = true;

		// game_over is set first so spawning and movement stop before the score is saved.
		GM.set_score ();


	}
}
