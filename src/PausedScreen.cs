/*
 * Pause menu actions. PauseGame freezes time and shows the panel. ResumeGame hides the panel,
 * restores time, re-enables player movement and restarts the level music. LevelSelect and exit
 * restore time and then load scenes by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PausedScreen : MonoBehaviour 
{
	public string levelSelect;
	public string mainMenu;

	public GameObject thePauseScreenl;
	private LevelManager theLevelMAnager;
	private PlayerControls thePlayer;

	// Use this for initialization
	void Start () 
	{
		theLevelMAnager = FindObjectOfType<LevelManager> ();

		thePlayer = FindObjectOfType<PlayerControls> ();
	}

	// Update is called once per frame
	void Update () 
	{

	}
	public void PauseGame()
	{
		// A time scale of 0 stops deltaTime-driven movement and physics while the panel is shown.
		Time.timeScale = 0f;

		thePauseScreenl.SetActive(true);
	}
	public void ResumeGame()
	{
		thePauseScreenl.SetActive(false);


		Time.timeScale = 1f;
		thePlayer.canMove = true;
		theLevelMAnager.levelMusic.Play ();

	}
	public void LevelSelect()
	{
		// Time.timeScale is static and carries across scene loads, so it is reset first or the
		// loaded scene would start frozen.
		Time.timeScale = 1f;

		SceneManager.LoadScene (levelSelect);
	}
	public void exit()
	{
		Time.timeScale = 1f;
		SceneManager.LoadScene (mainMenu);
	}
}
