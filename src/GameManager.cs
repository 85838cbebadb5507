/*
 * Runs the game session: each frame it shows the score and the elapsed seconds, and turns the
 * brake and shield buttons on from the score. Obstacle and pickup triggers call HitObstacle and
 * GetGift. Death sets CharControl.death, plays a knockback and, 1.75 s later, swaps to the death
 * panel. The brake and shield buttons spend score and end through timed Invokes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

/**
 * This script controls the game manager object this script has references to simulated
 * world, Player, Ui
 */


public class GameManager : MonoBehaviour {

	public GameObject InputM;
	public GameObject Player;
	public GameObject Camera;
	public GameObject YolM;
    public GameObject speedBraketButton;
    public GameObject ShieldButton;

    public Text scoreLabel;
    public Text deathScoreLabel;
    public Text ClockLabel;
    public Text MultiplerLabel;

    public GameObject DeathPanel;

    public GameObject InGamePanel;

    public GameObject ShieldEfect;

    public int Score;

    

    private float clock;
    public int SimpleClock;

    public bool Shield = false;

    

    

    public SonsuzYolScript sonsuzYol;



    

    void Update()
    {
        
        scoreLabel.text = Score.ToString();
		

        // The brake button shows at 200 points and the shield button at 400, the amounts those
        // actions subtract.
        if (Score >= 200)
        {
            speedBraketButton.SetActive(true);
        }
        else
        {
            speedBraketButton.SetActive(false);
        }

        if (Score >= 400)
        {
            ShieldButton.SetActive(true);
        }
        else
        {
            ShieldButton.SetActive(false);
        }
        
        clock += Time.deltaTime;
        SimpleClock = (int)Mathf.Floor(clock);
        ClockLabel.text = SimpleClock.ToString();
        // Integer division: clock 12.7 gives SimpleClock 12, shown as multiplier 2.
        MultiplerLabel.text = Mathf.FloorToInt(SimpleClock / 5).ToString();
        

    }


    public void AddScore(int value){
		Score += value;
	}

	public void AdjustPlayerAttributes(int type)
    {
    }

	/// <summary>
	/// Both death paths do the same steps and differ only in when SetDeathPanel is scheduled.
	/// </summary>
	public void Death1(){
		Player.GetComponent<CharControl>().death = true;
		Invoke("SetDeathPanel", 1.75f);
		Player.GetComponent<CharControl>().Anim.Stop();
		Player.GetComponent<CharControl>().Anim.Play("Big Body Blow");
		Player.GetComponent<Rigidbody>().AddForce(Player.transform.forward * -500);
    }
    

    public void ReturnTheMenu()
    {
        Destroy(GameObject.Find("musicManager"));
        LoadingScreenManager.LoadScene(0);
       

    }

	public void SetDeathPanel()
	{
        deathScoreLabel.text = Score.ToString();
		DeathPanel.SetActive (true);
		InGamePanel.SetActive (false);
        // Range(0, 7) yields 0 to 6, so the ad plays on 4, 5 or 6, three chances in seven.
        if (Random.Range(0, 7) > 3)
        {
           AdManager.instance.ShowRegularVideoAd();
        }

	}

	public void Death2(){
        Player.GetComponent<CharControl>().death = true;
		Player.GetComponent<CharControl>().Anim.Stop();
		Player.GetComponent<CharControl>().Anim.Play("Big Body Blow");
		Player.GetComponent<Rigidbody>().AddForce(Player.transform.forward * -500);
		Invoke ("SetDeathPanel", 1.75f);
	}

	public void GetStart(){
		LoadingScreenManager.LoadScene (1);
	}

    

	public void HitObstacle(int type)
    {
        if (type == 2)
        {
            Death1();

        }

        else if (type == 1)
        {
            Death2();
        }
        else {Debug.Log("not a valid obstacle type");}
    }

    
	public void GetGift(int type, Transform obj)
    {
		// The picked object goes back to the pool before scoring, whatever the type.
		YolM.GetComponent<SonsuzYolScript>().PuanObjesiniHavuzaYolla(obj);
		//type
		//0 for coin
		//1 for Tree
		//2 for powerup

		if (type == 0 )
        {
            AddScore(5);// for coin
        }
        else if (type == 1)
        {
            // Tree value grows with time: at SimpleClock 12 it is 10 + 12/5 = 12.
            AddScore(Mathf.FloorToInt(10 + SimpleClock / 5));// for tree
        }
        else if (type == 2)
        {
            AddScore(15);// for powerup
        }
		else {Debug.Log("not a valid gift type");}

		
        
     
    }

	public void StartAgain(){
        Debug.Log("Start Again button clicked");
        DeathPanel.SetActive(false);
        Score = 0;
        GetStart ();
    }

    public void SpeedBoost()
    {
        
        Player.GetComponent<CharControl>().runVelocity = Player.GetComponent<CharControl>().runVelocity + 13f;
    }
    

    public void SpeedBrake()
    {
        speedBraketButton.SetActive(false);
        // Speed drops by 13 for two seconds; SpeedBoost then adds the same 13 back.
        Player.GetComponent<CharControl>().runVelocity = Player.GetComponent<CharControl>().runVelocity - 13f;
        Score = Score - 200;
        Invoke("SpeedBoost", 2f);
    }

    public void ActivateShiled()
    {
        // A second shield starts its 3 s afresh, so the first one's timers are dropped.
        CancelInvoke("DeActivateShieldEfect");
        CancelInvoke("DeActivateShield");
        Shield = true;
        Score = Score - 400;
        // Shield lasts 3 s in all: the effect hides after 2.5 s, then DeActivateShieldEfect clears
        // Shield 0.5 s later.
        Invoke("DeActivateShieldEfect", 2.5f);
        ShieldEfect.SetActive(true);
    }

    public void DeActivateShield()
    {
        Shield = false;
    }

    void DeActivateShieldEfect()
    {
        ShieldEfect.SetActive(false);
        Invoke("DeActivateShield", .5f);
    }

}
