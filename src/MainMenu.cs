using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

    public static MainMenu instance = null;

    public GameObject MainPanel;
    public GameObject Settings;
    public GameObject Rate;
    public GameObject Exit;

    public Button playbtn;
    public Button volumeBtn;
    public static bool purchase;

    public Text Score;
    public int scorecard;

	void Awake () {
        Settings.SetActive(false);
        Exit.SetActive(false);
        Rate.SetActive(false);
        Rate.SetActive(false);
        // Only the first instance registers; any later one returns before setting orientation and
        // time scale.
        if (instance == null) {
            instance = this;
        }
        else {
            return;
        }

        Screen.orientation = ScreenOrientation.Landscape;
        // Level popups can leave the time scale at 0 or 0.2 when returning to this menu.
        Time.timeScale = 1;
    }

    void Start() {
        StartCoroutine(Wait());

    // The level adds its bonuses under this same key; GetInt gives 0 before anything is saved.
    scorecard = PlayerPrefs.GetInt("TOTAL SCORE:");
    Score.text = scorecard.ToString();
}

    /// <summary>
    /// The static flag is set five seconds after the menu starts and stays set for the rest of the
    /// session.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(5);
        if (!purchase){
            purchase = true;
        }
    }

    public void Purchasedclose() {
    }

    void Update()
    {
        // Escape, which is also the Android back button, opens the Rate popup first; later() then
        // shows the exit prompt.
        if (Input.GetKey(KeyCode.Escape))
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                exit();
            }
        }
    }

    public void play() {

        allAds.chartboostAdsInter();
        Application.LoadLevel("InAppPurchase");
    }

    public void rateUrl() {
        Application.OpenURL("market://details?id=" + allAds.PACKAGE_NAME);
    }

    public void RateWin() {
        Settings.SetActive(false);
        Exit.SetActive(false);
        Rate.SetActive(true);
    }

    public void settings() {
        Exit.SetActive(false);
        Rate.SetActive(false);
        Settings.SetActive(true);
    }

    public void moregames()
    {
        Application.OpenURL("market://details?id=" + allAds.MORE_APPS_URL);
    }

    public void exit() {
        Exit.SetActive(false);
        Rate.SetActive(true);
        Settings.SetActive(false);
    }
   public void yespressed()
    {
        Application.Quit();

    }
    public void Nopressed()
    {
        MainPanel.SetActive(true);
        Exit.SetActive(false);
    }
    public void Now()
    {

        Application.OpenURL("market://details?id=" + allAds.PACKAGE_NAME);
        MainPanel.SetActive(true);
        Rate.SetActive(false);
        Exit.SetActive(false);
    }
    public void later()
    {
        Rate.SetActive(false);
        Exit.SetActive(true);


    }

   public void Ok()
    {
        Settings.SetActive(false);
    }
    public void triggerAudio()
    {
        // Any nonzero volume counts as on. The "on" and "off" sprites must sit in a Resources
        // folder.
        if (AudioListener.volume > 0)
        {
            AudioListener.volume = 0;
            volumeBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("off");
        }
        else
        {
            AudioListener.volume = 1;
            volumeBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("on");
        }
    }

    #region Options
    /// <summary>
    /// The choice is saved under optSteering as exactly Tilt, Touch or Steer; code reading it must
    /// match these strings.
    /// </summary>
    public void optTilt()
	{
		PlayerPrefs.SetString("optSteering", "Tilt");
		MainPanel.SetActive(true);
		Settings.SetActive(false);
	}
	
	public void optTouch()
	{
		PlayerPrefs.SetString("optSteering", "Touch");
		MainPanel.SetActive(true);
		Settings.SetActive(false);
	}
	
	public void optSteer()
	{
		PlayerPrefs.SetString("optSteering", "Steer");
		MainPanel.SetActive(true);
		Settings.SetActive(false);
	}

    #endregion
}
