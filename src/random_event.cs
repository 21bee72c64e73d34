/*
 * Each frame outside a cooldown has a 3-in-9999 chance of spawning objects[1], [2] or [3] here
 * under this parent; objects[0] is never chosen. After a spawn, the next roll comes 1500 frames
 * later.
 */
using UnityEngine;


public class random_event : MonoBehaviour {
		public string events = "nothing";
		public GameObject[] objects = new GameObject[10];
	private int i;
	private int stopev = 0;

	void Start () 
		{
	
		}
		
		// Update is called once per frame
		void Update () {
			if(stopev == 0) 
			{
				i = Random.Range(1,10000);
				if(i < 4)
				{
					print(i);
					Instantiate(objects[i], transform.position, transform.rotation, transform.parent);
					stopev = 1500;
				}
			}
			if(stopev > 0) 
			{
				stopev -=1;
			}
		}
}
