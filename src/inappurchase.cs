/*
 * Runs a two-car selection screen backed by PlayerPrefs. Start loads the saved score and the
 * "car1" bought flag, then shows Cars[0]. nextteam and backteam step current and count together
 * between 0 and 1 and show the buy or play button for the car in view. bikeselect opens either the
 * buy dialog or the not-enough screen. BUYCAR takes 6000 from the saved score, a finished rewarded
 * ad sets the flag without charging, and a skipped or failed ad clears it. playlevel saves the
 * chosen car's name and loads the level select scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class inappurchase : MonoBehaviour {



	/// <summary>
	/// Static, so it outlives this object, and Start sets it back to 0 each time the screen loads.
	/// It is kept equal to current as the selected car index.
	/// </summary>
	public static int count=0;

	/// <summary>
	/// Car previews indexed by count. Only entries 0 and 1 are ever shown or saved by playlevel.
	/// </summary>
	public GameObject[] Cars;

	public Text score;
	public Text carprice;

	public GameObject buycar;
	public GameObject maincanvas;
	public GameObject notEnoughscr;

	public Button buy;
	public Button play;

		
	string car1;
	string car2;
	string car3;

	int purchasedcar1;
	int purchasedcar2;
	int purchasedcar3;

	
	public AudioClip sound_touch;	
	/// <summary>
	/// Taken from this GameObject in Start, so an AudioSource must be attached or Start throws at
	/// the volume line.
	/// </summary>
	private AudioSource audio;
	private AudioClip defaultClip;

	/// <summary>
	/// Cached copy of the saved score. BUYCAR and the ad handlers read it again from PlayerPrefs
	/// before using it.
	/// </summary>
	int scorecount;
	int current;
	int previous;


	void Start()
	{
		carprice.text = "Free";

		count = 0;

		audio = GetComponent<AudioSource> ();
		audio.volume = 1.0F;
		defaultClip = audio.clip;

		// GetInt returns 0 for a missing key, so a first run starts with score 0 and car 1 not
		// bought.
		scorecount = PlayerPrefs.GetInt ("TOTAL SCORE:");
		score.text = scorecount.ToString ();

		purchasedcar1 = PlayerPrefs.GetInt ("car1");
		purchasedcar2 = PlayerPrefs.GetInt ("car2");


		score.text = scorecount.ToString ();


		// Only Cars[0] and Cars[1] are hidden here, and current never goes above 1, so any extra
		// entries are never shown.
		for (int i = 0; i <= 1; i++) {
			Cars [i].SetActive (false);
		}
		
		Cars [0].SetActive (true);
		play.gameObject.SetActive (true);
		buy.gameObject.SetActive (false);


	} 

	void Update(){


		// Escape, which is also the Android back button, returns to the main menu.
		if (Input.GetKey (KeyCode.Escape)) {
			
			Application.LoadLevel ("MainMenu");
			
		} 
	}

	void Play_ButtonClickSound(){

		AudioSource.PlayClipAtPoint(sound_touch, transform.position);}
	
	
	/// <summary>
	/// After 0.1 seconds, puts back the clip saved in Start and plays it looping.
	/// </summary>
	IEnumerator waitSeconds(){
		yield return new WaitForSeconds(0.1f);
		
		audio.clip = defaultClip;
		audio.loop = true;
		audio.Play ();
		
		
	}


	public void nextteam()
	{
		Play_ButtonClickSound ();

		// Lets current go from 0 to 1 only. At 1 the call does nothing but log, which keeps
		// Cars[current] within the first two entries.
		if (current < 1 || current == 0) {

			current++;
			// previous is the car that was showing before, so it can be hidden after the new one
			// is shown.
			previous = current - 1;

			count++;

			// At count 1 the price and buttons depend on the car1 flag: 0 shows 6000 and Buy, 1
			// shows Free and Play.
			if (count == 1 && purchasedcar1 == 0) {

				carprice.text = "6000";

				buy.gameObject.SetActive (true);
				play.gameObject.SetActive (false);
			} 
			else if (count == 1 && purchasedcar1 == 1) {
				
				buy.gameObject.SetActive (false);
				play.gameObject.SetActive (true);
				carprice.text = "Free";
			} 
			else if (count == 2 && purchasedcar2 == 1) {
				
				buy.gameObject.SetActive (false);
				play.gameObject.SetActive (true);
			}
			
			Cars [current].SetActive (true);
			Cars [previous].SetActive (false);
		} 
		else 
		{
			Debug.Log (count);
		}

	}

	public void backteam()
	{
		Play_ButtonClickSound ();

		if (current > 0) {

			
			current--;
			previous = current + 1;

			count--;
			Debug.Log (count);

			// Going back always moves from count 1 to 0, which shows the free first car with Play.
			if (count == 0) {
				carprice.text = "Free";

				buy.gameObject.SetActive (false);
				play.gameObject.SetActive (true);
				
			} else if (count == 1 && purchasedcar1 == 0) {

				carprice.text = "6000";

				buy.gameObject.SetActive (true);
				play.gameObject.SetActive (false);
			} else if (count == 1 && purchasedcar1 == 1) {

				
				buy.gameObject.SetActive (false);
				play.gameObject.SetActive (true);
				carprice.text = "Free";
			} else if (count == 2 && purchasedcar2 == 1) {
				carprice.text = "Free";

				buy.gameObject.SetActive (false);
				play.gameObject.SetActive (true);
			}
			
			Cars [current].SetActive (true);
			Cars [previous].SetActive (false);
		} 
	}


	public void bikeselect()
	{
		Play_ButtonClickSound ();


		// Car 0 needs nothing. Car 1 opens the confirm dialog only with at least 6000 points; for
		// example, 5999 leads to the not-enough screen instead.
		if (count == 0) {
			
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
		} 
		else if (count == 1 && scorecount >= 6000) {
			buycar.SetActive (true);
			maincanvas.SetActive(false);
		} 
		else {


			
			notEnoughscr.SetActive(true);
			maincanvas.SetActive(false);
		}
		
	}

	public void BUYCAR()
	{
		Play_ButtonClickSound ();

		scorecount = PlayerPrefs.GetInt ("TOTAL SCORE:");
		purchasedcar1 = PlayerPrefs.GetInt ("car1");
		
		buycar.SetActive (false);

		
		if (count == 1) {
			
			
			PlayerPrefs.SetInt ("car1", 1);
			purchasedcar1 = PlayerPrefs.GetInt ("car1");
			
			
			// Saves the reduced score first and reads it back (for example, 7500 becomes 1500), so
			// the label shows the stored value.
			PlayerPrefs.SetInt ("TOTAL SCORE:", scorecount - 6000);
			scorecount = PlayerPrefs.GetInt ("TOTAL SCORE:");
			
			score.text = scorecount.ToString ();
			
			
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			maincanvas.SetActive(true);
		}

		
	}
	
	public void DNTBUYCAR()
	{
		Play_ButtonClickSound ();
		
		buycar.SetActive (false);
		notEnoughscr.SetActive (false);
		maincanvas.SetActive(true);
	}


	public void ifVideoWatched()

	{
		
		
		scorecount = PlayerPrefs.GetInt ("TOTAL SCORE:");
		purchasedcar1 = PlayerPrefs.GetInt ("car1");
		
		buycar.SetActive (false);
		
		// BUY car 1
		
		if (count == 1) {
			
			
			// A finished ad grants car 1 without changing the score.
			PlayerPrefs.SetInt ("car1", 1);
			purchasedcar1 = PlayerPrefs.GetInt ("car1");
			
			
			scorecount = PlayerPrefs.GetInt ("TOTAL SCORE:");
			
			score.text = scorecount.ToString ();
			
			
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
		}

		
		notEnoughscr.SetActive (false);
		maincanvas.SetActive(true);
	}


	public void ifVideoNotWatched()
		
	{
		
		
		scorecount = PlayerPrefs.GetInt ("TOTAL SCORE:");
		purchasedcar1 = PlayerPrefs.GetInt ("car1");

		buycar.SetActive (false);
		
		// BUY car 1
		
		if (count == 1) {
			
			
			// A skipped or failed ad clears the flag and brings back the Buy button.
			PlayerPrefs.SetInt ("car1", 0);
			purchasedcar1 = PlayerPrefs.GetInt ("car1");
			
			
			scorecount = PlayerPrefs.GetInt ("TOTAL SCORE:");
			
			score.text = scorecount.ToString ();
			
			
			buy.gameObject.SetActive (true);
			play.gameObject.SetActive (false);
		}

		notEnoughscr.SetActive (false);
		maincanvas.SetActive(true);
	}


	
	public void watchVideo(){
		
		Play_ButtonClickSound ();
		
		ShowAd("rewardedVideoZone");
		
	}


	public void ShowAd(string zone = "rewardedVideoZone") {
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackHandler;
		
		// When no ad is ready, nothing is shown and AdCallbackHandler never runs, so the current
		// screens stay as they are.
		if (Advertisement.isReady(zone)) {
			Advertisement.Show(zone, options);
		}
	}
	
	
	
	void AdCallbackHandler(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			// Reward the user for watching the ad to completion.
			
			ifVideoWatched ();
			break;
		case ShowResult.Skipped:
			// Do not reward the user for skipping the ad.
			Debug.Log ("Ad Skipped");
			ifVideoNotWatched();
			
			break;
		case ShowResult.Failed:
			Debug.Log ("Ad failed");
			ifVideoNotWatched();
			break;
		}
	}


	public void OK()
	{
		Play_ButtonClickSound ();
		notEnoughscr.SetActive (false);
		maincanvas.SetActive(true);
	}

	
	
	public void playlevel(){
		Play_ButtonClickSound ();
		// count is 0 or 1 here, so the saved name is that of Cars[0] or Cars[1].
		PlayerPrefs.SetString ("SelectedPlayerCar", Cars [count].name);
		Application.LoadLevel ("LevelSelect");}

}
