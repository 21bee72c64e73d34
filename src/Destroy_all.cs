using UnityEngine;

public class Destroy_all : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Any object that touches or enters this one is destroyed, the player included; nothing is
	/// filtered by tag or name.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col) {
		Destroy (col.gameObject);
	}
	void OnTriggerEnter2D(Collider2D col){
		Destroy (col.gameObject);
	}
}
