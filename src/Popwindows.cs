/*
 * Runs a level's HUD and its success, fail and pause popups. Each frame Update polls gameplay.q
 * for level completion and copies the saved score into two labels. It drains the health bar,
 * counts down the level timer and handles the fail and level-up flags, each of which it clears
 * after acting on it once. Level-up leads to the wait coroutine, which adds a time bonus to the
 * saved score, shows the success popup and stops time. The menu buttons then resume time and reach
 * their scenes through two-second coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using MadLevelManager;

public class Popwindows : MonoBehaviour
{

    /// <summary>
    /// Only the first instance to run Start registers here and runs the rest of Start.
    /// </summary>
    public static Popwindows instance = null;

    public GameObject success, fail, pause;

    private bool completed = false;
    public Image Health;

    public Image Cash;
    public Text cash;

    [HideInInspector]
    public bool failLevel;
    [HideInInspector]
    public bool level_up;
    [HideInInspector]
    public bool level_Start;
    [HideInInspector]
    public bool Crash;
    int totalscore;

public bool	gameEnd;
public Text 	failScore;
public Text	TotalScore;

public int cashcount;	
	
public Button	pausebtn;
/// <summary>
/// Level time left, in seconds; its value when the level is won picks the score bonus in wait().
/// </summary>
public float	myTimer = 330;

	GameObject player;
	Gameplay 		gameplay;

void Start()
	{
		if(instance == null){
			instance = this;
		}else {
			return;
		}

		Time.timeScale = 1;

		gameplay = FindObjectOfType(typeof(Gameplay)) as Gameplay;
		player              =   GameObject.FindGameObjectWithTag("Player");

		totalscore = PlayerPrefs.GetInt("TOTAL SCORE:");

		success.SetActive(false); pause.SetActive(false); fail.SetActive(false);
		cash.text = totalscore.ToString();

		// Image.fillAmount is clamped to 0..1, so this fills the bar. Update takes 1/330 off per
		// scaled second, so the bar is empty after 330 seconds, or half empty after 165.
		Health.fillAmount = 330f;
	}

	void Update()
	{
		

		// Reaching below zero counts as winning; the level-up block sets q back to 5 so this check
		// does not fire again on the next frame.
		if(gameplay.q < 0) {
			level_up = true;
		}

		failScore.text = PlayerPrefs.GetInt("TOTAL SCORE:").ToString();
		TotalScore.text = PlayerPrefs.GetInt("TOTAL SCORE:").ToString();
	

		Health.fillAmount -= (Time.deltaTime / 330f);
		
		
		// Because failLevel is set further down, an empty health bar shows the fail popup on the
		// frame after it empties. Clearing the flag makes this block run once.
		if(failLevel){
			fail.SetActive(true);
			player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			pausebtn.interactable = false;
			gameEnd = true;
			failLevel =false;
		}
			
		if(Health.fillAmount <= 0){
			failLevel = true;
		}
		
		// Setting gameEnd here stops the countdown below, so myTimer keeps the value that wait()
		// scores.
		if(level_up){
			gameplay.q = 5;
			pausebtn.interactable = false;
			StartCoroutine(wait());
			player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			gameEnd = true;
			level_up = false;
		}
		
		// When the countdown passes below zero, it is clamped to 0, the player is frozen and the
		// game slows to a fifth of normal speed.
		if (!gameEnd){
			if(myTimer > 0){
				myTimer -= Time.deltaTime;
			}
			else if (myTimer < 0){
				myTimer = 0;
				gameEnd = true;
				player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				Time.timeScale = 0.2f;}
		}
	}


	/// <summary>
	/// Two seconds after the win, adds a bonus to the saved score by remaining time. For example,
	/// myTimer 180 falls in 150..200 and adds 1200, and myTimer 30 adds 900.
	/// </summary>
	IEnumerator wait(){
		yield return new WaitForSeconds(2);
		int scr = PlayerPrefs.GetInt("TOTAL SCORE:");
		if(myTimer >= 200f){
			PlayerPrefs.SetInt("TOTAL SCORE:", scr + 1300);
		}
		if(myTimer >= 150f && myTimer <200f){
			PlayerPrefs.SetInt("TOTAL SCORE:", scr + 1200);
		}
		
		if(myTimer >= 100 && myTimer < 150f){
			PlayerPrefs.SetInt("TOTAL SCORE:", scr + 1100);
		}
		
		if(myTimer >= 50f && myTimer < 100f){
			PlayerPrefs.SetInt("TOTAL SCORE:", scr + 1000);
		}
		
		if(myTimer >= 25f &&myTimer < 50f){
			PlayerPrefs.SetInt("TOTAL SCORE:", scr + 900);
		}
		
		if(myTimer > 0f && myTimer <25f){
			PlayerPrefs.SetInt("TOTAL SCORE:", scr + 850);
		}
		totalscore = PlayerPrefs.GetInt("TOTAL SCORE:");
		success.SetActive(true);
		cash.text = totalscore.ToString();
		// Stopped time holds the game behind the success popup; next, back and restart set the
		// time scale back to 1 before waiting, because WaitForSeconds counts scaled time.
		Time.timeScale = 0;
	}


	public void menu()
	{
		Application.LoadLevel("MainMenu");
	}

	#region ADS and Menu Buttons



	public void megaOfferClose()
	{
		fail.SetActive(true);
	}
	
	
	/// <summary>
	/// Shows an ad, then after two seconds marks the level completed, and two seconds later leaves
	/// through WaitForAnimation.
	/// </summary>
	public void next()
	{
		allAds.unityAdsWLeadbolt();
		Time.timeScale = 1;
		StartCoroutine(nextwaitAnimation());
	}
	 IEnumerator nextwaitAnimation()
	 {
		 yield return new WaitForSeconds(2);
		 
		 completed = true;
         MarkLevelCompleted();
		StartCoroutine(WaitForAnimation());
	 }

	 public void Pause()
	{
		pause.SetActive(true);
		pausebtn.interactable = false;
		StartCoroutine(PausewaitAnimation());
	}

     /// <summary>
     /// Time stops 0.25 s after the pause popup opens, unless it was closed by then.
     /// </summary>
     IEnumerator PausewaitAnimation()
    { 
        yield return new WaitForSeconds(0.25f);
        if (pause.activeSelf)
        {
            Time.timeScale = 0;
        }
    }


	 public void back()
	{
		success.SetActive(false);
		Time.timeScale = 1;
		StartCoroutine(backwaitAnimation());
	}

    /// <summary>
    /// Re-enables the pause button, then returns to the main menu two seconds after the success
    /// popup closes.
    /// </summary>
    IEnumerator backwaitAnimation()
    {
        yield return new WaitForSeconds(2);
        pausebtn.interactable = true;
        Application.LoadLevel("MainMenu");
    }

	public void restart()
	{
		allAds.adMobIntWithUnity();
		
		Time.timeScale = 1;
		StartCoroutine(restartwaitAnimation());
	}

    IEnumerator restartwaitAnimation()
    {
        yield return new WaitForSeconds(2);
        // Reloads the scene that is currently open, which starts the level over.
        Application.LoadLevel(Application.loadedLevel);
        pausebtn.interactable = true;

    }

	 public void Rate()
	{
	Application.OpenURL("market://details?id=" + allAds.PACKAGE_NAME);
	}
	

	 /// <summary>
	 /// Undoes Pause: hides the popup, re-enables the button and sets time back to normal speed.
	 /// </summary>
	 public void resume()
	{	
		pause.SetActive(false);
		pausebtn.interactable = true;
		Time.timeScale = 1;
	}

    IEnumerator WaitForAnimation()
    {
        yield return new WaitForSeconds(2);
        if (completed)
        {
            // Tries the MadLevel extension's continue first, then the next Level-type entry in the
            // group, and falls back to the selection screen.
            if (MadLevel.hasExtension && MadLevel.CanContinue())
            {
                MadLevel.Continue();
            }
            else if (MadLevel.HasNextInGroup(MadLevel.Type.Level))
            {
                MadLevel.LoadNextInGroup(MadLevel.Type.Level);
            }
            else
            {
                LoadLevelSelectScreen();
            }
        }
        else
        {
            LoadLevelSelectScreen();
        }
    }

    #endregion

    /// <summary>
    /// Prefers a level named "MainLevel". Otherwise it loads the lowest-ordered level of type Other
    /// in the current group, and logs an error if the group has none.
    /// </summary>
    public void LoadLevelSelectScreen()
    {
        if (MadLevel.activeConfiguration.FindLevelByName("MainLevel") != null)
        {
            MadLevel.LoadLevelByName("MainLevel");
        }
        else
        {
            string groupName = MadLevel.currentGroupName;
            var group = MadLevel.activeConfiguration.FindGroupByName(groupName);

            var levels = from level in MadLevel.activeConfiguration.levels
                         where level.groupId == @group.id
                         where level.type == MadLevel.Type.Other
                         orderby level.order
                         select level;

            var mainLevel = levels.FirstOrDefault();
            if (mainLevel != null)
            {
                MadLevel.LoadLevelByName(mainLevel.name);
            }
            else
            {
                UnityEngine.Debug.LogError("Cannot found level to get back to :-(");
            }
        }
    }

    #region Helper functions
    /// <summary>
    /// Saves completion in MadLevelProfile under the current level name.
    /// </summary>
    private void MarkLevelCompleted()
    {
        MadLevelProfile.SetCompleted(MadLevel.currentLevelName, true);
        completed = true;
    }

    #endregion
}
