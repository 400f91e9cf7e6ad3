using UnityEngine;
using System.Collections;
#if UNITY_FLASH
using Object = UnityEngine.Object;
#endif

public class Hit_Bodyold : AS_BulletHiter
{
    public int gotHits;
    public GameObject player;
    public bool isrunning;
    public bool showNextWave;
    public bool showFinalWave;
    public bool showGameover;
    public bool isGameOver;
    public Texture2D texTransparent;
    public Texture2D texNextWavePoint;
    public Texture2D texFinalWavePoint;

    public Texture2D texGameOver;
    bool isHead;    
    public Texture2D texHeadShot;
    public override void OnHit (RaycastHit hit, AS_Bullet bullet )
    {
        //a soldier whose body collider is off is dying, and takes no more hits
        if(!RootObject.GetComponent<Collider>().enabled)
            return;
        //check if the body
        if(RootObject.GetComponent<Status>())
        {
            RootObject.GetComponent<Status>().ApplyDamage(100 ,   bullet.transform.forward * Random.Range(50, 150) ,  Random.Range(0, 2));  
        }

        //SOUND!!   
        AddAudio(hit.point);
        
        //then it will do all the others
        base.OnHit (hit, bullet);

        if(hit.collider.name == "Marine_Troop_gun_head")
        {
            texHeadShot = Resources.Load("headshot") as Texture2D;
            print("head hit ");
            isHead=true;
            RootObject.GetComponent<iMove>().Stop();
            hit.collider.enabled = false;
            RootObject.GetComponent<Collider>().enabled = false;
            gotHits = 0;
            RootObject.GetComponent<Animation>().Play("MG_Die_on_belt");
            StartCoroutine(WaitnIncrement());
        }
        if(hit.collider.name == "Marine_Troop_rifle_head")
        {
            texHeadShot = Resources.Load("headshot") as Texture2D;
            print("head hit ");
            isHead=true;
            RootObject.GetComponent<iMove>().Stop();
            hit.collider.enabled = false;
            RootObject.GetComponent<Collider>().enabled = false;
            gotHits = 0;
            RootObject.GetComponent<Animation>().Play("Daying_on_belt");        
            StartCoroutine(WaitnIncrement());
        }
        if(hit.collider.name == "Marine_Troop_gun" || hit.collider.name == "Marine_Troop_rifle")
        {
            print("body hit ");
            if(hit.collider.name == "Marine_Troop_rifle")
            {
                transform.LookAt(player.transform);
            }
                
            if(!isrunning)
            {
                GetComponent<iMove>().Stop();
                StartCoroutine(WaitnMove(hit));
   
            }
            gotHits++;
        }
        if(hit.collider.name == "Marine_Troop_gun" && gotHits == 2)
        {
            GetComponent<iMove>().Stop();
            hit.collider.enabled = false;
            GetComponent<Animation>().Play("MG_Die_on_belt");
            gotHits = 0;
            StartCoroutine(WaitnIncrement());
        }
        else if(hit.collider.name == "Marine_Troop_rifle" && gotHits == 2)
        {
            GetComponent<iMove>().Stop();
            hit.collider.enabled = false;
            GetComponent<Animation>().Play("Daying_on_belt");
            gotHits = 0;
            StartCoroutine(WaitnIncrement());
        }
        //2nd stage
        if(PlayerPrefs.GetInt("WavePoints") == 2)
        {
            if(gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag =="Enemy21")
            {
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy22").gameObject.GetComponent<BoxCollider>().enabled == true)
                { 
                    GameObject.FindWithTag("Enemy22").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy22").gameObject.GetComponent<iMove>().Stop();   
                }
            }
            else if(gotHits ==1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag =="Enemy22")
            {
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy21").gameObject.GetComponent<BoxCollider>().enabled==true)
                {
                    GameObject.FindWithTag("Enemy21").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy21").gameObject.GetComponent<iMove>().Stop();
                }
            }
        }
        //3rd stage
        if(PlayerPrefs.GetInt("WavePoints") == 3)
        { 
            if(gotHits == 1 && hit.collider.name == "Marine_Troop_rifle"&&hit.collider.tag == "Enemy31")
            {
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy32").gameObject.GetComponent<BoxCollider>().enabled == true)
                {
                    GameObject.FindWithTag("Enemy32").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy32").gameObject.GetComponent<iMove>().Stop();
                }
            }
            else if(gotHits ==1 && hit.collider.name == "Marine_Troop_rifle"&&hit.collider.tag == "Enemy32")
            {
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy31").gameObject.GetComponent<BoxCollider>().enabled == true)
                {
                    GameObject.FindWithTag("Enemy31").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy31").gameObject.GetComponent<iMove>().Stop();
                }
            }
        } 
        
        //4th stage
        if(PlayerPrefs.GetInt("WavePoints") == 4)
        {
            if(gotHits == 1 && hit.collider.name == "Marine_Troop_rifle"&&hit.collider.tag == "Enemy")
            {
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy21").gameObject.GetComponent<BoxCollider>().enabled == true)
                {
                    GameObject.FindWithTag("Enemy21").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy21").gameObject.GetComponent<iMove>().Stop();
                }
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy22").gameObject.GetComponent<BoxCollider>().enabled == true)
                { 
                    GameObject.FindWithTag("Enemy22").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy22").gameObject.GetComponent<iMove>().Stop();   
                }
            }
            if(gotHits == 1 && hit.collider.name == "Marine_Troop_rifle"&&hit.collider.tag == "Enemy21")
            {
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy22").gameObject.GetComponent<BoxCollider>().enabled == true)
                { 
                    GameObject.FindWithTag("Enemy22").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy22").gameObject.GetComponent<iMove>().Stop();   
                }
            }
            else if(gotHits ==1 && hit.collider.name == "Marine_Troop_rifle"&&hit.collider.tag == "Enemy22")
            {
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy21").gameObject.GetComponent<BoxCollider>().enabled == true)
                {
                    GameObject.FindWithTag("Enemy21").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy21").gameObject.GetComponent<iMove>().Stop();
                }
            }
        }    
        
        //5th stage
        if(PlayerPrefs.GetInt("WavePoints") == 5)
        {
            if(gotHits == 1 && hit.collider.name == "Marine_Troop_rifle"&&hit.collider.tag == "Enemy")
            {
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy31").gameObject.GetComponent<BoxCollider>().enabled == true)
                {
                    GameObject.FindWithTag("Enemy31").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy31").gameObject.GetComponent<iMove>().Stop();
                }
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy32").gameObject.GetComponent<BoxCollider>().enabled == true)
                { 
                    GameObject.FindWithTag("Enemy32").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy32").gameObject.GetComponent<iMove>().Stop();   
                }
            }
            if(gotHits == 1 && hit.collider.name == "Marine_Troop_rifle"&&hit.collider.tag == "Enemy31")
            {
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy32").gameObject.GetComponent<BoxCollider>().enabled == true)
                { 
                    GameObject.FindWithTag("Enemy32").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy32").gameObject.GetComponent<iMove>().Stop();   
                }
            }
            else if(gotHits ==1 && hit.collider.name == "Marine_Troop_rifle"&&hit.collider.tag == "Enemy32")
            {
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy31").gameObject.GetComponent<BoxCollider>().enabled == true)
                {
                    GameObject.FindWithTag("Enemy31").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy31").gameObject.GetComponent<iMove>().Stop();
                }
            }
        }    
        
        //6th stage
        if(PlayerPrefs.GetInt("WavePoints") == 6)
        {
            if(gotHits == 1 && hit.collider.name == "Marine_Troop_rifle"&&hit.collider.tag == "Enemy")
            {
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy21").gameObject.GetComponent<BoxCollider>().enabled == true)
                {
                    GameObject.FindWithTag("Enemy21").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy21").gameObject.GetComponent<iMove>().Stop();
                }
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy22").gameObject.GetComponent<BoxCollider>().enabled == true)
                { 
                    GameObject.FindWithTag("Enemy22").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy22").gameObject.GetComponent<iMove>().Stop();   
                }
				//check if still left enemies
                if(GameObject.FindWithTag("Enemy31").gameObject.GetComponent<BoxCollider>().enabled == true)
                {
                    GameObject.FindWithTag("Enemy31").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy31").gameObject.GetComponent<iMove>().Stop();
                }
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy32").gameObject.GetComponent<BoxCollider>().enabled == true)
                { 
                    GameObject.FindWithTag("Enemy32").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy32").gameObject.GetComponent<iMove>().Stop();   
                }
            }
            if(gotHits == 1 && hit.collider.name == "Marine_Troop_rifle"&&hit.collider.tag == "Enemy21")
            {
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy22").gameObject.GetComponent<BoxCollider>().enabled == true)
                { 
                    GameObject.FindWithTag("Enemy22").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy22").gameObject.GetComponent<iMove>().Stop();   
                }
            }
            if(gotHits ==1 && hit.collider.name == "Marine_Troop_rifle"&&hit.collider.tag == "Enemy22")
            {
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy21").gameObject.GetComponent<BoxCollider>().enabled == true)
                {
                    GameObject.FindWithTag("Enemy21").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy21").gameObject.GetComponent<iMove>().Stop();
                }
            }
            if(gotHits == 1 && hit.collider.name == "Marine_Troop_rifle"&&hit.collider.tag == "Enemy31")
            {
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy32").gameObject.GetComponent<BoxCollider>().enabled == true)
                { 
                    GameObject.FindWithTag("Enemy32").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy32").gameObject.GetComponent<iMove>().Stop();   
                }
            }
            if(gotHits ==1 && hit.collider.name == "Marine_Troop_rifle"&&hit.collider.tag == "Enemy32")
            {
                //check if still left enemies
                if(GameObject.FindWithTag("Enemy31").gameObject.GetComponent<BoxCollider>().enabled == true)
                {
                    GameObject.FindWithTag("Enemy31").transform.LookAt(player.transform);
                    GameObject.FindWithTag("Enemy31").gameObject.GetComponent<iMove>().Stop();
                }
            }
        }    
    }
    
    IEnumerator WaitnMove(RaycastHit hit)
    {
        GetComponent<iMove>().PlayIdle();
        yield return new WaitForSeconds (2);
        if(gotHits == 1)
        {
            //move after some time
            GetComponent<iMove>().StartMove();
        }
        if(gotHits ==1 && hit.collider.name == "Marine_Troop_rifle")
        {
            GetComponent<Animation>().Play("Run");
        }
        isrunning = true;
    }
    
    IEnumerator WaitnIncrement()
    {//increment score

            if(PlayerPrefs.GetInt("CurrentScore") == 5 && PlayerPrefs.GetInt("WavePoints") == 1)
            {
                showNextWave = true;
            }else
            if(PlayerPrefs.GetInt("CurrentScore") == 20 && PlayerPrefs.GetInt("WavePoints") == 2)
            {
                showNextWave = true;
            }else
            if(PlayerPrefs.GetInt("CurrentScore") == 40 && PlayerPrefs.GetInt("WavePoints") == 3)
            {
                showNextWave = true;
            }else
            if(PlayerPrefs.GetInt("CurrentScore") == 65 && PlayerPrefs.GetInt("WavePoints") == 4)
            {
                showNextWave = true;
            }else
            if(PlayerPrefs.GetInt("CurrentScore") == 95 && PlayerPrefs.GetInt("WavePoints") == 5)
            {
                showFinalWave = true;
            }else
            if(PlayerPrefs.GetInt("CurrentScore") == 140 && PlayerPrefs.GetInt("WavePoints") == 6)
            {
                showGameover = true;
            }
            yield return new WaitForSeconds (4);
            PlayerPrefs.SetInt("CurrentScore", PlayerPrefs.GetInt("CurrentScore")+5);
            PlayerPrefs.Save();
            showNextWave = false;
            showFinalWave = false;
            showGameover = false;
            isHead = false;

    }

    public void OnGUI() {
        if (isHead) GUI.DrawTexture(new Rect(Screen.width * 0.375f , 
            Screen.height * 0.15f, 
            Screen.width * 0.25f, 
            Screen.height * 0.15f), this.texHeadShot);
        if (showNextWave) GUI.DrawTexture(new Rect(Screen.width * 0.375f, 
            Screen.height * 0.15f, 
            Screen.width * 0.25f, 
            Screen.height * 0.15f), this.texNextWavePoint);
        if (showFinalWave) GUI.DrawTexture(new Rect(Screen.width * 0.375f, 
            Screen.height * 0.15f, 
            Screen.width * 0.25f, 
            Screen.height * 0.15f), this.texFinalWavePoint);

        if(showGameover) isGameOver = true;
        if(isGameOver)
        {
			GUI.DrawTexture(new Rect(Screen.width * 0f, 
				Screen.height * 0f, 
				Screen.width, 
				Screen.height), this.texTransparent);

        	GUI.DrawTexture(new Rect(Screen.width * 0.35f ,
				Screen.height * 0.25f, 
				Screen.width * 0.3f, 
				Screen.height *0.2f), this.texGameOver);
			GUI.Label(new Rect(Screen.width * 0.45f ,
				Screen.height * 0.45f, 
				Screen.width * 0.3f, 
				Screen.height *0.1f), "Your Score: "+PlayerPrefs.GetInt("CurrentScore"));
			GUI.Label(new Rect(Screen.width * 0.425f ,
				Screen.height * 0.6f, 
				Screen.width * 0.3f, 
				Screen.height *0.1f), "New Maps Coming Soon");

        }
    }

    public void ResetHits()
    {
        gotHits = 0;
        isrunning = false;
    }
}
