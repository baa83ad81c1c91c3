using UnityEngine;

public class Removal_Box : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Destroys anything entering its trigger, whatever its kind.
	/// </summary>
	void OnTriggerEnter(Collider other){

		Destroy (other.transform.gameObject);
	}
}
