using UnityEngine;

public class rungen : MonoBehaviour {
	public GameObject[] runes = new GameObject[8];
	int i;
	// Use this for initialization
	void Start () {
		// Random.Range with int arguments excludes the upper bound, so only runes 0 through 6 can
		// be chosen.
		i = Random.Range(0, 7);
		Instantiate (runes [i], new Vector3 (transform.position.x, transform.position.y), transform.rotation, transform.parent);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
