/*
 * Handles finishing a level: when the player touches this trigger it freezes the player, saves
 * progress, shows the completion screen and then counts the level's coins and score into its own
 * display. OnTriggerEnter2D starts the LevelEndCo coroutine, which sets scoreprocess either at
 * once or later through claim(), depending on reward. While scoreprocess is set, Update moves the
 * totals out of LevelManager a few at a time. nextlevel() loads the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelEnd : MonoBehaviour
{
   public string levelToLoad;
   /// <summary>
   /// Used as a PlayerPrefs key; LevelEndCo stores 1 under it to mark that level as unlocked.
   /// </summary>
   public string leveltoUnlock;
   private PlayerControls thePLayer;
   private CameraController theCamera;
   private LevelManager theLevelManager;
   private inGameStat theInGameStat;
   public float waitToMove;
   public float waitToLoad;
   bool movePlayer;

   public GameObject endStart;
   public GameObject endSuccess;
   public GameObject TouchButton;
   public GameObject hudbutton;
   public GameObject LevelCompletionimage;
   public GameObject Achievementbutton;
   public GameObject score;
   /// <summary>
   /// With 0 the score tally starts as soon as the completion image appears; with 1 the achievement
   /// button is shown and the tally waits for claim().
   /// </summary>
   public float reward;

   public AudioSource hitSound;


   public Text ncoinText;
   public Text nscoreText;
   public int ncoinCount;
   public int nscoreCount;
   /// <summary>
   /// Turns on the per-frame tally in Update.
   /// </summary>
   public bool scoreprocess;
   // Start is called before the first frame update

   void Start()
   {
    
      thePLayer = FindObjectOfType<PlayerControls>();
      theCamera = FindObjectOfType<CameraController>();
      theLevelManager = FindObjectOfType<LevelManager>();
      theInGameStat = FindObjectOfType<inGameStat>();

   }

   void Update()
   {

      if (movePlayer)
      {
         thePLayer.myRigidbody.velocity = new Vector3(thePLayer.moveSpeed, thePLayer.myRigidbody.velocity.y, 0f);
      }
      // Each frame moves at most 2 from LevelManager's coin and score counts into the local ones,
      // so the numbers on screen count up. For example, 5 coins arrive as 2, 2, then 1 over three
      // frames, and LevelManager ends at 0.
      if (scoreprocess) {

         if (theLevelManager.coinCount > 0)
         {
            ncoinCount += Mathf.Min(2, theLevelManager.coinCount);
            theLevelManager.coinCount -= Mathf.Min(2, theLevelManager.coinCount);
         }

         if (theLevelManager.scoreCount > 0)
         {
            nscoreCount += Mathf.Min(2, theLevelManager.scoreCount);
            theLevelManager.scoreCount -= Mathf.Min(2, theLevelManager.scoreCount);
         }


         ncoinText.text = string.Empty + ncoinCount;
         nscoreText.text = string.Empty + nscoreCount;
      }
   }

   private void OnTriggerEnter2D(Collider2D other)
   {
      if (other.tag == "Player")
      {
         endStart.SetActive(false);
         endSuccess.SetActive(true);
         hitSound.Play();
         theInGameStat.end();

         // The coroutine is started by its name as a string, so renaming LevelEndCo means this
         // string must change too.
         StartCoroutine("LevelEndCo");
         // An interstitial ad is tried only when the "ads" preference is 0.
         if (PlayerPrefs.GetInt("ads") == 0) {
            if (Enhance.IsInterstitialReady("default")) //Does one last AdCheck
            {
               Enhance.ShowInterstitialAd("default");
          
               Enhance.LogEvent("Advertisement", "Enhance", "onGameCompletion");
            }
            else
            {
               Enhance.LogEvent("Advertisement", "Enhance", "Empty");
            }
         }

      }
   }
   public IEnumerator LevelEndCo()
   {
      thePLayer.canMove = false;
      theCamera.followTarget = false;
      theLevelManager.invincible = true;
      thePLayer.myRigidbody.velocity = Vector3.zero;

      // The coin count is saved before the tally starts, because Update later drains
      // LevelManager.coinCount to 0; saving after the tally would store 0.
      PlayerPrefs.SetInt("CoinCount", theLevelManager.coinCount);
      PlayerPrefs.SetInt(leveltoUnlock, 1);

      yield return new WaitForSeconds(waitToMove);
      TouchButton.SetActive(false);
      hudbutton.SetActive(false);

      LevelCompletionimage.SetActive(true);
      if(reward == 0){
      score.SetActive(true);
      scoreprocess = true;
         } 
      if(reward == 1){
         Achievementbutton.SetActive(true);
      }
      yield return new WaitForSeconds(waitToLoad);

   }

   /// <summary>
   /// Called from the achievement button when reward is 1; it starts the same tally that reward 0
   /// starts straight away.
   /// </summary>
   public void claim()
   {
         score.SetActive(true);
         scoreprocess = true;
         Achievementbutton.SetActive(false);
   }

   public void nextlevel()
   {
         SceneManager.LoadScene(levelToLoad);

   }


}
