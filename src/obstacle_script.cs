using UnityEngine;

public class obstacle_script : MonoBehaviour {
	public string type;

	/// <summary>
	/// Only objects tagged "Player" react. type must be exactly "slide", "tree" or "coin", and any
	/// other value does nothing.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.transform.tag == "Player") {
			//When hit with the slide
			if(type == "slide")
				other.transform.gameObject.GetComponent<Player_script>().hit_slide();

			if(type == "tree")
				other.transform.gameObject.GetComponent<Player_script>().hit_tree();

			if(type == "coin")
				other.transform.gameObject.GetComponent<Player_script>().hit_coin(gameObject);

		}
	}
}
