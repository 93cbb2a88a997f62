/*
 * Runs the endless-runner level: the score grows over time while the player can move, and each
 * band of score changes the PlatformGenerator's gaps, height changes and chances of spikes, fire
 * and coins. When health reaches 0, Update saves the score to "ScoreCount2" and passes control to
 * LevelEnd2.lost. LevelEnd2.KeepRuning later brings the score back and calls Respawn, whose
 * coroutine refills health and then gives movement back. The damage and heal methods scale the
 * HealthBar the same way as in the platformer manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager2 : MonoBehaviour
{
    public float maxhealth = 100;
    public float reads = 1f;
    public float waitToRespawn;
    public PlayerControlsRun thePlayer;
    public GameObject deathSplosion;
    public GameObject playerhut;
    public float scoreCount;
    public int healthscore;
    public int bonusLifeThreshold;
    public AudioSource coinSound;
    public Text scoreText;
    public Text healthText;
    public GameObject HealthBar;
    public CameraController thecamer;
    public float healthCount;
    public float healthCount2 = 1;
    public bool respawning;
    public ResetonRespawn[] objectsTOReset;
    public bool invincible;
    public float diecheck;
    public AudioSource levelMusic;
    public string analayticLevel;
    public bool hurt;
    public Text shootText;
   public Text explodeText;
    public float shootx;
   public float explodex;
    public GameObject shootbutton;
   public GameObject explodebutton;
    public string levelToLoad;
    public float waitads;
   public float type;
  public fightmenu thefightmenu;
  public bool un;
  public LevelEnd2 theLevelEnd;
  /// <summary>
  /// Points per second; the score grows by pointpersec × deltaTime each frame.
  /// </summary>
  public float pointpersec;

  public PlatformGenerator theplatform;

    // Start is called before the first frame update
    void Start()
    {
        thecamer = FindObjectOfType<CameraController>();
        Debug.Log("done");
        thefightmenu = FindObjectOfType<fightmenu>();
        diecheck = 0;
        healthCount = maxhealth;
        thePlayer = FindObjectOfType<PlayerControlsRun>();
        theplatform = FindObjectOfType<PlatformGenerator>();
        theLevelEnd = FindObjectOfType<LevelEnd2>();
        healthCount2 = healthCount / maxhealth;
        HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);



        objectsTOReset = FindObjectsOfType<ResetonRespawn>();


        // Restores a score carried over by a continue or a plain reload; justRestart and Quit set
        // it to 0 beforehand.
        if (PlayerPrefs.HasKey("ScoreCount2"))
        {
            scoreCount = PlayerPrefs.GetFloat("ScoreCount2");
            scoreText.text = "Score:"+  Mathf.Round(scoreCount);
        }

        if (PlayerPrefs.GetInt("music") == 0)
        {
            levelMusic.Play();
        }
    }



    // Update is called once per frame
    void Update()
    {
        // With pointpersec 10 the score grows by about 10 each second; it stops during attacks and
        // while the player can't move, for example after death.
        if (thePlayer.canMove && !thePlayer.onAttack){
        scoreCount += pointpersec * Time.deltaTime;
        scoreText.text = "Score:"+  Mathf.Round(scoreCount);
        }

    //platform generation  set

   if(scoreCount < 2000){
     theplatform.randomCointhreshold = 80f;
   }

   if(scoreCount > 2000 && scoreCount < 5000){
       theplatform.randomSpikethreshold = 30f;
       theplatform.randomCointhreshold = 80f;
       theplatform.distanceBetweenMin = 0.9f;
       theplatform.distanceBetweenMax = 0.9f;
   }

   if(scoreCount > 5000 && scoreCount < 9000){
       theplatform.distanceBetweenMin = 0.9f;
       theplatform.distanceBetweenMax = 1.5f;
       theplatform.randomSpikethreshold = 60f;
    
       theplatform.randomCointhreshold = 70f;
   }

   if(scoreCount > 9000 && scoreCount < 11000){
       theplatform.distanceBetweenMin = 1f;
       theplatform.distanceBetweenMax = 2f;
        theplatform.randomSpikethreshold = 20f;
         theplatform.maxHeightChange = 4f;
   }

   if(scoreCount > 11000 && scoreCount < 13000){
       theplatform.randomFirethreshold = 30f;
       theplatform.randomCointhreshold = 40f;
       theplatform.distanceBetweenMin = 0.9f;
       theplatform.distanceBetweenMax = 0.9f;
        theplatform.maxHeightChange = 0f;

   }

   if(scoreCount > 13000 && scoreCount < 18000){
        theplatform.randomFirethreshold = 60f;
        theplatform.distanceBetweenMin = 1.5f;
       theplatform.distanceBetweenMax = 2f;


   }
    if(scoreCount > 18000){
        theplatform.maxHeightChange = 2.5f;
   theplatform.randomFirethreshold = 60f;
   theplatform.distanceBetweenMin = 1.5f;
   theplatform.distanceBetweenMax = 2.2f;
   }

        if (thePlayer.shield)
        {
            hurt = true;

        }
        else
        {
            hurt = false;
        }
        if (type == 0)
        {


            // Setting invincible together with respawning makes this run once per death and blocks
            // further damage until the run continues.
            if (healthCount <= 0 && !respawning)
            {

                respawning = true;
                healthCount2 = 0;
                invincible = true;
                thePlayer.die = true;
                thePlayer.canMove = false;
                 // The score is saved before lost() because LevelEnd2's tally drains scoreCount to
                 // 0, and KeepRuning reads this value back.
                 PlayerPrefs.SetFloat("ScoreCount2", scoreCount);
                 theLevelEnd.die = 1f;
              theLevelEnd.lost();

            }
        }
    }

    // ReSharper disable Unity.PerformanceAnalysis
    public void Respawn()
    {
        waitads += 1;
        StartCoroutine("RespawnCo");
    }

    /// <summary>
    /// There are two waits: health and the bar are restored after the first, and movement comes
    /// back only after the second.
    /// </summary>
    public IEnumerator RespawnCo()
    {

        yield return new WaitForSeconds(waitToRespawn);
        healthCount2 = 100;
        respawning = false;
        healthCount = maxhealth;
        healthCount2 = healthCount / maxhealth;
        HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);

        UpdateHeartMeter();


       yield return new WaitForSeconds(waitToRespawn);
        thePlayer.canMove = true;
        thePlayer.Knockback();


    }

    /// <summary>
    /// Coins count straight into the score here; there is no separate coin total.
    /// </summary>
    public void AddCoin(int coinsToAdd)
    {
        scoreCount += coinsToAdd;

        scoreText.text = "Score " + scoreCount;

        if (PlayerPrefs.GetInt("music") == 0)
        {
            coinSound.Play();
        }

    }

    public void AddScore(int scoreToAdd)
    {
        scoreCount += scoreToAdd;


        scoreText.text = string.Empty + scoreCount;
    }

    public void HurtPlayer(int damageToTake)
    {
        if (!invincible)
        {
            healthCount -= damageToTake;
            healthCount2 = healthCount / maxhealth;
            HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);

            UpdateHeartMeter();
            thePlayer.Knockback();
            if (PlayerPrefs.GetInt("music") == 0)
            {
                thePlayer.hurtSound.Play();
            }
        }
    }

    public void HurtPlayer3(int damageToTake)
    {

        healthCount -= damageToTake;
        healthCount2 = healthCount / maxhealth;
        HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);

        UpdateHeartMeter();
        if (PlayerPrefs.GetInt("music") == 0)
        {
            thePlayer.hurtSound.Play();
        }
        thePlayer.teer1 = false;
    }

    public void explodePlayer(int damageToTake)
    {
        if (!invincible)
        {
            healthCount -= damageToTake;
            healthCount2 = healthCount / maxhealth;
            HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);

            UpdateHeartMeter();
            thePlayer.bossKick();
            if (PlayerPrefs.GetInt("music") == 0)
            {
                thePlayer.hurtSound.Play();
            }
        }
    }

    public void GiveHealth(int healthToGive)
    {
        healthCount += healthToGive;

        if (healthCount > maxhealth)
        {
            healthCount = maxhealth;
        }
        UpdateHeartMeter();
    }

    /// <summary>
    /// Negative health is drawn as an empty bar: healthCount2 is set to 0 when health / maxhealth
    /// goes to 0 or below.
    /// </summary>
    public void UpdateHeartMeter()
    {
        healthCount2 = healthCount / maxhealth;
        if (healthCount2 >= 0)
        {

            HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
        }



        if (healthCount2 <= 0)
        {

            healthCount2 = 0;

            HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
        }
    }
     public void pausePress(){
    }

    public void shoot(){
    }

    public void explode(){
    }
}
