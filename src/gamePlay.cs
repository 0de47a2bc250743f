/*
 * Drives the player in a side-scrolling run: it reads jump and dash input, moves the body each
 * frame, spawns pooled hazards and pickups, scores pickups and ends the round on an enemy hit.
 * Jump and Dash only set flags, and Update turns those flags into force and motion while draining
 * jumpPower, dashPower and invPower. Dashes are a count of three that Charge restores one at a
 * time, and DashCount shows that count in the icons. startPlay begins a round, SpawnCollects
 * reschedules itself while GMC.playing holds, and Death clears the round and hands off to
 * GMC.gameOver.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class gamePlay : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares the controller found on the main camera in Start.
	/// </summary>
	public static gameMasterController GMC;
	public cameraShake GCS;
	public Rigidbody2D RB;
	public float jumpForce;

	public AudioSource audioCollect;
	public AudioSource audioCharge;
	public AudioSource audioDash;
	public AudioSource audioExplosion;
	public AudioSource audioJump;
	
	public GameObject world;
	public int score;
	public bool grounded;
	/// <summary>
	/// Also the number of icons DashCount shows, so it must not exceed dashes.Length.
	/// </summary>
	public int dashCount = 3;
	public int dashTime;

	public GameObject[] collects;
	public GameObject[] riptyres;
	public GameObject[] rockets;
	public GameObject[] spawnLocs;
	public GameObject[] dashes;

	public float speed;
	public float randTime;
	public int rdm;

	public float typeChance;

	public bool charging;

	public float stMin;
	public float stMax;
	public float rsTime;

	public float jumpPower;
	public float jPMax;
	public bool jumping;
	
	public float dashPower;
	public float invPower;
	public float dashSpeed;
	public float dPMax;
	public float ipMax;
	public bool dashing;
	public bool invincible;

	public bool dble;
	
	public GameObject[] objects;
	public GameObject explosion;
	public GameObject explosionPrefab;

	public Button dashButton;
	public Button jumpButton;

	public bool dead;

	// pq tudu comeca here
	public virtual void  Start (){
		GMC = Camera.main.GetComponent<gameMasterController>();
		GCS = Camera.main.GetComponent<cameraShake>();
		RB = transform.GetComponent<Rigidbody2D>();
		DashCount ();
		jumpPower = jPMax;
	}

	// updaaaaaaaaaaate
	public virtual void  Update (){
		// jump
		if(Input.GetKeyDown("space"))
			Jump ();

		// dash
		if(Input.GetButtonDown("Fire1")) 
			Dash ();

		// left
		if(this.transform.position.x > 0){
			// Right of x = 0 the player drifts left at speed units per second, and the return step
			// below pushes it right, so it settles back at x = 0 after a dash.
			this.transform.position = new Vector3(this.transform.position.x - speed * Time.deltaTime, this.transform.position.y, this.transform.position.z);
		}
		
		// The charging flag keeps one Charge running at a time, and each run adds one dash, so
		// with dashTime 2 going from 0 to 3 dashes takes 6 seconds.
		if(GMC.playing == true && dashCount < 3 && !charging){
			StartCoroutine(Charge());
		}

		// dead go backward
		if(dead == true){
			// While dead the player slides left at twice speed; once it passes x = -2 the death
			// animation ends and the return step brings it back.
			this.transform.position = new Vector3(this.transform.position.x - speed * 2 * Time.deltaTime, this.transform.position.y, this.transform.position.z);
			if(dead == true)
				if(this.transform.position.x < -2){
					this.GetComponent<Animator>().SetBool("Death", false);
					dead = false;
				}
		}
		// return to position
		if(this.transform.position.x < 0 && dead == false){
			this.transform.position = new Vector3(this.transform.position.x + speed * Time.deltaTime, this.transform.position.y, this.transform.position.z);
		}

		// control dash and jump button
		if(dashCount <= 0)
			dashButton.interactable = false;
		else
			dashButton.interactable = true;
		
		if(!grounded)
			jumpButton.interactable = false;
		else
			jumpButton.interactable = true;


		// JUMPING FUNCTION yey
		if(jumpPower > 0 && jumping == true && dashing == false){
			// Thrust tapers with remaining power: jumpPower falls 100 per second and the force is
			// scaled by jumpPower/jPMax, so with jPMax 50 a held jump pushes for half a second, at
			// half force once 25 is left.
			jumpPower -= 100 * Time.deltaTime;
			RB.AddForce(transform.up * (jumpForce * (jumpPower/jPMax)) * Time.deltaTime);
		}

		// NDASHING *POWER* FUNCTION OMG
		if(dashPower > 0 && dashing == true){
			// The player moves right by dashSpeed*60 units per second while dashPower drains 60
			// per second, so dPMax 30 gives a half-second dash.
			dashPower -= 60 * Time.deltaTime;
			this.transform.position = new Vector3(this.transform.position.x + dashSpeed * 60 * Time.deltaTime, this.transform.position.y, this.transform.position.z);
		}

		if(invPower > 0 && invincible == true)
			invPower -= 60 * Time.deltaTime;

		// Spent power is refilled to dPMax at once, which ends the dash; invPower below does the
		// same, so invincibility lasts ipMax/60 seconds.
		if(dashPower <= 0){
			this.GetComponent<Animator>().SetBool("Dashing", false);
			dashPower = dPMax;
			dashing = false;
		}

		if(invPower <= 0){
			invPower = ipMax;
			invincible = false;
		}
			

	}

	public virtual void  startPlay (){
		// The first spawn comes two seconds after the round starts.
		Invoke("SpawnCollects", 2);
		// the refilled dashes take back the pitch that the spent ones raised
		audioDash.pitch = audioDash.pitch - .3f * (3 - dashCount);
		dashCount = 3;
		DashCount();
	}

	public virtual void  Jump (){
		if(GMC.playing == true && jumpPower > 0 && !dashing)
		{
			audioJump.Play();
			grounded = false;
			jumping = true;
			print ("jump");
		}
	}

	public virtual void  JumpStop (){
		if(GMC.playing == true)
			jumping = false;
	}

	public virtual void  Dash (){
		if(GMC.playing == true && dashCount > 0)
		{
			JumpStop ();
			audioDash.Play();
			RB.AddForce(transform.forward * 1000 * Time.deltaTime);
			this.GetComponent<Animator>().SetBool("Dashing", true);
			dashing = true;
			invincible = true;
			dashCount --;
			print ("dash");
			DashCount();
			// Each spent dash raises the pitch by .3 and each charged one lowers it, so the pitch
			// stays at base plus .3 per missing dash.
			audioDash.pitch = audioDash.pitch + .3f;
		}
	}

	public virtual IEnumerator  Charge (){
		charging = true;
		yield return new WaitForSeconds (dashTime);
		// a round started meanwhile has already refilled the dashes
		if(dashCount < 3){
			audioCharge.Play();
			dashCount ++;
			DashCount();
			audioDash.pitch = audioDash.pitch - .3f;
		}
		charging = false;
	}

	/// <summary>
	/// Hides every icon, then shows the first dashCount of them.
	/// </summary>
	public virtual void  DashCount (){
		// hides all dash icons
		for(int i = 0; i < dashes.Length; i ++)
			dashes[i].SetActive(false);

		// shows enough of the dashes
		for(int i = 0; i < dashCount; i ++)
			dashes[i].SetActive(true);
	}

	// on hit the floor
	public virtual void  OnCollisionEnter2D ( Collision2D  collider  ){
		// Landing on a ground-tagged collider refills jumpPower and, through grounded, re-enables
		// the jump button.
		if(collider.gameObject.tag == "ground"){
			print ("ground");
			jumpPower = jPMax;
			jumping = false;
			grounded = true;
		}
	}

	// on trigger with param
	public virtual IEnumerator  OnTriggerEnter2D ( Collider2D  other  ){

		// for collect
		if(GMC.playing == true && other.gameObject.tag == "collect")
		{
			print ("collect");
			other.gameObject.GetComponent<collectable>().Return ();
			Collect();
		}

		// for enemies
		if(GMC.playing == true && other.gameObject.tag == "enemy" && !invincible) 
		{
			// Enemies are ignored while invincible from a dash; otherwise the explosion plays at
			// the enemy for 0.1 s before Death.
			print ("enemy");
			audioExplosion.Play ();
			explosion.SetActive(true);
			RB.AddForce ( transform.up * 15000 * Time.deltaTime ) ;
			explosion.GetComponent<Animator>().SetBool("boom", true);
			explosion.transform.position = other.transform.position;
			yield return new WaitForSeconds(.1f);
			explosion.GetComponent<Animator>().SetBool("boom", false);
			// a second enemy that hit within the same 0.1 s finds the round already over
			if(GMC.playing == true)
				Death ();
		}


	}

	// for collectables
	public virtual void  Collect (){
		if(GMC.playing == true){
			GMC.currentScore++;
			GMC.totalScore++;
			score ++;
			audioCollect.Play ();
		}
	}

	// meteor showers
	public virtual void  SpawnCollects (){
		if(GMC.playing == true){
			randTime = Random.Range(stMin, stMax);
			typeChance = Random.Range(0.5f, 100f);
			int whr = rdm;
			rdm = Random.Range (0, 4);

			// Rerolls until the location differs from the last one, so a spot never repeats twice
			// in a row and spawnLocs needs at least four entries.
			while (rdm == whr)
				rdm = Random.Range(0, 4);

			spawnLocs[rdm].SetActive(true);
			GameObject tempPos = spawnLocs[rdm];

			// typeChance spans 0.5 to 100, so about 70 percent of spawns are hazards (a riptyre at
			// location 0, a rocket elsewhere) and the rest are collectables.
			if(typeChance < 70){
				if(rdm == 0){
					// Reuses the first inactive pooled object; when all are active, nothing spawns
					// this time.
					for(int i = 0; i < riptyres.Length; i ++){
						if(!riptyres[i].activeInHierarchy){
							riptyres[i].transform.position = tempPos.transform.position;
							riptyres[i].SetActive(true);
							break;
						}
					}
				}
				else{
					for(int i = 0; i < rockets.Length; i ++){
						if(!rockets[i].activeInHierarchy){
							rockets[i].transform.position = tempPos.transform.position;
							rockets[i].SetActive(true);
							break;
						}
					}
				}
			}
			else{
				for(int i = 0; i < collects.Length; i ++){
					if(!collects[i].activeInHierarchy){
						collects[i].transform.position = tempPos.transform.position;
						collects[i].SetActive(true);
						break;
					}
				}
			}
			// end of spwnnnn

			if(dble == true)
				Invoke("SpawnCollects", randTime);
			else{
				int ply = Random.Range(0, 1);
				if(ply == 1){
					dble = false;
				}
				else{
					dble = true;
					Invoke("SpawnCollects", 0);

				}
			}
		}
	}// end of spawncollect

		
	// this dead
	public virtual void  Death (){
		this.GetComponent<Animator>().SetBool("Death", true);
		dead = true;
		// Every entry in objects must carry a collectable component.
		for (int i = 0; i < objects.Length; i++) {
			objects[i].GetComponent<collectable>().Return ();
		}


		// Clearing playing stops spawning, scoring and input, and gameOver then runs as a
		// coroutine on this component.
		GMC.playing = false;
		StartCoroutine(GMC.gameOver());
	}
}
