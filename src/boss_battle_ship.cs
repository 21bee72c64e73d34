/*
 * Controls the player's ship in the boss fight. GUI buttons slide it sideways and fire a nuke.
 * Collisions with boss projectiles subtract random damage, and reaching zero hp plays an
 * explosion, then changes scene after a delay. A nuke can be fired only after touching a
 * can_damage object, and each shot uses up that permission.
 */
using UnityEngine;
public class boss_battle_ship : MonoBehaviour 
{
		public int hp;
		public int todie;
		public GUIStyle inv;
		public Texture left;
		public Texture right;
		public Texture nukepic;
		public Animator explosion;
		private bool timetodie = false;
		private bool canshoot = false;
		public GameObject nuke;
		public AudioSource music;
		// Use this for initialization
		void Start()
		{
		}
		
		// Update is called once per frame
		void Update () 
			{
				if (music.isPlaying == false) {music.Play();}
				// timetodie makes this run once. The next line counts todie down each frame with
				// hp held at 0, so scene 10 loads 60 frames after death, on the frame todie
				// reaches 0.
				if (hp <= 0 && timetodie == false) {explosion.SetBool("boom",true); todie = 60; timetodie = true;} 

				if (todie > 0 && hp <= 0) {todie--; hp = 0;}
				if (todie == 0 && hp <= 0) {Application.LoadLevel(10); hp = 0;}
			}
		
		void OnGUI()
		{
			
			if(GUI.RepeatButton(new Rect(Screen.width*0.1F, Screen.height*0.9F, Screen.width*0.2F, Screen.height*0.1F), left, inv) == true)
			{
			this.transform.Translate(-0.1F,0,0);
			}
			if(GUI.RepeatButton(new Rect(Screen.width*0.7F, Screen.height*0.9F, Screen.width*0.2F, Screen.height*0.1F), right, inv) == true)
			{
			this.transform.Translate(0.1F,0,0);
			}
			if(canshoot && GUI.Button(new Rect(Screen.width*0.3F, Screen.height*0.8F, Screen.width*0.4F, Screen.height*0.1F), nukepic, inv) == true)
			{
				canshoot = false;
				Instantiate(nuke);
			}
			
			// Bar width is 0.4% of screen width per hp, so 100 hp spans 40% of the screen.
			GUI.Box(new Rect(Screen.width*0.3F, Screen.height*0.9F, Screen.width*0.4F/100*hp, Screen.height*0.1F), string.Empty + hp, inv);
		}
		void OnCollisionEnter2D (Collision2D col) 
		{


				if (col.gameObject.name == "plasma_left(Clone)" || col.gameObject.name == "plasma_right(Clone)" || col.gameObject.name == "plasma_left_n_right(Clone)") 
				{
				// Random.Range with ints excludes the upper bound: plasma costs 7–10, asteroids
				// 3–7 and blue rays 8–11.
				hp=hp-Random.Range(7,11);
				}
				if (col.gameObject.name == "asteroid(Clone)") 
				{
					hp=hp-Random.Range(3,8);
				Destroy(col.gameObject);
				}
				if(col.gameObject.name == "blue_ray_left(Clone)" || col.gameObject.name == "blue_ray_right(Clone)" || col.gameObject.name == "blue_ray_center(Clone)")
				{
					hp=hp-Random.Range(8,12);
				}
		}

		void OnTriggerEnter2D (Collider2D col) 
		{


		if (col.gameObject.name == "can_damage(Clone)") {
			canshoot = true;
		}

		
		}
}
