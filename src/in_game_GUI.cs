using UnityEngine;

public class in_game_GUI : MonoBehaviour {
	private bool paused;
	public GameObject pause_menu;
	public GameObject game_over_screen;

	public save_data saves;
	// Use this for initialization
	void Start () {
	
	}


	/// <summary>
	/// Toggles pause. timeScale 0 also freezes Time.deltaTime-driven movement and spawning.
	/// </summary>
	public void pause_game(){
		if (paused) {
			paused = false;
			pause_menu.SetActive (false);
			Time.timeScale = 1;
		} else {
				paused = true;
				pause_menu.SetActive (true);
				Time.timeScale = 0;
				}
	}

	public void game_over(){
		game_over_screen.SetActive (true);
	}

	public void restart_btn(){
		// timeScale persists across scene loads, so every exit sets it back to 1 first.
		Time.timeScale = 1;
		// Restarting goes through the loading scene, which shows an advert before loading Game.
		Application.LoadLevel ("loading");
	}

	public void shop_btn(){
		Time.timeScale = 1;
		Application.LoadLevel ("Player_Customization");
	}
	public void more_games(){
		saves.more_games ();
	}
	
	public void quit_session(){
		Time.timeScale = 1;
		Application.LoadLevel ("Menu");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
