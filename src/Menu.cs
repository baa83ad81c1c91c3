using UnityEngine;

public class Menu : MonoBehaviour {
	public save_data saves;
	// Use this for initialization
	void Start () {
		saves.load_score ();
	}
	
	/// <summary>
	/// Play goes through the shop scene rather than straight into a run.
	/// </summary>
	public void start_game(){
		Application.LoadLevel ("Player_Customization");
	}

	public void more_games(){
		saves.more_games ();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
