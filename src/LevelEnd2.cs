/*
 * Runs the end-of-run screen for the endless runner, reached either by touching this trigger or
 * through lost() when LevelManager2 sees health run out. LevelEndCo freezes the player, waits,
 * shows the score panel and sets scoreprocess, after which Update counts LevelManager2.scoreCount
 * into the displayed score and keeps the "TopScore" record. The die field chooses what KeepRuning
 * does: 1 resumes the run from the score saved in "ScoreCount2", and 2 reloads the scene. showads
 * picks an ad path from the "zedo" preference, and rewarded-ad callbacks lead back to KeepRuning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LevelEnd2 : MonoBehaviour
{
   public bool errorcheck;
   public string levelToLoad;
   public string leveltoUnlock;
   /// <summary>
   /// LevelManager2 sets this to 1 when the player dies; KeepRuning resumes on 1 and reloads the
   /// scene on 2.
   /// </summary>
   public float die;
   private PlayerControlsRun thePLayer;
   private CameraController theCamera;
   private LevelManager2 theLevelManager;
   public float waitToMove;
   public float waitToLoad;
   bool movePlayer;

   public GameObject TouchButton;
   public GameObject FlyBotton;
   public GameObject hudbutton;
   public GameObject LevelCompletionimage;
   public GameObject score;

   public AudioSource hitSound;


   public Text ncoinText;
   public Text nscoreText;
   public Text HscoreText;
   public int ncoinCount;
   public int nscoreCount;
   /// <summary>
   /// Loaded from "TopScore" in Start and raised during the tally whenever the counted score passes
   /// it.
   /// </summary>
   public int HscoreCount;
   public bool scoreprocess;

   public GameObject submitscore;
   public GameObject notLogin;
   public GameObject redardecline;

   void Start()
   {
      errorcheck = false;
      thePLayer = FindObjectOfType<PlayerControlsRun>();
      theCamera = FindObjectOfType<CameraController>();
      theLevelManager = FindObjectOfType<LevelManager2>();
      HscoreCount = PlayerPrefs.GetInt("TopScore");
   }

   void Update()
   {

      if (movePlayer)
      {
         thePLayer.myRigidbody.velocity = new Vector3(thePLayer.moveSpeed, thePLayer.myRigidbody.velocity.y, 0f);
      }
      if (scoreprocess)
      {
       
         // Takes 50 per frame and lets the source go negative on the last step, then the check
         // below adds the negative remainder back. Trace for 120: 50/70, 100/20, then 150/-30, and
         // in the same frame 150 + (-30) = 120 with the source set to 0 and the tally stopped.
         if (theLevelManager.scoreCount > 1f)
         {
            nscoreCount += 50;
            theLevelManager.scoreCount -= 50f;
         }
         if (theLevelManager.scoreCount < 0)
         {
            nscoreCount += (int)Mathf.Round(theLevelManager.scoreCount);
            theLevelManager.scoreCount = 0;
            scoreprocess =false;
             
         }

         ncoinText.text = string.Empty + ncoinCount;
         nscoreText.text = string.Empty + nscoreCount;
         // The record is saved the moment the running tally passes it, so it can rise several
         // times during one count.
         if (HscoreCount < nscoreCount)
         {
            HscoreCount = nscoreCount;
            PlayerPrefs.SetInt("TopScore", HscoreCount);
            HscoreText.text = string.Empty + HscoreCount;
            
         }
          
      }
   }

   private void OnTriggerEnter2D(Collider2D other)
   {
      if (other.tag == "Player")
      {
         hitSound.Play();

         StartCoroutine("LevelEndCo");
         
         
      }
   }
   /// <summary>
   /// Called by LevelManager2 on death; it shows the same end screen as touching the trigger, but
   /// without the hit sound.
   /// </summary>
   public void lost()
   {
        StartCoroutine("LevelEndCo");
   }

   public IEnumerator LevelEndCo()
   {
      // Both counters start from 0 because the tally builds them up again from
      // LevelManager2.scoreCount.
      HscoreText.text = string.Empty + HscoreCount;
      ncoinCount = 0;
      nscoreCount = 0;
      thePLayer.canMove = false;
      theCamera.followTarget = false;
      theLevelManager.invincible = true;

      yield return new WaitForSeconds(waitToMove);
      TouchButton.SetActive(false);
      hudbutton.SetActive(false);

      LevelCompletionimage.SetActive(true);

      score.SetActive(true);
      scoreprocess = true;
      yield return new WaitForSeconds(waitToLoad);

   }

   /// <summary>
   /// On die 1 it undoes the end screen, brings back the score that LevelManager2 saved at death
   /// (the tally had drained it) and starts LevelManager2.Respawn, which later gives movement back.
   /// </summary>
   public void KeepRuning()
   {

      if (die == 1f)
      {
         thePLayer.die = false;
         theCamera.followTarget = true;

         TouchButton.SetActive(true);
         hudbutton.SetActive(true);

         LevelCompletionimage.SetActive(false);
         score.SetActive(false);
         scoreprocess = false;

         theLevelManager.scoreCount = PlayerPrefs.GetFloat("ScoreCount2");
            
         nscoreCount = 0;

         theLevelManager.Respawn();
      } if(die == 2f) {
         scoreRestart();
      }
    }

    /// <summary>
    /// "ScoreCount2" is left as it is, so LevelManager2.Start in the reloaded scene reads the saved
    /// score back.
    /// </summary>
    public void scoreRestart()
    {
          SceneManager.LoadScene(levelToLoad);
    }

   /// <summary>
   /// "ScoreCount2" is cleared first so that the reloaded scene starts from 0.
   /// </summary>
   public void justRestart()
   {
      PlayerPrefs.SetFloat("ScoreCount2", 0);
      theLevelManager.scoreCount = PlayerPrefs.GetFloat("ScoreCount2");
      SceneManager.LoadScene(levelToLoad);

   }

   public void Quit()
   {
      PlayerPrefs.SetFloat("ScoreCount2", 0);
      theLevelManager.scoreCount = PlayerPrefs.GetFloat("ScoreCount2");
      SceneManager.LoadScene("StartPage");
   }

   public void showads()
   {
      // The "zedo" value picks the path: 3 shows the WnEPlugin ad and resumes at once; 2 and 5
      // show a rewarded ad, and the run resumes only if OnRewardGranted is called. Nothing happens
      // when "ads" is not 0.
      if (PlayerPrefs.GetInt("ads") == 0 && PlayerPrefs.GetInt("zedo") == 3)
      {
         WnE.Plugins.WnEPlugin.showAd();
         Enhance.LogEvent("Advertisement", "Zedo", "Zedo KeepRuningTrigger");
         KeepRuning();
      }

      if (PlayerPrefs.GetInt("ads") == 0 && PlayerPrefs.GetInt("zedo") == 2)
      {
         Enhance.ShowRewardedAd(OnRewardGranted, OnRewardDeclined, OnRewardUnavailable);
         Enhance.LogEvent("Advertisement", "Enhance", "ZedoNotLoaded KeepRuningTrigger");
      }
      if (PlayerPrefs.GetInt("ads") == 0 && PlayerPrefs.GetInt("zedo") == 5)
      {
         Enhance.ShowRewardedAd(OnRewardGranted, OnRewardDeclined, OnRewardUnavailable);
         Enhance.LogEvent("Advertisement", "Enhance", "ZedoError KeepRuningTrigger");
      }
   }
   void OnRewardDeclined()
   {
      redardecline.SetActive(false);
   }

   void OnRewardUnavailable()
   {
      redardecline.SetActive(false);
   }
   /// <summary>
   /// ITEM and COINS rewards both resume the run; any other reward type leaves the end screen as it
   /// is.
   /// </summary>
   void OnRewardGranted(Enhance.RewardType rewardType, int rewardValue)
   {
      if (rewardType == Enhance.RewardType.ITEM)
      {
         KeepRuning();
      }
      else if (rewardType == Enhance.RewardType.COINS)
      {
         KeepRuning();
      }
   }
   
}
