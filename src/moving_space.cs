using UnityEngine;

public class moving_space : MonoBehaviour {
		private int tick = 0;
		// Use this for initialization
		void Start () 
		{

			
		}
		
		// Update is called once per frame
		void Update () {
		// After 100 frames at 0.5 units a frame the tile has moved 50 units, so a copy is placed
		// 50 units higher to keep the background continuous.
		tick += 1;
		transform.Translate (0, -0.5F, 0);
		if (tick == 100) 
			{
			Instantiate (transform.gameObject, new Vector3(transform.position.x, transform.position.y+50, transform.position.z), transform.rotation);

			Destroy (this.gameObject);
			}
		}
}
