/*
 * Runs the vehicle select screen, whose score and unlocked vehicles are stored in PlayerPrefs.
 * Start loads the score and shows only vehicle 0. nextteam and backteam move the static count and
 * the private current together while swapping which vehicle is active. bikeselect checks the score
 * against the price of the vehicle on show and opens either the buy canvas or the not-enough
 * canvas. From there BUYCAR pays with score, and watchVideo leads through ShowAd and
 * AdCallbackHandler to RewardedVideoAdCompleted or ifVideoNotWatched, which set or clear that
 * vehicle's flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using SIS;

public class inappurchase : MonoBehaviour {

	/// <summary>
	/// Index of the vehicle on show, from 0 to 2. It is static so MeterCheck can read it as an
	/// index into its Gorilla array, and each Start resets it to 0.
	/// </summary>
	public static int count;
	public  GameObject[] bikes;
	public  Text score;
	public Text carprice;
	public Canvas buycar;
	public Canvas maincanvas;
	public Canvas notEnoughscr;
	public Button  buy;
	public Button play;
	string car1;
 	string car2;
 	string car3;

	/// <summary>
	/// Hold the stored car1 and car2 flags: 1 after a purchase or a finished ad, 0 after a skipped
	/// or failed ad.
	/// </summary>
	int  purchasedcar1;
	int  purchasedcar2;
	int  purchasedcar3;

	public AudioClip sound_touch;
	AudioSource audio;
	AudioClip defaultClip;

	public static inappurchase ap;
	int scorecount;
	/// <summary>
	/// current is the vehicle being shown and previous is the one just hidden. Both start at 0,
	/// like count.
	/// </summary>
	int current;
	int previous;

	void Start () {
		ap = this;
		count = 0;
		audio = GetComponent<AudioSource> ();
		audio.volume = 1;
		defaultClip = audio.clip;

		buy = buy.GetComponent<Button> ();
		buycar = buycar.GetComponent<Canvas> ();
		notEnoughscr = notEnoughscr.GetComponent<Canvas> ();
		maincanvas = maincanvas.GetComponent<Canvas> ();
		buycar.enabled = false;
		notEnoughscr.enabled = false;
		// GetInt returns 0 when TotalScore was never saved, so a new player starts with a score of
		// 0.
		scorecount  =  PlayerPrefs.GetInt("TotalScore");
		score.text=scorecount.ToString();

		purchasedcar1  = PlayerPrefs.GetInt("car1");
		purchasedcar2  = PlayerPrefs.GetInt("car2");
		score.text=scorecount.ToString();
		// Hides the first three entries, so bikes needs at least three elements, then shows only
		// the first. The buy button stays hidden until a relocked vehicle needs it.
		for (int i = 0; i <= 2; i++) {
			bikes[i].SetActive(false);
		}
		bikes[0].SetActive(true);
		carprice.text = string.Empty;
		play.gameObject.SetActive(true);
		buy.gameObject.SetActive(false);
	}
	void Update() {
		
		// GetKey stays true while the key is held, so the load is requested on every frame until
		// the scene changes.
		if(Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel("MainMenu");
		}
	}
	void Play_ButtonClickSound()
	{
		AudioSource.PlayClipAtPoint(sound_touch, transform.position);
	}

	IEnumerator waitSeconds() {
		yield return new WaitForSeconds(0.1f);
		audio.clip=defaultClip;
		audio.loop=true;
		audio.Play();
	}
	
	public void nextteam (){
		Play_ButtonClickSound ();
		// current is 0, 1 or 2 here, so the step stops at the last vehicle; current and count move
		// together.
		if (current<2 ||current==0) {
			current=current+1;
			previous=current-1;
			count=count+1;
			Debug.Log(count);
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
			// Show the new vehicle before hiding previous, always the one just left.
			bikes[current].SetActive(true);
			bikes[previous].SetActive(false);
	}
		
	}
	
	public void backteam (){
		Play_ButtonClickSound ();
		// Stops at vehicle 0. For example, from current 2 the step shows 1, sets previous to 2 and
		// hides it.
		if (current>0) {
			current=current-1;
			previous=current+1;
			count--;
			Debug.Log(count);
			
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
			

			bikes[current].SetActive(true);
			bikes[previous].SetActive(false);
		}
		
	}
	
	public void bikeselect (){
		Play_ButtonClickSound ();

		// Vehicle 0 is free. Vehicle 1 needs a score of at least 5000 and vehicle 2 at least 10000
		// before the buy canvas opens; any other case opens the not-enough canvas. For example,
		// count 2 with a score of 7000 falls through to the else branch.
		if (count==0) {
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
			return;

		}

		else if (count==1 && scorecount>=5000) {
			buycar.enabled = true;
			 maincanvas.enabled = false;

		}
		else if(count==2 && scorecount>=10000) {
			buycar.enabled = true;
			 maincanvas.enabled = false;
		}
		else {
			notEnoughscr.enabled = true;
			 maincanvas.enabled = false;
		}
		
	}


	public void BUYCAR () {
		Play_ButtonClickSound ();
		// Reloads the score from PlayerPrefs instead of using the field, then subtracts the shown
		// vehicle's price and stores the result. For example, 12000 at count 2 leaves 2000. The
		// value is read back after SetInt so the label matches what is stored.
		scorecount  =  PlayerPrefs.GetInt("TotalScore");
		purchasedcar1  = PlayerPrefs.GetInt("car1");
		
		buycar.enabled = false;

		if(count==1) {
			PlayerPrefs.SetInt("car1" , 1);
			purchasedcar1  = PlayerPrefs.GetInt("car1");
			PlayerPrefs.SetInt("TotalScore", scorecount -5000);
			scorecount  =  PlayerPrefs.GetInt("TotalScore");
			score.text=scorecount.ToString();

			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		 maincanvas.enabled = true;

		}
		if(count==2) {
			PlayerPrefs.SetInt("car2" , 1);
			purchasedcar2  = PlayerPrefs.GetInt("car2");
			PlayerPrefs.SetInt("TotalScore", scorecount -10000);
			scorecount  =  PlayerPrefs.GetInt("TotalScore");
			score.text=scorecount.ToString();

			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
			 maincanvas.enabled = true;
		}
		
	}
	
	public void DNTBUYCAR ()
	{
		Play_ButtonClickSound ();
		buycar.enabled = false;
		maincanvas.enabled = true;
	}
	/// <summary>
	/// Unlocks the shown vehicle without charging any score. The score is reread only to refresh
	/// the label, and both overlay canvases are closed.
	/// </summary>
	public void RewardedVideoAdCompleted()
	{
		Debug.Log("RewardedVideoAdCompleted......");
		scorecount  =  PlayerPrefs.GetInt("TotalScore");
		purchasedcar1  = PlayerPrefs.GetInt("car1");
		
		buycar.enabled = false;
		
		if(count==1) {
			PlayerPrefs.SetInt("car1" , 1);
			purchasedcar1  = PlayerPrefs.GetInt("car1");
			scorecount  =  PlayerPrefs.GetInt("TotalScore");
			score.text=scorecount.ToString();
			
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		}
		if(count==2) {
			PlayerPrefs.SetInt("car2" , 1);
			purchasedcar2  = PlayerPrefs.GetInt("car2");
			scorecount  =  PlayerPrefs.GetInt("TotalScore");
			score.text=scorecount.ToString();
			
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		}


		notEnoughscr.enabled = false;
		maincanvas.enabled = true;
	}

    //if video not watched
    public void ifVideoNotWatched()
    {
        // Mirrors the finished-ad path but sets the shown vehicle's flag to 0 and shows the buy
        // button in place of play.
        Debug.Log("RewardedVideoAdCompleted......");
        scorecount = PlayerPrefs.GetInt("TotalScore");
        purchasedcar1 = PlayerPrefs.GetInt("car1");

        buycar.enabled = false;

        if (count == 1)
        {
            PlayerPrefs.SetInt("car1", 0);
            purchasedcar1 = PlayerPrefs.GetInt("car1");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();

            buy.gameObject.SetActive(true);
            play.gameObject.SetActive(false);
        }
        if (count == 2)
        {
            PlayerPrefs.SetInt("car2", 0);
            purchasedcar2 = PlayerPrefs.GetInt("car2");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();

            buy.gameObject.SetActive(true);
            play.gameObject.SetActive(false);
        }


        notEnoughscr.enabled = false;
        maincanvas.enabled = true;
    }
    public void watchVideo()
	{
		Play_ButtonClickSound ();
		ShowAd ();
	}
	public void OK()
	{
		Play_ButtonClickSound ();
		notEnoughscr.enabled = false;
		maincanvas.enabled = true;
	}

	public void playlevel(){
		Debug.Log ("playlevel..........");
		// Asks for an interstitial before the level scene starts loading.
		MyAdsManager.Instance.ShowAd(MyAdsTypes.Interstitial,"intervalselectlevel");
		Play_ButtonClickSound ();
		Application.LoadLevel("Madlevel");
	}


	/// <summary>
	/// The ad is shown only if the zone is ready. Otherwise no callback runs and the canvases stay
	/// as they are.
	/// </summary>
	public void ShowAd(string zone = "rewardedVideo")
	{
		ShowOptions options = new ShowOptions ();
		options.resultCallback = AdCallbackHandler;
		
		if(Advertisement.IsReady (zone)) 
		{
			Advertisement.Show (zone, options);
		}
	}
	
	/// <summary>
	/// A finished ad unlocks the shown vehicle; a skipped or failed one relocks it.
	/// </summary>
	private void AdCallbackHandler(UnityEngine.Advertisements.ShowResult result)
	{
		switch (result) 
		{
		case (UnityEngine.Advertisements.ShowResult.Finished): 
		{
			RewardedVideoAdCompleted ();
			break;
		}
		case (UnityEngine.Advertisements.ShowResult.Skipped):
		{
			Debug.Log ("Ad Skipped");
			ifVideoNotWatched ();
			break;
		}
		case (UnityEngine.Advertisements.ShowResult.Failed): 
		{
			Debug.Log ("Ad failed");
			ifVideoNotWatched ();
			break;
		}
		}
	}
}
