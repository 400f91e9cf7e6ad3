/*
 * Handles bullet hits on one part of a soldier and drives that soldier's reaction: counting hits,
 * dying, firing back and scoring. Scenes puts a handler on the legs, body and head, all with the
 * same RootObject. The hit count is kept once, on the root's handler, while responsefire, the
 * banners and the coroutines belong to whichever handler runs OnHit. A first non-fatal hit sets
 * responsefire, and Update then calls Attack every frame the game runs. A head hit, or a body hit
 * after an earlier hit, disables the root collider and starts WaitnIncrement, which scores the
 * kill and hides the soldier.
 */
using UnityEngine;
using System.Collections;

public class Hit_Body : AS_BulletHiter
{
    // The hit count is the soldier's own: each of its hit handlers keeps it on the RootObject's handler.
    int hits;
    /// <summary>
    /// Reads and writes go through RootObject's own Hit_Body, which Soldier gives the root. A legs
    /// hit followed by a body hit on the same soldier therefore sees a count of 1. Only the root
    /// handler's hits is ever read.
    /// </summary>
    public int gotHits { get { return RootObject.GetComponent<Hit_Body>().hits; } set { RootObject.GetComponent<Hit_Body>().hits = value; } }
    public GameObject player;

    /// <summary>
    /// Set only by WaitnMove and cleared by ResetHits. While it is false, a first hit also stops
    /// the soldier's walking.
    /// </summary>
    bool isrunning;

    /// <summary>
    /// These are set by WaitnIncrement for its four-second wait and cleared when it ends.
    /// </summary>
    bool showNextWave;
    bool showFinalWave;

    bool showGameover;
    /// <summary>
    /// Latched by OnGUI from showGameover, and nothing in this class clears it.
    /// </summary>
    bool isGameOver;
    /// <summary>
    /// Soldier leaves these null, so Scenes.Placeholders gives each a blank texture named after its
    /// field.
    /// </summary>
    public Texture2D texTransparent;
    public Texture2D texNextWavePoint;
    public Texture2D texFinalWavePoint;

    public Texture2D texGameOver;


    /// <summary>
    /// True from a head kill until WaitnIncrement ends. While true, this handler's OnGUI draws
    /// texHeadShot.
    /// </summary>
    bool isHead;
    public Texture2D  texHeadShot;

    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        // A dying soldier's root collider is off until a wave revives it, and it takes no more hits.
        if (!RootObject.GetComponent<Collider>().enabled)
            return;
        if (RootObject.GetComponent<Status>())
        {
            // Random.Range with int bounds excludes the upper one, so the force scale is 50 to 149
            // and the last argument is 0 or 1.
            RootObject.GetComponent<Status>().ApplyDamage(100, bullet.transform.forward * Random.Range(50, 150), Random.Range(0, 2));
        }

        AddAudio(hit.point);
        base.OnHit(hit, bullet);
		
		// A head hit kills at once, whatever the count. this.transform.parent is the soldier root
		// only for the body and head handlers, as Soldier parents them. The root's own parent is
		// its wave point.
		if(hit.collider.name == "Marine_Troop_gun_head" || hit.collider.name == "Marine_Troop_rifle_head")
		{
            // This replaces the placeholder texture Scenes gave texHeadShot.
            texHeadShot = Resources.Load("headshot") as Texture2D;

            this.transform.parent.gameObject.GetComponent<iMove>().Stop();
			if(hit.collider.name == "Marine_Troop_gun_head")
				this.transform.parent.gameObject.GetComponent<Animation>().Play ("MG_Die_on_belt");
			else if(hit.collider.name == "Marine_Troop_rifle_head")
				this.transform.parent.gameObject.GetComponent<Animation>().Play ("Daying_on_belt");
			
			// Clearing responsefire stops Update from calling Attack again.
			responsefire = false;
			// A disabled root collider is what the check at the top of OnHit tests, so every later
			// hit on any part of this soldier is ignored.
			RootObject.GetComponent<Collider>().enabled = false;
			print (" head hit final");
			gotHits =0;
            isHead = true;
            StartCoroutine(WaitnIncrement());
            print(responsefire);
		}

		else if((hit.collider.name == "Marine_Troop_gun_body" || hit.collider.name == "Marine_Troop_rifle_body") && gotHits >= 1)
		{
				// This is reached only for a body-collider hit when the shared count is already at
				// least 1. For example, legs then body, or body then body, ends the soldier here.
				this.transform.parent.gameObject.GetComponent<iMove>().Stop();
                
				if(hit.collider.name == "Marine_Troop_gun_body")
					this.transform.parent.gameObject.GetComponent<Animation>().Play ("MG_Die_on_belt");
				else if(hit.collider.name == "Marine_Troop_rifle_body")
					this.transform.parent.gameObject.GetComponent<Animation>().Play ("Daying_on_belt");

				responsefire = false;
				RootObject.GetComponent<Collider>().enabled = false;
				print ("body hit 2");
				gotHits =0;
                StartCoroutine(WaitnIncrement());
		}


		else if(hit.collider.name == "Marine_Troop_gun"||hit.collider.name == "Marine_Troop_rifle" || hit.collider.name == "Marine_Troop_gun_body" || hit.collider.name == "Marine_Troop_rifle_body")
		{
			// Hits that neither kill nor land on the head are counted here. A legs hit always
			// lands here, even at a count of 1, so only head and body branches end a soldier.
			print ("body hit 1");
			gotHits++;
			// responsefire belongs to each handler, so the handler on the part just hit is the one
			// whose Update starts attacking.
			responsefire=true;
			this.transform.LookAt(player.transform);

            // Until WaitnMove sets isrunning, a first hit stops the soldier's iMove. For a body
            // hit it goes through the parent. For a legs hit it uses this object, since the legs
            // collider is the root itself.
            if (!isrunning)
            {
                if (hit.collider.name == "Marine_Troop_gun_body" || hit.collider.name == "Marine_Troop_rifle_body")
                    this.transform.parent.gameObject.GetComponent<iMove>().Stop();
                else
                    this.gameObject.GetComponent<iMove>().Stop();
            }
         }

		// On a soldier's first counted legs hit, these blocks turn its partners toward the player
		// and stop them, keyed by WavePoints. Wave 2 links Enemy21 and Enemy22, wave 3 links
		// Enemy31 and Enemy32, and wave 6 combines both pairs. A partner reacts only while its
		// legs box is enabled, that is, before it starts dying. Scenes gives each numbered tag to
		// one soldier, so FindWithTag finds that soldier while its wave point is active.
		if (PlayerPrefs.GetInt ("WavePoints") == 2 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag=="Enemy21" && GameObject.FindWithTag ("Enemy22") && GameObject.FindWithTag ("Enemy22").gameObject.GetComponent<BoxCollider> ().enabled) {
			GameObject.FindWithTag ("Enemy22").transform.LookAt (player.transform);
			GameObject.FindWithTag ("Enemy22").gameObject.GetComponent<iMove> ().Stop ();
			
		}
		if (PlayerPrefs.GetInt ("WavePoints") == 2 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag=="Enemy22" && GameObject.FindWithTag ("Enemy21") && GameObject.FindWithTag ("Enemy21").gameObject.GetComponent<BoxCollider> ().enabled) {
			GameObject.FindWithTag ("Enemy21").transform.LookAt (player.transform);
			GameObject.FindWithTag ("Enemy21").gameObject.GetComponent<iMove> ().Stop ();
						
		}
		if (PlayerPrefs.GetInt ("WavePoints") == 3 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag=="Enemy31" && GameObject.FindWithTag ("Enemy32") && GameObject.FindWithTag ("Enemy32").gameObject.GetComponent<BoxCollider> ().enabled) {
			GameObject.FindWithTag ("Enemy32").transform.LookAt (player.transform);
			GameObject.FindWithTag ("Enemy32").gameObject.GetComponent<iMove> ().Stop ();
			
		}
		if (PlayerPrefs.GetInt ("WavePoints") == 3 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag=="Enemy32" && GameObject.FindWithTag ("Enemy31") && GameObject.FindWithTag ("Enemy31").gameObject.GetComponent<BoxCollider> ().enabled) {
			GameObject.FindWithTag ("Enemy31").transform.LookAt (player.transform);
			GameObject.FindWithTag ("Enemy31").gameObject.GetComponent<iMove> ().Stop ();
				
		}
		// Wave 4 mixes the Enemy soldiers with the Enemy21 and Enemy22 pair, so a first legs hit
		// on any Enemy soldier alerts both of that pair.
		if (PlayerPrefs.GetInt ("WavePoints") == 4 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy") {
			if(GameObject.FindWithTag ("Enemy21") && GameObject.FindWithTag ("Enemy21").gameObject.GetComponent<BoxCollider> ().enabled){
				GameObject.FindWithTag ("Enemy21").transform.LookAt (player.transform);
				GameObject.FindWithTag ("Enemy21").gameObject.GetComponent<iMove> ().Stop ();
			}
			if(GameObject.FindWithTag ("Enemy22") && GameObject.FindWithTag ("Enemy22").gameObject.GetComponent<BoxCollider> ().enabled){
			GameObject.FindWithTag ("Enemy22").transform.LookAt (player.transform);
			GameObject.FindWithTag ("Enemy22").gameObject.GetComponent<iMove> ().Stop ();
			}
				
		}
		if (PlayerPrefs.GetInt ("WavePoints") == 4 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag=="Enemy21" && GameObject.FindWithTag ("Enemy22") && GameObject.FindWithTag ("Enemy22").gameObject.GetComponent<BoxCollider> ().enabled) {
			GameObject.FindWithTag ("Enemy22").transform.LookAt (player.transform);
			GameObject.FindWithTag ("Enemy22").gameObject.GetComponent<iMove> ().Stop ();
			
		}
		if (PlayerPrefs.GetInt ("WavePoints") == 4 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag=="Enemy22" && GameObject.FindWithTag ("Enemy21") && GameObject.FindWithTag ("Enemy21").gameObject.GetComponent<BoxCollider> ().enabled) {
			GameObject.FindWithTag ("Enemy21").transform.LookAt (player.transform);
			GameObject.FindWithTag ("Enemy21").gameObject.GetComponent<iMove> ().Stop ();
			
		}
		// Wave 5 does the same with the Enemy31 and Enemy32 pair.
		if (PlayerPrefs.GetInt ("WavePoints") == 5 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy") {
			if(GameObject.FindWithTag ("Enemy31") && GameObject.FindWithTag ("Enemy31").gameObject.GetComponent<BoxCollider> ().enabled){
				GameObject.FindWithTag ("Enemy31").transform.LookAt (player.transform);
				GameObject.FindWithTag ("Enemy31").gameObject.GetComponent<iMove> ().Stop ();
			}
			if(GameObject.FindWithTag ("Enemy32") && GameObject.FindWithTag ("Enemy32").gameObject.GetComponent<BoxCollider> ().enabled){
				GameObject.FindWithTag ("Enemy32").transform.LookAt (player.transform);
				GameObject.FindWithTag ("Enemy32").gameObject.GetComponent<iMove> ().Stop ();
			}
			
		}
		if (PlayerPrefs.GetInt ("WavePoints") == 5 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag=="Enemy31" && GameObject.FindWithTag ("Enemy32") && GameObject.FindWithTag ("Enemy32").gameObject.GetComponent<BoxCollider> ().enabled) {
			GameObject.FindWithTag ("Enemy32").transform.LookAt (player.transform);
			GameObject.FindWithTag ("Enemy32").gameObject.GetComponent<iMove> ().Stop ();
			
		}
		if (PlayerPrefs.GetInt ("WavePoints") == 5 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag=="Enemy32" && GameObject.FindWithTag ("Enemy31") && GameObject.FindWithTag ("Enemy31").gameObject.GetComponent<BoxCollider> ().enabled) {
			GameObject.FindWithTag ("Enemy31").transform.LookAt (player.transform);
			GameObject.FindWithTag ("Enemy31").gameObject.GetComponent<iMove> ().Stop ();
			
		}
		// Wave 6 holds all nine soldiers, so a first legs hit on an Enemy soldier alerts all four
		// numbered ones.
		if (PlayerPrefs.GetInt ("WavePoints") == 6 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy") {
			if(GameObject.FindWithTag ("Enemy21") && GameObject.FindWithTag ("Enemy21").gameObject.GetComponent<BoxCollider> ().enabled){
				GameObject.FindWithTag ("Enemy21").transform.LookAt (player.transform);
				GameObject.FindWithTag ("Enemy21").gameObject.GetComponent<iMove> ().Stop ();
			}
			if(GameObject.FindWithTag ("Enemy22") && GameObject.FindWithTag ("Enemy22").gameObject.GetComponent<BoxCollider> ().enabled){
				GameObject.FindWithTag ("Enemy22").transform.LookAt (player.transform);
				GameObject.FindWithTag ("Enemy22").gameObject.GetComponent<iMove> ().Stop ();
			}
			if(GameObject.FindWithTag ("Enemy31") && GameObject.FindWithTag ("Enemy31").gameObject.GetComponent<BoxCollider> ().enabled){
				GameObject.FindWithTag ("Enemy31").transform.LookAt (player.transform);
				GameObject.FindWithTag ("Enemy31").gameObject.GetComponent<iMove> ().Stop ();
			}
			if(GameObject.FindWithTag ("Enemy32") && GameObject.FindWithTag ("Enemy32").gameObject.GetComponent<BoxCollider> ().enabled){
				GameObject.FindWithTag ("Enemy32").transform.LookAt (player.transform);
				GameObject.FindWithTag ("Enemy32").gameObject.GetComponent<iMove> ().Stop ();
			}
			
		}

		if (PlayerPrefs.GetInt ("WavePoints") == 6 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag=="Enemy21" && GameObject.FindWithTag ("Enemy22") && GameObject.FindWithTag ("Enemy22").gameObject.GetComponent<BoxCollider> ().enabled) {
			GameObject.FindWithTag ("Enemy22").transform.LookAt (player.transform);
			GameObject.FindWithTag ("Enemy22").gameObject.GetComponent<iMove> ().Stop ();
			
		}
		if (PlayerPrefs.GetInt ("WavePoints") == 6 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag=="Enemy22" && GameObject.FindWithTag ("Enemy21") && GameObject.FindWithTag ("Enemy21").gameObject.GetComponent<BoxCollider> ().enabled) {
			GameObject.FindWithTag ("Enemy21").transform.LookAt (player.transform);
			GameObject.FindWithTag ("Enemy21").gameObject.GetComponent<iMove> ().Stop ();
			
		}
		if (PlayerPrefs.GetInt ("WavePoints") == 6 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag=="Enemy31" && GameObject.FindWithTag ("Enemy32") && GameObject.FindWithTag ("Enemy32").gameObject.GetComponent<BoxCollider> ().enabled) {
			GameObject.FindWithTag ("Enemy32").transform.LookAt (player.transform);
			GameObject.FindWithTag ("Enemy32").gameObject.GetComponent<iMove> ().Stop ();
			
		}
		if (PlayerPrefs.GetInt ("WavePoints") == 6 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag=="Enemy32" && GameObject.FindWithTag ("Enemy31") && GameObject.FindWithTag ("Enemy31").gameObject.GetComponent<BoxCollider> ().enabled) {
			GameObject.FindWithTag ("Enemy31").transform.LookAt (player.transform);
			GameObject.FindWithTag ("Enemy31").gameObject.GetComponent<iMove> ().Stop ();
			
		}
    }

    /// <summary>
    /// fireRate spaces the shots within a burst in BulletFire, and countBullets and fireResumeTime
    /// make the pause between bursts.
    /// </summary>
    private float fireRate = 0.2f;
    private float bulletSpeed = 5.0f;
    private float localSpeed = 5.0f;
    public Transform player_transform;
    private bool ismoving = true;
    public Transform model;
    public Transform flamePos;
    public GameObject flame;
    public Transform bulletPosition;
    private float nextFire;
    private float fireResumeTime = 0;
    private int countBullets = 0;
    private float distance = 0;
    private float tempspeed=0.0f; 
    private float time =0;
	/// <summary>
	/// Each of a soldier's three handlers runs this, and each one zeroes the shared count on the
	/// root. It needs an object named Player, which Scenes.Map creates.
	/// </summary>
	void Start () {
        player_transform = GameObject.Find("Player").transform;
        tempspeed = localSpeed;
        responsefire = false;
		gotHits=0;
        bloodTexture = Resources.Load("LightBlood") as Texture2D;
	}
	bool isZombieHit = false;
    bool isZombieRun = false;
	public static bool isZombieHitPlayer=false;
	void Update () {
        distance = Vector3.Distance(player_transform.position, transform.position);

        // While paused with no hit pending, or once the game is over, the blood overlay goes off
        // and the scheduled Attack and Spark calls are cancelled. The model's iMove is also
        // started again.
        if ((!responsefire && gotHits == 0 && GameGUI.isPause) || GameGUI.isGameOver)
        {
            isDrawBloodTexture = false;
            CancelInvoke("Attack");
            CancelInvoke("Spark");
            model.GetComponent<iMove>().StartMove();

        }
        // Runs every frame that this handler has responsefire, a nonzero shared count and a
        // running game. A kill clears both responsefire and the count, which ends it.
        if (responsefire && gotHits != 0 && !GameGUI.isPause && !GameGUI.isGameOver)
        {
            this.transform.LookAt(player.transform);
            Invoke("Attack", 0);

            model.GetComponent<iMove>().Stop();
        }
	}
	 
    bool isDrawBloodTexture;
    bool isMachineFire;
    Texture2D bloodTexture;
    bool responsefire;
    void Attack()
    {
        // Slerp at deltaTime * 9 turns the model part of the way toward the player each frame. The
        // next line keeps only the yaw, so the soldier stays upright when the player is higher or
        // lower.
        model.rotation = Quaternion.Slerp(model.rotation,
                                           Quaternion.LookRotation(player_transform.position - model.position), Time.deltaTime * 9.0f);
        model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
        // fireResumeTime holds BulletFire off during the 3-second pause after a burst.
        if (Time.time > fireResumeTime)
        {
            Invoke("BulletFire", 0.0f);   
        }
        Invoke("Spark", 0.5f);

        isZombieRun = false;     
		Vector3 globalPos = player_transform.position - transform.position;
		RaycastHit hit;
		// The ray starts 0.2 above this handler and counts only when the first collider it meets
		// is the player's. Anything in between stops the damage.
		if(Physics.Raycast(transform.position+new Vector3(0,0.2f,0), globalPos, out hit) && hit.transform == player_transform){
			
			Vector3 relativePos = hit.point - transform.position;
			Vector3 reflectPos = Vector3.Reflect(relativePos, hit.normal);
			Debug.DrawLine(transform.position, hit.point, Color.red);
			Debug.DrawRay(hit.point, reflectPos, Color.green);
            isDrawBloodTexture = true;
            // GameGUI.progress is shared by all soldiers, and each adds deltaTime * 0.03 per
            // Attack. One soldier with a clear line needs about 33 seconds of frame time (1 /
            // 0.03) to pass 1, and two together need about half that.
            GameGUI.progress += Time.deltaTime * 0.03f;
            if (GameGUI.progress > 1)
            {
                GameGUI.isGameOver = true;
                isDrawBloodTexture = false;
                CancelInvoke("Attack");
                CancelInvoke("Spark");
            }
		}
    }
    void ForDrawingBloodTexture()
    {
        isDrawBloodTexture = false;
    }
    /// <summary>
    /// Spawns a copy of the shared flame prefab at flamePos, removes it almost at once, and
    /// schedules itself again 25 seconds later. The CancelInvoke("Spark") calls end the chain.
    /// </summary>
    void Spark()
    {
        GameObject childflame = (GameObject)Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
        Destroy(childflame, 0.000007f);       
         Invoke("Spark", 25);
    }
    /// <summary>
    /// Shots are 0.2 seconds apart. The 15th shot takes countBullets past 14, resets it and sets
    /// fireResumeTime 3 seconds ahead. A burst is therefore 15 shots over 2.8 seconds, then a
    /// 3-second pause. isMachineFire is true during a burst.
    /// </summary>
    void BulletFire()
    {
        if (ismoving && Time.time > nextFire){
            isMachineFire = true;
            Quaternion quaternion = Quaternion.LookRotation(player_transform.transform.position - transform.position);
            nextFire = Time.time + fireRate;
            countBullets = countBullets + 1;
            if (countBullets > 14) { 
                countBullets = 0; 
                fireResumeTime = 3 + Time.time;
                isMachineFire = false;
            }
        }
    }
    /// <summary>
    /// Clears the shared count and isrunning, so the next hit is handled as a first hit again.
    /// </summary>
    public void ResetHits()
    {
        gotHits=0;
        isrunning=false;
    }
    /// <summary>
    /// Shows the idle pose for one second. If the soldier is still on exactly one hit, it walks
    /// again, with the Run animation when the legs were hit. It then sets isrunning so that later
    /// first hits no longer stop it.
    /// </summary>
    IEnumerator WaitnMove (RaycastHit hit)
    {
        GetComponent<iMove>().PlayIdle();
        yield return new WaitForSeconds(1.0f);
        if (gotHits == 1)
            GetComponent<iMove>().StartMove();
        if (gotHits == 1 && hit.collider.name == "Marine_Troop_rifle")
            GetComponent<Animation>().Play("Run");
        isrunning = true;
    }
    /// <summary>
    /// The banner test uses the score before this kill, at 5 points per kill. If CurrentScore is 0
    /// when wave 1 begins, each threshold falls on the last soldier of a wave as Scenes builds
    /// them. Waves of 2, 3, 4, 5, 6 and 9 soldiers give 5, 20, 40, 65, 95 and 140 before that kill.
    /// </summary>
    IEnumerator WaitnIncrement()
    {    
        if (PlayerPrefs.GetInt("CurrentScore") == 5 && PlayerPrefs.GetInt("WavePoints") == 1)
            showNextWave = true;
        else if (PlayerPrefs.GetInt("CurrentScore") == 20 && PlayerPrefs.GetInt("WavePoints") == 2)
            showNextWave = true;
        else if (PlayerPrefs.GetInt("CurrentScore") == 40 && PlayerPrefs.GetInt("WavePoints") == 3)
            showNextWave = true;
        else if (PlayerPrefs.GetInt("CurrentScore") == 65 && PlayerPrefs.GetInt("WavePoints") == 4)
            showNextWave = true;
        else if (PlayerPrefs.GetInt("CurrentScore") == 95 && PlayerPrefs.GetInt("WavePoints") == 5)
            showFinalWave = true;
        else if (PlayerPrefs.GetInt("CurrentScore") == 140 && PlayerPrefs.GetInt("WavePoints") == 6)
            showGameover = true;

        // The headshot and banner stay on screen for this wait, and the kill is only scored
        // afterwards.
        yield return new WaitForSeconds(4.0f);
        PlayerPrefs.SetInt("CurrentScore", PlayerPrefs.GetInt("CurrentScore") + 5);
        PlayerPrefs.Save();
        showNextWave = false;
        showFinalWave = false;
        showGameover = false;
        isHead = false;
        // GameGUI.hitted counts kills, one per finished WaitnIncrement.
        GameGUI.hitted++;
        gotHits = 0;
        isDrawBloodTexture = false;
        CancelInvoke("Attack");
        CancelInvoke("Spark");
        // For the body and head handlers the parent is the soldier root, so the whole soldier is
        // hidden along with its handlers.
        transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// The headshot and wave banners share one rect: 25% of the screen wide starting at 37.5%, so
    /// centred, and from 65% to 80% of the height.
    /// </summary>
    public void OnGUI()
    {
        // The blood overlay shows only while the shared count is exactly 1, from the first counted
        // hit until the kill resets it.
        if (isDrawBloodTexture && gotHits == 1)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bloodTexture);
        }

        if (isHead)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.375f, Screen.height * 0.65f, Screen.width * 0.25f, Screen.height * 0.15f), texHeadShot);
        }

        if(showNextWave)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.375f, Screen.height * 0.65f, Screen.width * 0.25f, Screen.height * 0.15f), texNextWavePoint);
          
        }
        if (showFinalWave)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.375f, Screen.height * 0.65f, Screen.width * 0.25f, Screen.height * 0.15f), texFinalWavePoint);

        }

        // showGameover lasts only for the four-second wait, but copying it into isGameOver keeps
        // the screen drawn for as long as this OnGUI runs.
        if (showGameover)
        {
            isGameOver = true;
        }

        if (isGameOver)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.00f, Screen.height * 0.00f, Screen.width * 1.0f, Screen.height * 1.0f), texTransparent);
            GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.25f, Screen.width * 0.3f, Screen.height * 0.2f), texGameOver);
            GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.height * 0.1f), "Your Score: " + PlayerPrefs.GetInt("CurrentScore"));
            GUI.Label(new Rect(Screen.width * 0.425f, Screen.height * 0.60f, Screen.width * 0.3f, Screen.height * 0.1f), "New Map Unlocked");
        }

    }

}
