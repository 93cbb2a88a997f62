/*
 * Keeps the platformer level's health, coins and score, and handles death and respawn. Start reads
 * saved coin and score values from PlayerPrefs and sets the health bar to full. Update watches for
 * health reaching 0: with type 0 it runs the respawn coroutine, and with type 1 it hands the loss
 * to fightmenu. The damage and heal methods change healthCount, scale the HealthBar on x by
 * healthCount / maxhealth, and go through UpdateHeartMeter. shoot and explode spend 500 coins to
 * double the multiplier stored in PlayerPrefs, one step for each call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
   public float maxhealth = 100;
   /// <summary>
   /// Counted up once per respawn and put back to 1 by Update when it reaches 4, so it cycles
   /// through 1, 2, 3.
   /// </summary>
   public float reads = 1f;
   public float waitToRespawn;
   public PlayerControls thePlayer;
   public GameObject deathSplosion;
   public GameObject playerhut;
   public int coinCount;
   public int scoreCount;
   public int healthscore;
   private int coinBonusCount;
   public int bonusLifeThreshold;
   public AudioSource coinSound;
   public Text coinText;
   public Text scoreText;
   public Text healthText;
   public GameObject HealthBar;
   public CameraController thecamer;
   public float healthCount;
   /// <summary>
   /// The health fraction used as the bar's x scale, for example 0.5 at 50 of 100 health.
   /// </summary>
   public float healthCount2 = 1;
   /// <summary>
   /// Stops Update from starting a second respawn while RespawnCo is still waiting.
   /// </summary>
   private bool respawning;
   public ResetonRespawn[] objectsTOReset;
   public bool invincible;
   public float diecheck;
   public GameObject nocoin;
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
   /// <summary>
   /// Counts respawns; RespawnCo resets it at 2, so the ad branch runs on every second respawn.
   /// </summary>
   public float waitads;
   /// <summary>
   /// 0 means death leads to a respawn, 1 means death goes to fightmenu.lose1.
   /// </summary>
   public float type;
   public fightmenu thefightmenu;
   public bool un;
   public ads1 theAds;
   public Text waitText;
   // Start is called before the first frame update
   void Start()
   {
      thecamer = FindObjectOfType<CameraController>();
      Debug.Log("done");
      thefightmenu = FindObjectOfType<fightmenu>();
      diecheck = 0;
      healthCount = maxhealth;
      thePlayer = FindObjectOfType<PlayerControls>();
      theAds = FindObjectOfType<ads1>();
      healthCount2 = healthCount / maxhealth;
      HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);



      // Collected once here, so objects with ResetonRespawn that are created later are not reset
      // on respawn.
      objectsTOReset = FindObjectsOfType<ResetonRespawn>();

      // Without a saved key the counts keep their Inspector values.
      if (PlayerPrefs.HasKey("CoinCount"))
      {
         coinCount = PlayerPrefs.GetInt("CoinCount");
      }
      coinText.text = string.Empty + coinCount;

      if (PlayerPrefs.HasKey("ScoreCount"))
      {
         scoreCount = PlayerPrefs.GetInt("ScoreCount");
      }
      scoreText.text = string.Empty + scoreCount;
   }



   // Update is called once per frame
   void Update()
   {

      if(reads == 4f)
      {
         reads = 1f;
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


         // The respawning flag makes a single death start Respawn only once, even though health
         // stays at or below 0 for several frames.
         if (healthCount <= 0 && !respawning)
         {

            respawning = true;
            healthCount2 = 0;
            thePlayer.die = true;
            thePlayer.canMove = false;
            Respawn();
         }
      }
      if (type == 1)
      {
         // un is only ever set to true here, so lose1 is called once.
         if (healthCount <= 0 && !un)
         {

            healthCount2 = 0;


            un = true;
            thePlayer.die = true;
            thePlayer.canMove = false;
            thefightmenu.lose1();
         }
      }
   }

   // ReSharper disable Unity.PerformanceAnalysis
   public void Respawn()
   {
      waitads += 1;
      StartCoroutine("RespawnCo");
   }

   public IEnumerator RespawnCo()
   {

      // The camera state is 2 during the respawn wait and goes back to 0 afterwards.
      thecamer.State = 2;
      yield return new WaitForSeconds(waitToRespawn);
      thePlayer.die = false;
      thePlayer.canMove = true;

      thecamer.State = 0;

      healthCount = maxhealth;
      healthCount2 = healthCount / maxhealth;
      HealthBar.transform.localScale = new Vector3(healthCount2, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);

      respawning = false;
      UpdateHeartMeter();
      coinBonusCount = 0;

      // Moves the player back to the respawn position stored on PlayerControls.
      thePlayer.transform.position = thePlayer.respawnPosition;

      reads++;
      // Each object is turned back on before ResetObject runs, so objects that were turned off
      // also come back.
      for (int i = 0; i < objectsTOReset.Length; i++)
      {
         objectsTOReset[i].gameObject.SetActive(true);
         objectsTOReset[i].ResetObject();
      }
      // For example, the first death leaves waitads at 1 and does nothing here; the second death
      // makes it 2, so it is reset to 0 and the ad branch runs.
      if (waitads == 2)
      {
         waitads = 0;
         if (PlayerPrefs.GetInt("ads") == 0 && PlayerPrefs.GetInt("zedo") == 3)
         {
            WnE.Plugins.WnEPlugin.showAd();
            Enhance.LogEvent("Advertisement", "Zedo", "Zedo PlayerDeathTrigger");
         }

         if (PlayerPrefs.GetInt("ads") == 0 && PlayerPrefs.GetInt("zedo") == 2)
         {
            Enhance.LogEvent("Advertisement", "Enhance", "ZedoNotLoaded PlayerDeathTrigger");
         }
         if (PlayerPrefs.GetInt("ads") == 0 && PlayerPrefs.GetInt("zedo") == 5)
         {
            Enhance.LogEvent("Advertisement", "Enhance", "ZedoError PlayerDeathTrigger");
         }
      }

   }

   /// <summary>
   /// The new total is written to "CoinCount" each time, so coins persist even if the level is not
   /// finished.
   /// </summary>
   public void AddCoin(int coinsToAdd)
   {
      coinCount += coinsToAdd;
      coinBonusCount += coinsToAdd;

      coinText.text = string.Empty + coinCount;

      PlayerPrefs.SetInt("CoinCount", coinCount);

      if (PlayerPrefs.GetInt("music") == 0)
      {
         coinSound.Play();
      }

   }

   public void AddScore(int scoreToAdd)
   {
      scoreCount += scoreToAdd;


      scoreText.text = string.Empty + scoreCount;

      // Saved each time so that Start can restore it.
      PlayerPrefs.SetInt("ScoreCount", scoreCount);

   }

   /// <summary>
   /// Does nothing while invincible is set, which LevelEnd sets when the level is finished.
   /// </summary>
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

   /// <summary>
   /// Unlike HurtPlayer, this ignores invincible, causes no knockback and clears the player's teer1
   /// flag.
   /// </summary>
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

   /// <summary>
   /// The same as HurtPlayer, but it calls bossKick instead of Knockback.
   /// </summary>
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

   /// <summary>
   /// Caps the result at maxhealth, so 90 + 30 with a maximum of 100 gives 100.
   /// </summary>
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
   /// Sets the bar to healthCount / maxhealth, and a negative result is drawn as 0: -20 / 100 gives
   /// -0.2, which the second branch changes to 0.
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
    public void pausePress()
   {
   }

   /// <summary>
   /// Moves the stored multiplier one step along 2, 4, 8, 16, 32 for 500 coins; reaching 32 hides
   /// the button. Any other stored value leaves the coins untouched.
   /// </summary>
   public void shoot()
   {
      // Strictly greater, so exactly 500 coins shows the nocoin panel.
      if (coinCount > 500)
      {

         // The checks go from high to low on purpose: a value written by one block is only
         // compared by blocks above it, so one call moves just one step. In ascending order a
         // single call would go from 2 all the way to 32.
         if (PlayerPrefs.GetInt("currentload") == 16)
         {

            coinCount -= 500;
            coinText.text = string.Empty + coinCount;
            PlayerPrefs.SetInt("currentload", 32);
            shootx = PlayerPrefs.GetInt("currentload");
            shootText.text = shootx + "X";

            shootbutton.SetActive(false);
         }

         if (PlayerPrefs.GetInt("currentload") == 8)
         {

            coinCount -= 500;
            coinText.text = string.Empty + coinCount;
            PlayerPrefs.SetInt("currentload", 16);
            shootx = PlayerPrefs.GetInt("currentload");
            shootText.text = shootx + "X";
         }

         if (PlayerPrefs.GetInt("currentload") == 4)
         {

            coinCount -= 500;
            coinText.text = string.Empty + coinCount;
            PlayerPrefs.SetInt("currentload", 8);
            shootx = PlayerPrefs.GetInt("currentload");
            shootText.text = shootx + "X";
         }

         if (PlayerPrefs.GetInt("currentload") == 2)
         {

            coinCount -= 500;
            coinText.text = string.Empty + coinCount;
            PlayerPrefs.SetInt("currentload", 4);
            shootx = PlayerPrefs.GetInt("currentload");
            shootText.text = shootx + "X";
         }

      }
      else
      {
         nocoin.SetActive(true);
      }
   }

   /// <summary>
   /// The same upgrade ladder as shoot, using "currentload2", explodeText and explodebutton.
   /// </summary>
   public void explode()
   {
      if (coinCount > 500)
      {

         if (PlayerPrefs.GetInt("currentload2") == 16)
         {

            coinCount -= 500;
            coinText.text = string.Empty + coinCount;
            PlayerPrefs.SetInt("currentload2", 32);
            explodex = PlayerPrefs.GetInt("currentload2");
            explodeText.text = explodex + "X";
            explodebutton.SetActive(false);
         }

         if (PlayerPrefs.GetInt("currentload2") == 8)
         {

            coinCount -= 500;
            coinText.text = string.Empty + coinCount;
            PlayerPrefs.SetInt("currentload2", 16);
            explodex = PlayerPrefs.GetInt("currentload2");
            explodeText.text = explodex + "X";
         }

         if (PlayerPrefs.GetInt("currentload2") == 4)
         {

            coinCount -= 500;
            coinText.text = string.Empty + coinCount;
            PlayerPrefs.SetInt("currentload2", 8);
            explodex = PlayerPrefs.GetInt("currentload2");
            explodeText.text = explodex + "X";
         }

         if (PlayerPrefs.GetInt("currentload2") == 2)
         {

            coinCount -= 500;
            coinText.text = string.Empty + coinCount;
            PlayerPrefs.SetInt("currentload2", 4);
            explodex = PlayerPrefs.GetInt("currentload2");
            explodeText.text = explodex + "X";
         }

      }
      else
      {
         nocoin.SetActive(true);
      }
   }
}
